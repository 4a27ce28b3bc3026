/*
 * Singleton for reading common config values by DictCommonConfigEnum. Every reader goes through
 * DictConfigValue, which returns the row's raw nameValue string. The other methods convert that
 * string with Convert.ToInt or Convert.ToFloat, or split it on '|' into string or int arrays.
 */
using System;

namespace CysaVel
{
    public class ConfigManager
    {
        private static ConfigManager m_instance;
        public ConfigManager()
        { }
        public static ConfigManager Instance
        {
            get
            {
                if (null == m_instance)
                {
                    m_instance = new ConfigManager();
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
        {}

        private void Destory()
        {}

        /// <summary>
        /// Returns an empty string when no row exists for the key.
        /// </summary>
        public string DictConfigValue(DictCommonConfigEnum type)
        {
            DictCommonConfig.Model model = DictDataManager.Instance.dictCommonConfig.GetModel((int)type);
            if (model != null)
            {
                return model.nameValue;
            }
            return string.Empty;
        }

        public int DictConfigValueToInt(DictCommonConfigEnum type)
        {
            string value = DictConfigValue(type);
            return Convert.ToInt(value);
        }

        public float DictConfigValueToFloat(DictCommonConfigEnum type)
        {
            string value = DictConfigValue(type);
            return Convert.ToFloat(value);
        }

        /// <summary>
        /// Splits on '|'. For example, "1|2|3" gives three strings, while an empty value gives one
        /// empty string, not an empty array.
        /// </summary>
        public string[] DictConfigValueToArrayString(DictCommonConfigEnum type)
        {
            string value = DictConfigValue(type);
            string[] strs = value.Split('|');
            return strs;
        }

        /// <summary>
        /// The int array has the same length as the split strings, one Convert.ToInt per piece.
        /// </summary>
        public int[] DictConfigValueToArrayInt(DictCommonConfigEnum type)
        {
            string[] strs = DictConfigValueToArrayString(type);
            int[] ints = new int[strs.Length];
            for(int i=0; i < strs.Length; ++i){
                ints[i] = Convert.ToInt(strs[i]);
            }
            return ints;
        }
    }
}
