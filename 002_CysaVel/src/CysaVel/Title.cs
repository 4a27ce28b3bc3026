/*
 * Models the player's title (id, shown flag, salary flag) and reads its static data from dictTitle
 * on demand. Static helpers look up models, the maximum id, daily salary rewards and the last step
 * of a title type. Instance methods decide whether an upgrade is affordable by comparing the next
 * id's JunGong and goods costs with the player's holdings. Two derived results are cached: the
 * attribute dictionary, rebuilt by UpdateAttribute (UpdateData calls it), and the level-up red-dot
 * state, computed lazily and refreshed only by UpdateTipRedState. UpdateData and UpdateShowState
 * both broadcast a TitleChange scene event with old and new values.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 称号
    /// </summary>
    public class Title
    {
        // 称号ID
        private int m_id;
        // 是否显示
        private bool m_show;
        // 是否可以领取俸禄
        private bool m_isCanSalary;
        private Dictionary<AttributeEnum, Attribute> m_attr_dict;
        // 军衔升级红点状态
        private TipRedState m_tipRed_levelUp = TipRedState.Unkown;

        // ///////////////////////////////////////////////////////////////////////////////////////////////
        // 属性
        // ///////////////////////////////////////////////////////////////////////////////////////////////
        public int Id { get { return m_id; } }
        public bool Show { get { return m_show; } }
        public string Name { get { return Model.titleName; } }
        public DictTitle.Model Model
        {
            get
            {
                // Not cached; each access looks the row up again, so it follows id changes made by
                // UpdateData.
                return GetModel(Id);
            }
        }
        public bool IsCanSalary { get { return m_isCanSalary; } }

        public static DictTitle.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictTitle.GetModel(id);
        }

        // 获取俸禄奖励
        public static List<Reward> GetDailySalaryRewards(int id)
        {
            List<Reward> rewards = new List<Reward>();
            // Scans every daily-reward row and keeps those whose titleId matches; an id with no
            // rows gives an empty list.
            Dictionary<int, DictTitleDailyReward.Model> dict = DictDataManager.Instance.dictTitleDailyReward.Dict;
            foreach (DictTitleDailyReward.Model model in dict.Values)
            {
                if (model.titleId == id)
                {
                    Reward reward = new Reward(model.classId, model.objId, model.valNum);
                    rewards.Add(reward);
                }
            }

            return rewards;
        }

        // 获取最大爵位
        public static int GetMaxId()
        {
            return DictDataManager.Instance.dictTitle.GetTitleMaxLevel();
        }

        // 获取指定类型最大爵位(步数)
        public static int GetMaxTypeTitleStep(int type)
        {
            // Walks ids 1..max in order, keeps the steps of the last row with the requested type,
            // and stops at the first row with a larger type. This only works if rows are ordered
            // by type. Example: types 1,1,2,2,3 and type 2 gives the steps of id 4, then id 5 ends
            // the loop. It returns 0 if no row has the type.
            int level = 0;

            for (int i = 1; i <= GetMaxId(); i++)
            {
                DictTitle.Model model = GetModel(i);
                if (model.titleType == type)
                {
                    level = model.titleSteps;
                }
                else if (model.titleType > type)
                {
                    break;
                }
            }

            return level;
        }

        // 判断是否解锁
        public bool IsUnlock()
        {
            return ModuleManager.Instance.IsUnlock(DictModuleEnum.GRADE);
        }

        // 升级消耗军功
        public int GetLevelUpCostJunGong()
        {
            return GetLevelUpCostJunGong(Id);
        }

        // 升级消耗军功
        public int GetLevelUpCostJunGong(int id)
        {
            // The boundary is exclusive: an id equal to the maximum still returns its row's cost,
            // and only ids above it give 0. IsCanLevelUp passes Id + 1, so the cost read is the
            // one on the target title's row.
            if (id > GetMaxId())
            {
                return 0;
            }

            return GetModel(id).jungong;
        }

        // 获取升级需求信物
        public List<Item> GetLevelUpCostGoods()
        {
            return GetLevelUpCostGoods(Id);
        }

        // 获取升级需求信物
        public List<Item> GetLevelUpCostGoods(int id)
        {
            List<Item> items = new List<Item>();

            // Unlike the JunGong cost, the boundary here is inclusive: an id equal to the maximum
            // already yields an empty list.
            if (id >= GetMaxId())
            {
                return items;
            }

            DictTitle.Model model = GetModel(id);
            // One entry only: the HuFu goods, with the count taken from the row's hufu value.
            Item item = new Item(DictClassEnum.Goods, Goods.HuFuGoodsId, model.hufu);
            items.Add(item);

            return items;
        }

        public bool IsCanLevelUp()
        {
            // At or above the top id no costs are checked. Example with max 20: Id 19 checks the
            // costs of id 20. The JunGong cost is the row value, and the goods list is empty
            // because 20 >= 20, so only JunGong decides.
            if (Id >= GetMaxId())
            {
                return false;
            }

            // 消耗军功
            int needJunGong = GetLevelUpCostJunGong(Id + 1);
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.JunGong) < needJunGong)
            {
                return false;
            }

            // 消耗信物
            List<Item> goods = GetLevelUpCostGoods(Id + 1);
            foreach (Item item in goods)
            {
                if (UserManager.Instance.GetItemNum(item.ClassId, item.ObjId) < item.Num)
                {
                    return false;
                }
            }

            return true;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////
        // 方法
        ///////////////////////////////////////////////////////////////////////////////////////////////
        // 初始化数据
        public void InitData(int titleId, bool show = true)
        {
            m_id = titleId;
            m_show = show;
        }

        // 更新数据
        public void UpdateData(int oldTitleId, int newTitleId, bool oldShow, bool newShow)
        {
            m_id = newTitleId;
            m_show = newShow;

            // Attributes are rebuilt before the event goes out, so listeners that read them see
            // values for the new id.
            UpdateAttribute();

            SceneEvent_GrowTogic_TitleChange eventData = new SceneEvent_GrowTogic_TitleChange();
            eventData.oldTleId = oldTitleId;
            eventData.newTitleId = newTitleId;
            eventData.oldIsShow = oldShow;
            eventData.newIsShow = newShow;
            SceneEventManager.SendEvent(eventData);
        }

        // 更新显示状态
        public void UpdateShowState(int oldTitleId, int newTitleId, bool oldShow, bool newShow)
        {
            // Only the shown flag changes; the id stays the same and attributes are not
            // recomputed.
            m_show = newShow;

            SceneEvent_GrowTogic_TitleChange eventData = new SceneEvent_GrowTogic_TitleChange();
            eventData.oldTleId = oldTitleId;
            eventData.newTitleId = newTitleId;
            eventData.oldIsShow = oldShow;
            eventData.newIsShow = newShow;
            SceneEventManager.SendEvent(eventData);
        }

        // 更新俸禄领取
        public void UpdateDailySalary(bool isCanSalary)
        {
            m_isCanSalary = isCanSalary;
        }

        public Dictionary<AttributeEnum, Attribute> GetAttributeDict()
        {
            // Built on first read; later reads return the cached map until UpdateAttribute runs
            // again.
            if (m_attr_dict == null)
            {
                UpdateAttribute();
            }

            return m_attr_dict;
        }

        public Attribute GetAttribute(AttributeEnum type)
        {
            if (m_attr_dict == null)
            {
                UpdateAttribute();
            }

            if (m_attr_dict.ContainsKey(type))
            {
                return m_attr_dict[type];
            }

            // A type missing from the map gets a fresh default Attribute that is not stored in the
            // cache.
            return new Attribute(type);
        }

        public void UpdateAttribute()
        {
            m_attr_dict = AttributeCalculateTools.CalculateTitleAttribute(this);
        }

        #region
        // 获取红点状态
        public TipRedState GetTipRedState()
        {
            if (!IsUnlock())
            {
                return TipRedState.Hide;
            }

            // 升级红点
            if (GetTipRedLevelUpState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }

            return TipRedState.Hide;
        }

        // 获取军衔升级红点状态
        public TipRedState GetTipRedLevelUpState()
        {
            // Once computed, the state stays cached; changes in JunGong or items do not affect it
            // until UpdateTipRedState is called, and UpdateData does not reset it.
            if (m_tipRed_levelUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }

            return m_tipRed_levelUp;
        }

        // 刷新红点数据
        public void UpdateTipRedState()
        {
            // Set to Hide first, so a locked module leaves Hide rather than Unkown and later reads
            // do not recompute.
            m_tipRed_levelUp = TipRedState.Hide;

            if (!IsUnlock())
            {
                return;
            }

            m_tipRed_levelUp = IsCanLevelUp() ? TipRedState.Show : TipRedState.Hide;
        }
        #endregion
    }
}
