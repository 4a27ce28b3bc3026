// Part of the stand-in for the Unity engine: GameObject, its components, and the copy made by Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true, m_keepOnLoad;
        internal Transform m_transform;
        internal string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            m_name = name ?? "";
            m_transform = new Transform();
            m_transform.m_go = this;
            m_components.Add(m_transform);
            StandInHost.Register(this);
            StandInHost.Register(m_transform);
        }
        internal GameObject(bool bare) { }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is accepted here, and null becomes Untagged. Unity throws when a tag is set
        /// that is not defined in its tag list.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }
        /// <summary>
        /// A tag that is not defined simply compares false here, while Unity reports an error for
        /// it.
        /// </summary>
        public bool CompareTag(string tag) { return m_tag == tag; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.m_go.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            m_activeSelf = value;
            RefreshTree();
        }
        internal void RefreshTree()
        {
            foreach (Transform t in m_transform.Subtree())
                foreach (Component c in t.m_go.m_components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null) b.Refresh();
                }
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_go = this;
            m_components.Add(c);
            StandInHost.Register(c);
            Behaviour b = c as Behaviour;
            if (b != null) b.Refresh();
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        IEnumerable<Component> Alive(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
        }
        public Component GetComponent(Type type) { foreach (Component c in Alive(type)) return c; return null; }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components) if (!c.m_destroyed && c.GetType().Name == type) return c;
            return null;
        }

        IEnumerable<Component> InChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_transform.Subtree())
                if (includeInactive || t.m_go.activeInHierarchy)
                    foreach (Component c in t.m_go.Alive(type)) yield return c;
        }
        public Component GetComponentInChildren(Type type) { foreach (Component c in InChildren(type, false)) return c; return null; }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (Component c in InChildren(typeof(T), includeInactive)) return (T)(object)c;
            return default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(InChildren(typeof(T), includeInactive)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        IEnumerable<Component> InParent(Type type, bool includeInactive)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
                if (includeInactive || t.m_go.activeInHierarchy)
                    foreach (Component c in t.m_go.Alive(type)) yield return c;
        }
        public Component GetComponentInParent(Type type) { foreach (Component c in InParent(type, false)) return c; return null; }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        static T[] Cast<T>(IEnumerable<Component> items)
        {
            List<T> r = new List<T>();
            foreach (Component c in items) r.Add((T)(object)c);
            return r.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed || !(c is MonoBehaviour)) continue;
                received |= Messages.Find(c.GetType(), methodName, 1) != null
                    ? Messages.Send(c, methodName, value)
                    : Messages.Send(c, methodName);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // Only the quad is called for: a one-unit square facing -z, with a mesh and a renderer.
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Every primitive type gets this same quad mesh, named after the type, and no collider
            // is added. Unity gives each primitive its own shape and a matching collider.
            GameObject go = new GameObject(type.ToString());
            Mesh m = new Mesh();
            m.name = type.ToString();
            m.vertices = new[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) };
            m.uv = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
            m.triangles = new[] { 0, 3, 1, 3, 0, 2 };
            go.AddComponent<MeshFilter>().sharedMesh = m;
            go.AddComponent<MeshRenderer>();
            return go;
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.Trim('/').Split('/');
            bool rooted = name.StartsWith("/");
            foreach (GameObject go in StandInHost.Objects())
            {
                if (!go.activeInHierarchy || go.m_name != parts[parts.Length - 1]) continue;
                Transform t = go.m_transform;
                int i = parts.Length - 1;
                while (i > 0 && t.m_parent != null && t.m_parent.m_go.m_name == parts[i - 1]) { t = t.m_parent; i--; }
                if (i == 0 && (!rooted || t.m_parent == null)) return go;
            }
            return null;
        }
    }

    // Instantiate: copies an object; a game object is copied with its whole tree and components, and
    // references inside the copy to parts of the original tree are pointed at the matching copies.
    internal static class Cloner
    {
        public static Transform TransformOf(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null) return go.transform;
            Component c = o as Component;
            return c != null ? c.transform : null;
        }

        // A game object's copy is placed at position and rotation, when given, before its scripts wake.
        public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            Transform root = TransformOf(original);
            if (root == null)
            {
                Object copy = original.ShallowCopy();
                copy.Renumber();
                copy.m_name = original.m_name + "(Clone)";
                StandInHost.Track(copy);
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefComparer());
            GameObject top = CopyTree(root, map);
            top.m_name = root.m_go.m_name + "(Clone)";
            foreach (Object copy in map.Values)
                if (copy is Component) Remap(copy, map);
            if (position.HasValue) top.transform.position = position.Value;
            if (rotation.HasValue) top.transform.rotation = rotation.Value;
            foreach (Object copy in map.Values)
            {
                GameObject go = copy as GameObject;
                if (go != null) StandInHost.Register(go);
                else StandInHost.Register((Component)copy);
            }
            top.RefreshTree();
            return map[original];
        }

        static GameObject CopyTree(Transform src, Dictionary<Object, Object> map)
        {
            GameObject sgo = src.m_go;
            GameObject go = new GameObject(true);
            go.m_name = sgo.m_name;
            go.m_tag = sgo.m_tag;
            go.layer = sgo.layer;
            go.isStatic = sgo.isStatic;
            go.m_activeSelf = sgo.m_activeSelf;
            map[sgo] = go;
            foreach (Component c in sgo.m_components)
            {
                if (c.m_destroyed) continue;
                Component copy = CopyComponent(c);
                copy.m_go = go;
                go.m_components.Add(copy);
                map[c] = copy;
                if (c is Transform) go.m_transform = (Transform)copy;
            }
            Transform t = go.transform;
            foreach (Transform child in src.m_children)
            {
                if (child.m_destroyed) continue;
                Transform ct = CopyTree(child, map).transform;
                ct.m_parent = t;
                t.m_children.Add(ct);
            }
            return go;
        }

        // Engine parts keep all their state; scripts get a fresh instance with their serialized fields copied.
        static Component CopyComponent(Component c)
        {
            Component copy;
            if (c.GetType().Assembly == typeof(Object).Assembly)
            {
                copy = c.CopyForClone();
            }
            else
            {
                copy = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type ty = c.GetType(); ty != typeof(MonoBehaviour) && ty != typeof(Component) && ty != null; ty = ty.BaseType)
                    foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(c)));
                Behaviour b = copy as Behaviour;
                if (b != null) b.m_enabled = ((Behaviour)c).m_enabled;
            }
            copy.m_destroyed = false;
            copy.Renumber();
            return copy;
        }

        // Arrays and lists are the copy's own, as the engine's serialized copy gives.
        static object CopyValue(object v)
        {
            Array a = v as Array;
            // Only the array or list itself is new; its items are still the original's objects.
            // Lists of plain class items are copied later by Remap, but arrays of them and a plain
            // class held directly in a field stay shared with the original. Unity's serialized
            // copy gives the clone its own instances of serializable classes.
            if (a != null) return a.Clone();
            if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
            return v;
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            // The field's type is not checked here, so a public field of a type Unity does not
            // serialize, such as a dictionary, is still carried over to the copy. Unity leaves
            // such a field as the fresh instance's initializer sets it.
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        // Points references to the original tree at the copies; arrays and lists are copied, not shared.
        static void Remap(Object copy, Dictionary<Object, Object> map)
        {
            for (Type ty = copy.GetType(); ty != typeof(Component) && ty != null; ty = ty.BaseType)
                foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.Name == "m_go" || f.Name == "m_parent" || f.Name == "m_children") continue;
                    object v = f.GetValue(copy);
                    Object o = v as Object;
                    Object m;
                    if (o != null && map.TryGetValue(o, out m)) f.SetValue(copy, m);
                    else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                        {
                            Object e = a.GetValue(i) as Object;
                            if (e != null && map.TryGetValue(e, out m)) a.SetValue(m, i);
                        }
                        f.SetValue(copy, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(e is Object && map.TryGetValue((Object)e, out m) ? m : e);
                        f.SetValue(copy, l);
                    }
                    else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericArguments()[0].IsClass && v.GetType().GetGenericArguments()[0] != typeof(string))
                    {
                        // Items of a plain class (as NGUI's event delegates) are copied by value, their objects remapped.
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(e == null ? null : ItemCopy(e, map));
                        f.SetValue(copy, l);
                    }
                }
        }

        static object ItemCopy(object item, Dictionary<Object, Object> map)
        {
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null);
            for (Type ty = copy.GetType(); ty != null; ty = ty.BaseType)
                foreach (FieldInfo f in ty.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(copy);
                    Object o = v as Object;
                    Object m;
                    if (o != null && map.TryGetValue(o, out m)) f.SetValue(copy, m);
                    else if (v is Array && v.GetType().GetElementType().IsClass && !typeof(Object).IsAssignableFrom(v.GetType().GetElementType()) && v.GetType().GetElementType() != typeof(string))
                    {
                        // Nested items (as a delegate's parameters) are the copy's own too.
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null) a.SetValue(ItemCopy(a.GetValue(i), map), i);
                        f.SetValue(copy, a);
                    }
                }
            return copy;
        }

        sealed class RefComparer : IEqualityComparer<Object>
        {
            public bool Equals(Object x, Object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
