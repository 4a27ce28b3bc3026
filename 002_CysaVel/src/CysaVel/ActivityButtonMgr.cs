/*
 * Lazily creates one shared registry of string keys for activity buttons shown on the right side,
 * on first access to Instance. ActivityButton instances add and remove keys and read the count to
 * cap that side. Release drops the instance, so the next access starts over with an empty
 * dictionary.
 */
using CysaVel.UI;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class ActivityButtonMgr
    {
        private static ActivityButtonMgr m_instance;
        /// <summary>
        /// Only the keys matter: ActivityButton writes 1 as each value and reads only ContainsKey
        /// and Count.
        /// </summary>
        private Dictionary<string, int> m_rightActivitys;
       
        public static ActivityButtonMgr Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ActivityButtonMgr();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {
            m_rightActivitys = new Dictionary<string, int>();
        }

        private void Destory()
        {

        }

        public Dictionary<string,int> RightActivitys
        {
            get
            {
                return m_rightActivitys;
            }
            set
            {
                m_rightActivitys = value;
            }
        }
    }
}
