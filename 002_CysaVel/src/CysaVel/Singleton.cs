/*
 * Gives each derived type T one lazily created, lock-guarded instance, built through T's
 * parameterless constructor on the first read of Instance.
 */
using System;

namespace CysaVel
{
    /// <summary>
    /// 添加类型限制，需要有一个无参数的构造函数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Singleton<T> where T:class,new()
    {
        /// <summary>
        /// 在构造函数中检查，如果已经创建了，就抛出异常
        /// </summary>
        protected Singleton()
        {
            // The getter's new T() runs while instance is still null, so this check passes; any
            // later direct construction of T throws.
            if (Singleton<T>.instance != null)
            {
                throw new InvalidOperationException("Can't create singleton instance more than once.");
            }
        }

        /// <summary>
        /// 私有的实例，防止子类可直接访问
        /// </summary>
        private static T instance = null;
        /// <summary>
        /// 锁对象
        /// </summary>
        private static object lockHelper = new object();
        /// <summary>
        /// 双检查锁 double check lock
        /// </summary>
        public static T Instance
        {
            get
            {
                // The outer check skips the lock once the instance is set. The inner check stops
                // two threads that both saw null from each creating an instance.
                if (Singleton<T>.instance == null)
                {
                    lock (Singleton<T>.lockHelper)
                    {
                        if (Singleton<T>.instance == null)
                        {
                            Singleton<T>.instance = new T();
                        }
                    }
                }
                return Singleton<T>.instance;
            }
        }
    }
}
