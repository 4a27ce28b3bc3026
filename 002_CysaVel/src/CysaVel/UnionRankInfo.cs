/*
 * Holds one union's row in a ranking list, copied field by field from a UnionRankItem. Its
 * read-only properties expose those values, and UpdateUnionRankInfo simply reapplies InitData.
 */
using LitJson;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel
{
    public class UnionRankInfo
    {
        private int m_icon;
        private string m_unionName;
        private string m_unionLeaderName;
        private int m_countryType;
        //因为服务器传来的数据结构为最大64位，正常32位代码会报错
        private long m_fightPower;
        private long m_id;

        private int m_rank;

        public UnionRankInfo()
        {
        }

        public string UnionName
        {
            get { return m_unionName; }
        }

        public string UnionLeaderName
        {
            get { return m_unionLeaderName; }
        }

        public long FightPower 
        {
            get { return m_fightPower; }
        }

        public int CountryType
        {
            get { return m_countryType; }
        }

        public long ID
        {
            get { return m_id; }
        }

        public int Rank
        {
            get { return m_rank; }
        }

        /// <summary>
        /// A null item leaves every field as it was. A null leader or union name keeps the
        /// previously stored name, so a refresh can only overwrite names with non-null values.
        /// </summary>
        public void InitData(UnionRankItem item)
        {
            if (item == null)
            {
                return;
            }
            m_id = item.id;
            m_fightPower = item.fightPower;
            m_icon = item.icon;
            m_countryType = item.country;
            if (item.leaderName != null)
            {
                m_unionLeaderName = item.leaderName;
            }
            if(item.name != null)
            {
                m_unionName = item.name;
            }
            m_rank = item.rank;
        }

        public void UpdateUnionRankInfo(UnionRankItem item)
        {
            InitData(item);
        }
    }
}
