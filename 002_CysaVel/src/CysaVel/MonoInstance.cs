/*
 * Gives each subclass T one shared component, reached through Instance and created on first use.
 * Because the static field belongs to each closed generic type, every subclass has its own cached
 * object. The first access reuses a T already in the scene or builds a new GameObject named after
 * the type. Either way the object is kept across scene loads and Init runs once. Init is called
 * only here, so a subclass's setup waits until something first reads Instance.
 */
using UnityEngine;

namespace CysaVel
{
    public abstract class MonoInstance<T>: MonoBehaviour where T: MonoInstance<T>
    {
        protected static T m_instatnce;
        public static T Instance
        {
            get
            {
                if (null == m_instatnce)
                {
                    m_instatnce = FindObjectOfType<T>();
                    if (null != m_instatnce)
                    {
                        GameObject.DontDestroyOnLoad(m_instatnce.gameObject);
                        LogFact.Inst().LogMsg("DontDestroyOnLoad(" + NGUITools.GetHierarchy(m_instatnce.gameObject));
                        m_instatnce.Init();
                    }
                }
                // Reached only when the scene search found nothing, so an existing component
                // always wins over creating a new one.
                if (null == m_instatnce)
                {
                    GameObject obj = new GameObject(typeof(T).ToString());
                    GameObject.DontDestroyOnLoad(obj);
                    LogFact.Inst().LogMsg("DontDestroyOnLoad(" + NGUITools.GetHierarchy(obj));
                    m_instatnce = obj.AddComponent<T>();
                    m_instatnce.Init();
                }

                return m_instatnce;
            }
        }
        

        protected virtual void OnDestroy()
        {
            // Only the cached object clears the field, so a stray duplicate being destroyed leaves
            // the singleton intact; the next Instance read after the real one dies rebuilds it.
            if (m_instatnce == this)
            {
                m_instatnce = null;
            }
        }

        //子类重载这个方法完成初始化工作
        protected virtual void Init()
        {
        }
    }
}
