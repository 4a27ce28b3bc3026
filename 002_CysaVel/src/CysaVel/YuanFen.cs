/*
 * Holds one bond entry as plain settable properties (id, source, full and short name, description
 * and an active flag) and has no logic of its own.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 羁绊实例
    /// </summary>
    public class YuanFen
    {
        private int m_id;
        private string m_name;
        private string m_simpleName;
        private string m_desc;
        /// <summary>
        /// False until a caller sets Active; nothing in this class changes it.
        /// </summary>
        private bool m_isActive;
        private SourceEnum m_source;

        public YuanFen()
        {
            
        }



        #region 属性
        /// <summary>
        /// id
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 羁绊来源
        /// </summary>
        public SourceEnum Source
        {
            get { return m_source; }
            set { m_source = value; }
        }
        
        /// <summary>
        /// 羁绊名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 羁绊简称
        /// </summary>
        public string SimpleName
        {
            get { return m_simpleName; }
            set { m_simpleName = value; }
        }

        /// <summary>
        /// 羁绊描述
        /// </summary>
        public string Desc
        {
            get { return m_desc; }
            set { m_desc = value; }
        }

        /// <summary>
        /// 羁绊是否有效
        /// </summary>
        public bool Active
        {
            get { return m_isActive; }
            set { m_isActive = value; }
        }
        #endregion

        #region 枚举
        /// <summary>
        /// Where a bond comes from, either hero relations or equipment relations. A new instance's
        /// Source defaults to HeroRelation because it is the first member.
        /// </summary>
        public enum SourceEnum
        {
            HeroRelation,
            EquipRelation
        }
        #endregion

    }
}
