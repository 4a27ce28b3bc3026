/*
 * Holds one guild entry of a ranking list: rank, id, name, member counts, joining limits, icon,
 * level and join type. InitData copies all of them from a server UnionListInfo message in one
 * pass, and each property can also be set individually afterwards.
 */
using System;
using CysaVel;
using CysaVel.PB;


namespace CysaVel
{
    public class UnionRankInfoData
    {
        private int m_rank = 0;
        private int m_unionId = 0;
        /// <summary>
        /// Stays null until InitData or the setter assigns a name.
        /// </summary>
        private string m_unionName = null;
        private int m_memberNum = 0;
        private int m_memberMaxNum = 0;
        private int m_limitLevel = 0;
        /// <summary>
        /// Stored as an int copied straight from the message; no text is held here.
        /// </summary>
        private int m_limitDesc=0;
        private int m_iconId;
        private int m_level=0;
        /// <summary>
        /// Join type enum nested in the server's UnionListInfo message, copied unchanged.
        /// </summary>
        private UnionListInfo.JoinType m_type;

        public UnionRankInfoData()
        {

        }

        public int Rank
        {
             get { return this.m_rank;}
             set { this.m_rank = value;}
        }

        public int UnionId
        {
            get { return this.m_unionId; }
            set { this.m_unionId = value; }
        }
        
        public string UnionName
        {
            get { return this.m_unionName; }
            set { this.m_unionName = value; }
        }
        
        public int MemberNum
        {
            get { return this.m_memberNum; }
            set { this.m_memberNum = value; }
        }
        
        public int MemberMaxNum
        {
            get { return this.m_memberMaxNum; }
            set { this.m_memberMaxNum = value; }
        }
        
        public int LimitLevel
        {
            get { return this.m_limitLevel; }
            set { this.m_limitLevel = value; }
        }
        
        public int LimitDesc
        {
            get { return this.m_limitDesc; }
            set { this.m_limitDesc = value; }
        }
        
        public int IconId
        {
            get { return this.m_iconId; }
            set { this.m_iconId = value; }
        }

        public int Level
        {
            get { return this.m_level; }
            set { this.m_level = value; }
        }

        public UnionListInfo.JoinType Type
        {
            get { return this.m_type; }
            set { this.m_type = value; }
        }

        public void InitData(UnionListInfo info)
        {
            // Every field is overwritten, including values set earlier through the properties.
            // info is dereferenced directly, so it must not be null.
            this.m_rank = info.rank;
            this.m_unionId = info.unionId;
            this.m_unionName = info.unionName;
            this.m_memberNum = info.memberNum;
            this.m_memberMaxNum = info.memberMaxNum;
            this.m_limitLevel = info.limitLevel;
            this.m_limitDesc = info.limitDesc;
            this.m_iconId = info.iconId;
            this.m_level = info.level;
            this.m_type = info.type;
        }
    }
}
