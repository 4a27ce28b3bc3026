/*
 * Keeps one shared BagManager, created lazily on the first read of Instance and dropped by
 * Release, so the next read of Instance builds a fresh one.
 */
using UnityEngine;
using UnityEngine.UI;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 背包管理器
    /// </summary>
    public class BagManager
    {
        private static BagManager m_instance;

        public static BagManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new BagManager();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Calls Destory on the live instance, if any, and then clears the field.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {

        }

        private void Destory()
        {

        }

    }



}
