/*
 * NetCustom pairs a callback object with caller data for a pending request. SocketNetCustomDic is
 * a singleton map from an int pbCode to a NetCustom, so code handling a later message with that
 * code can fetch it with GetData or take it with GetDataAndRemove.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class NetCustom
    {
        public object customDelegate;
        public object customObj;
    }

    public class SocketNetCustomDic
    {
        private static SocketNetCustomDic m_instance;
        private Dictionary<int, NetCustom> m_dict;

        public SocketNetCustomDic() { }
        public static SocketNetCustomDic Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new SocketNetCustomDic();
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
            m_dict = new Dictionary<int, NetCustom>();
        }

        private void Destory()
        {
        }

        /// <summary>
        /// The first NetCustom stored for a code wins. Later adds for the same code are ignored
        /// until it is removed.
        /// </summary>
        public void AddData(int pbCode, NetCustom data)
        {
            if (!m_dict.ContainsKey(pbCode))
            {
                m_dict.Add(pbCode, data);
            }
        }

        /// <summary>
        /// Takes the entry out so that a later lookup with the same code returns null. A missing
        /// code gives null.
        /// </summary>
        public NetCustom GetDataAndRemove(int pbCode)
        {
            NetCustom data = null;
            if (m_dict.ContainsKey(pbCode))
            {
                data = m_dict[pbCode];
                m_dict.Remove(pbCode);
            }
            return data;
        }

        /// <summary>
        /// Reads without removing. A missing code gives null.
        /// </summary>
        public NetCustom GetData(int pbCode)
        {
            NetCustom data = null;
            if (m_dict.ContainsKey(pbCode))
            {
                data = m_dict[pbCode];
            }
            return data;
        }
    }

}
