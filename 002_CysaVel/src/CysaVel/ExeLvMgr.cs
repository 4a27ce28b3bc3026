/*
 * Singleton that owns the running level. Setting curExeLv exits the old level and unloads its
 * data, then starts a load whose completion builds and enters a new ExeLv.
 */
using Battle;

namespace CysaVel
{
    public class ExeLvMgr
    {
        static ExeLvMgr inst = null;

        ExeLv       m_curExeLvObj = null;

        int         m_curExeLv = -1;

        public int curExeLv
        {
            get
            {
                return m_curExeLv;
            }
            // Setting the value it already holds does nothing. Init sets 0 while the field starts
            // at -1, so a first Init loads level 0.
            set
            {
                if (m_curExeLv == value)
                {
                    return;
                }
                Shutdown();
                m_curExeLv = value;
                Start();
            }
        }

        #region method
        public static ExeLvMgr Inst()
        {
            if (inst == null)
            {
                inst = new ExeLvMgr();
            }
            return inst;
        }

        public void Init()
        {
            curExeLv = 0;
        }

        public void Start()
        {
            ExeDataLoad.Inst.LoadLevel(curExeLv, OnDataLoadFinished);
        }

        /// <summary>
        /// Runs only after all four tables have loaded, so the lookups in ExeLv.Init find their
        /// data.
        /// </summary>
        void OnDataLoadFinished()
        {
            LvData lvData = ExeDataLoad.Inst.CurLevelData;
            m_curExeLvObj = new ExeLv();
            m_curExeLvObj.Init(lvData);
            m_curExeLvObj.Enter();
        }

        /// <summary>
        /// Exits the current level object, if one exists, then clears the loaded tables.
        /// </summary>
        public void Shutdown()
        {
            if (m_curExeLvObj != null)
            {
                m_curExeLvObj.Exit();
            }
            ExeDataLoad.Inst.Unload();
        }
        #endregion
    }
}
