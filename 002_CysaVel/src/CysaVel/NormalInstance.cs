/*
 * Generic lazy singleton base: Instatnce creates a T with Activator.CreateInstance on first read
 * when T is a reference type, and returns default(T) for value types.
 */
using UnityEngine;
namespace CysaVel
{
    public abstract class NormalInstance<T>  where T:new()
    {
        public static T m_instatnce;
        public static T Instatnce
        {
            get
            {
                if (m_instatnce == null)
                {
                    //为确保 m_instance 不为空
                    m_instatnce = default(T) == null ? System.Activator.CreateInstance<T>() : default(T);
                }
                return m_instatnce;
            }
        }
        protected NormalInstance()
        {
        }

    }
}
