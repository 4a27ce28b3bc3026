/*
 * Represents one costume the player owns for their ride: its expiry, the skills its table row
 * grants, and its attributes. Expiry depends on whether this costume is the ride's selected one.
 * If it is, m_endTime is compared with server time; if not, the stored leftSecond counter is used.
 * A value of -1 in the field being read marks the costume as permanent. Name, description,
 * resource, speed and summon costs are read from the costume table by Id. Skills are built during
 * InitData, and attributes are computed on first read.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    // 骑宠外形(时装)
    public class RideCustume
    {
        private int m_id;
        /// <summary>
        /// Compared directly with ServerTimerTool.ServerUtcNow, and their difference is divided by
        /// 1000 to get seconds, so it shares that clock's millisecond units.
        /// </summary>
        private long m_endTime;
        /// <summary>
        /// Remaining whole seconds, read only while this costume is not the selected one.
        /// </summary>
        private long m_leftSecond;

        private List<RideSkill> m_skills;
        private Dictionary<AttributeEnum, Attribute> m_attrs;

        public RideCustume()
        {
        }

        public int Id
        {
            get { return m_id; }
        }

        public string Name
        {
            get { return Model.name; }
        }

        public string Desc
        {
            get { return Model.desc; }
        }

        public int ResId
        {
            get { return Model.res; }
        }

        public DictRideCostume.Model Model
        {
            get { return GetModel(Id); }
        }

        /// <summary>
        /// Which field is checked depends on IsActive, so a selected costume is permanent only when
        /// m_endTime is -1.
        /// </summary>
        public bool IsForver
        {
            get
            {
                if (IsActive())
                {
                    return m_endTime == -1;
                }
                return m_leftSecond == -1;
            }
        }

        /// <summary>
        /// Inactive with leftSecond 0 counts as timed out. Active with m_endTime earlier than
        /// server time also counts as timed out.
        /// </summary>
        public bool IsTimeout
        {
            get
            {
                if (IsForver)
                {
                    return false;
                }

                if (IsActive())
                {
                    return ServerTimerTool.ServerUtcNow > m_endTime;
                }
                return m_leftSecond <= 0;
            }
        }

        /// <summary>
        /// Milliseconds. Active costumes compute m_endTime minus now, clamped to 0 once timed out;
        /// inactive ones return leftSecond * 1000, e.g. 90 seconds gives 90000.
        /// </summary>
        public long LeftTime
        {
            get
            {
                if (IsActive())
                {
                    if (IsTimeout)
                    {
                        return 0;
                    }
                    return m_endTime - ServerTimerTool.ServerUtcNow;
                }

                return m_leftSecond * 1000;
            }
        }

        public string LeftTimeDesc
        {
            get
            {
                // Converts back to whole seconds for formatting, e.g. 90000 becomes 90.
                int seconds = (int)(LeftTime / 1000);
				return UICommon.ShortTimeFormat(seconds);
            }
        }

        public List<RideSkill> Skills
        {
            get { return m_skills; }
        }

        public static DictRideCostume.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictRideCostume.GetModel(id);
        }

        /// <summary>
        /// Builds a goods Item from the row's needGoodsId and needGoodsNum; the foreverGoods fields
        /// below follow the same pattern for permanent summons.
        /// </summary>
        public static Item GetSummonRideCustumeNeedItem(int rideCustumeId)
        {
            var model = GetModel(rideCustumeId);
            Item item = new Item(DictClassEnum.Goods, model.needGoodsId, model.needGoodsNum);
            return item;
        }

        public static Item GetSummonRideCustumeForeverNeedItem(int rideCustumeId)
        {
            var model = GetModel(rideCustumeId);
            Item item = new Item(DictClassEnum.Goods, model.foreverGoodsId, model.foreverGoodsIdNum);
            return item;
        }

        /// <summary>
		/// 是否是外形激活状态
        /// </summary>
        public bool IsActive()
        {
            // Reads the global RideManager's current player ride, so a costume counts as active
            // only when it is that ride's selected costume.
            return RideManager.Instance.CurPlayerRide.IsRideCustumeActive(Id);
        }

        /// <summary>
        /// 获取幻化所需要物品
        /// </summary>
        public Item GetSummonRideCustumeNeedItem()
        {
			return GetSummonRideCustumeNeedItem(Id);
        }

        /// <summary>
        /// 获取永久幻化所需要的物品
        /// </summary>
		public Item GetSummonRideCustomeForeverNeedItem()
        {
			return GetSummonRideCustumeForeverNeedItem(Id);
        }

        /// <summary>
        /// 马饰的百分比增幅
        /// </summary>
        public double GetAddSpeedPercent()
        {
            // Returns 0 when the costume has no table row.
            if (Model != null)
            {
                return Model.speedAddPercent;
            }
            return 0;
        }

        public void InitData(InstRideCustumeInfo instRideCustumeInfo)
        {
            m_id = instRideCustumeInfo.custumeId;
            m_endTime = instRideCustumeInfo.endTime;
            m_leftSecond = instRideCustumeInfo.leftSecond;

            m_skills = GenrateSkills(m_id);
        }

        /// <summary>
        /// Both times are 0, so the costume is not permanent and, while not selected, counts as
        /// timed out.
        /// </summary>
        public void InitData(int custumeId)
        {
            m_id = custumeId;
            m_endTime = 0;
            m_leftSecond = 0;
            m_skills = GenrateSkills(m_id);
        }

        /// <summary>
        /// Every skill starts at level 1 and is unlocked. A missing table row yields an empty list.
        /// </summary>
        private static List<RideSkill> GenrateSkills(int id)
        {
            List<RideSkill> list = new List<RideSkill>();
            var model = GetModel(id);
            if (model != null)
            {
                for (int i = 0; i < model.skillIds.Count; i++)
                {
                    RideSkill skill = new RideSkill();
                    skill.InitData(model.skillIds[i], 1);
                    skill.IsUnlock = true;
                    list.Add(skill);
                }
            }
            return list;
        }

        /// <summary>
        /// Same lazy cache as Ride.GetAttribute. An unknown type returns a new Attribute that is
        /// not stored.
        /// </summary>
        public Attribute GetAttribute(AttributeEnum type)
        {
            if (m_attrs == null)
            {
                UpdateAttribute();
            }

            if (m_attrs.ContainsKey(type))
            {
                return m_attrs[type];
            }
            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            m_attrs = AttributeCalculateTools.CalculateRideCustumeAttribute(Id);
        }
    }
}
