/*
 * Reuses objects per type. New finds or creates a ClassPool under the full name of T and takes an
 * idle instance from it, or makes a new one. Delete marks an instance idle again and clears the
 * caller's variable. Reused objects come back exactly as they were left, with no reset, and each
 * pool keeps every instance it has created.
 */
using System;
using System.Collections.Generic;

namespace CysaVel {
    public class MemPool {
        static MemPool inst = null;
        public static MemPool Inst
        {
            get
            {
                if (inst == null)
                {
                    inst = new MemPool();
                }
                return inst;
            }
        }
        Dictionary<string, ClassPool> pools = new Dictionary<string, ClassPool>();

        public T New<T>() where T : new()
        {
            // Delete finds the pool by the object's runtime type; this matches because New always
            // creates exactly T.
            Type type = typeof(T);
            ClassPool pool = null;
            if (pools.ContainsKey(type.FullName) == false)
            {
                pools.Add(type.FullName, pool = new ClassPool());
            }
            else
            {
                pool = pools[type.FullName];
            }
            return pool.Spawn<T>();
        }

        public void Delete<T>(ref T obj)
        {
            Type type = obj.GetType();
            if (pools.ContainsKey(type.FullName))
            {
                ClassPool pool = pools[type.FullName];
                // Passing by ref lets the pool set the caller's variable to default.
                pool.UnSpawn(ref obj);
            }
            else
            {
                LogFact.Inst().LogError("error! Delete a invalid object of Type=" + type.FullName);
            }
        }

        public string DumpMemReport()
        {
            return string.Empty;
        }

        public void Shutdown()
        {
            DumpMemReport();
        }

        ~MemPool()
        {
            Shutdown();
        }
    }

    class ClassPool
    {
        class Node
        {
            public object obj;
            /// <summary>
            /// True while the object is handed out; false once it is back in the pool.
            /// </summary>
            public bool actived;
        }

        /// <summary>
        /// Nodes are keyed by the object itself, compared by reference, so instances with equal
        /// hash codes or equal values each keep their own node.
        /// </summary>
        Dictionary<object, Node> pool = new Dictionary<object, Node>(new ReferenceComparer());

        class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        public ClassPool()
        {
        }

        public T Spawn<T>() where T : new()
        {
            object obj = null;
            // Takes the first idle node found; changing a node's field does not change the
            // dictionary itself, so the enumeration stays valid.
            foreach (var kv in pool)
            {
                if (kv.Value.actived == true)
                    continue;
                else
                {
                    kv.Value.actived = true;
                    obj = kv.Value.obj;
                    break;
                }
            }

            // With no idle node, a new T is created, marked active and added, so a pool grows to
            // the most objects out at one time.
            if (obj == null)
            {
                Node node = new Node { obj = new T(), actived = true };
                pool.Add(node.obj, node);
                obj = node.obj;
            }
            return (T)obj;
        }

        public void UnSpawn<T>(ref T obj)
        {
            if (pool.ContainsKey(obj))
            {
                Node node = pool[obj];
                node.actived = false;
                // Clearing the caller's reference stops further use through that variable; an
                // object not from this pool is logged and its reference kept.
                obj = default(T);
            }
            else
            {
                LogFact.Inst().LogError("error! UnSpawn a invalid object!");
            }
        }

        public int CountOfActived(bool returnActived)
        {
            int retActived = 0;
            int retDeactived = 0;
            foreach (var kv in pool)
            {
                if (kv.Value.actived == true)
                    retActived++;
                else
                    retDeactived++;
            }
            // Returns the count of handed-out objects when returnActived is true, otherwise the
            // count of idle ones.
            return returnActived ? retActived : retDeactived;
        }
    }
}
