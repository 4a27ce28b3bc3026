/*
 * Holds a lazily created, single shared ZhengBaManager whose Init and Release have empty bodies.
 */
using CysaVel.UI;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
    public class ZhengBaManager
    {
        private static ZhengBaManager m_instance;

        public static ZhengBaManager Instance
        {
            get
            {
                // Created on first access to Instance and reused afterwards.
                if (m_instance == null)
                {
                    m_instance = new ZhengBaManager();
                }
                return m_instance;
            }
        }

        public void Init()
        {
        }

        public void Release()
        {
        }
    }
}
