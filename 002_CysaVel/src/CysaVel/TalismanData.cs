using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    [SerializeField]
    public class TalismanData
    {
        /// <summary>
        /// 宝物唯一ID
        /// </summary>
        public long talismanId;

        /// <summary>
        /// 宝物名字
        /// </summary>
        public string name;

        /// <summary>
        /// 宝物品质
        /// </summary>
        public int quality;

        /// <summary>
        /// 宝物等级
        /// </summary>
        public int level;
        /// <summary>
        /// 宝物的类型，在DictTalisman表中的type值
        /// </summary>
        public List<int> type;
        /// <summary>
        /// 物品Id
        /// </summary>
        public int goodId;

        /// <summary>
        /// 宝物当前耐久度
        /// </summary>
        private int m_curDurability;
        /// <summary>
        /// 宝物最大耐久度
        /// </summary>
        public int durabilityMax;
        /// <summary>
        /// 宝物的洗炼积分
        /// </summary>
        public int xiLianScore;

        /// <summary>
        /// 宝物皮肤ID
        /// </summary>
        private int m_skinId;
        /// <summary>
        /// 宝物评分皮肤Id
        /// </summary>
        private string m_scoreSkinId;
        /// <summary>
        /// 宝物描述
        /// </summary>
        public string des;

        /// <summary>
        /// 宝物基础属性Data
        /// </summary>
        public List<TalismanAttrValueInfo> basicAttrList;
        /// <summary>
        /// 宝物固定附加属性Data
        /// </summary>
        public List<TalismanAttrValueInfo> fixedAttrList;
        /// <summary>
        /// 宝物随机附加属性洗炼属性
        /// </summary>
        public List<TalismanAttrValueInfo> randomAttrList;
        /// <summary>
        /// 宝物进阶属性Data
        /// </summary>
        public List<TalismanAttrValueInfo> advancedAttrList;

        /// <summary>
        /// 玩具当前积分
        /// </summary>
        public int score;
        /// <summary>
        /// 玩具总评分
        /// </summary>
        public int totalPower;
        //道具装备上的heroId
        public int equippedHeroId;

        /// <summary>
        /// 宝物替换基础详情List
        /// </summary>
        public List<TalismanAttrValueInfo> toBasicAttrResetList;

        //宝物重铸后的相关信息
        /// <summary>
        /// 替换固定累加属性后的宝物固定附加属性
        /// </summary>
        public List<TalismanAttrValueInfo> toResetFixedAttrList;
        /// <summary>
        /// 替换随机累加属性后的宝物随机附加属性洗炼属性
        /// </summary>
        public List<TalismanAttrValueInfo> toResetRandomAttrList;
        /// <summary>
        /// 宝物附加属性替换固定后的贴附属性详情
        /// </summary>
        public List<TalismanAttrValueInfo> toReplaceFixedAttrList;
        /// <summary>
        /// 宝物附加属性替换随机后的贴附属性详情
        /// </summary>
        public List<TalismanAttrValueInfo> toReplaceRandomAttrList;

        /// <summary>
        /// 下一级的进阶信息
        /// </summary>
        public TalismanAttrValueInfo nextAdvanceAttrList;
        /// <summary>
        /// 下一级的等级信息
        /// </summary>
        public int nextAdvanceAttrListLevel;
        /// <summary>
        /// 下一级的积分信息
        /// </summary>
        public int nextAdvanceAttrListScore;

        /// <summary>
        /// 旧基础属性积分
        /// </summary>
        public int oldRebuildPower;
        /// <summary>
        /// 新基础属性积分
        /// </summary>
        public int newRebuildPower;
        /// <summary>
        /// 旧固定属性和随机属性总评分
        /// </summary>
        public int oldResetPower;
        /// <summary>
        /// 新固定属性和随机属性总评分
        /// </summary>
        public int newResetPower;
        /// <summary>
        /// 旧替换属性积分
        /// </summary>
        public int oldReplacePower;
        /// <summary>
        /// 新替换属性积分
        /// </summary>
        public int newReplacePower;

        /// <summary>
        /// 玩具本次重铸基础属性消耗物品
        /// </summary>
        public Item reBuildMaterial;
        /// <summary>
        /// 玩具本次重铸基础属性消耗银币
        /// </summary>
        public Item reBuildCost;
        /// <summary>
        /// 玩具本次固定属性和随机属性消耗物品
        /// </summary>
        public Item resetMaterial;
        /// <summary>
        /// 玩具本次固定属性和随机属性消耗银币
        /// </summary>
        public Item resetCost;
        /// <summary>
        /// 玩具本次替换随机属性、固定属性消耗物品
        /// </summary>
        public Item replaceMaterial;
        /// <summary>
        /// 玩具本次替换随机属性、固定属性消耗银币
        /// </summary>
        public Item replaceCost;
        /// <summary>
        /// 玩具本次进阶消耗物品
        /// </summary>
        public Item advanceMaterial;
        /// <summary>
        /// 玩具本次进阶消耗银币
        /// </summary>
        public Item advanceCost;
        /// <summary>
        /// 是否消耗非绑定元宝
        /// </summary>
        public List<bool> isNB;

        /// <summary>
        /// 宝物附加属性替换位置
        /// </summary>
        public int replaceIndex;

        /// <summary>
        /// 最近一次重铸基础属性变化
        /// </summary>
        public float lastTimeResetAttChange;

        private Dictionary<AttributeEnum, Attribute> m_attribute =
            new Dictionary<AttributeEnum, Attribute>();
        private List<KeyValuePair<int, float>> m_skills =
            new List<KeyValuePair<int, float>>();

        //用于存放AttType中SkillID，SkillLevel是服务器属性值Value
        private List<TalismanImproveSkill> improveSkill =
            new List<TalismanImproveSkill>();

        public Dictionary<AttributeEnum, Attribute> Attributes
        {
            get
            {
                if (null == m_attribute)
                {
                    m_attribute = new Dictionary<AttributeEnum, Attribute>();
                }
                return m_attribute;
            }
        }

        public List<KeyValuePair<int, float>> Skills
        {
            get { return m_skills; }
        }

        public List<TalismanImproveSkill> ImproveSkill
        {
            get { return improveSkill; }
            set
            {
                improveSkill = value;
            }
        }

        public int CurDurability
        {
            get { return m_curDurability; }
            set
            {
                if (value == m_curDurability)
                {
                    return;
                }
                // Hero attributes are refreshed only when durability crosses zero in either
                // direction, e.g. 5 to 0 or 0 to 40. A change such as 40 to 25 just stores the
                // value, because a talisman's bonuses apply or drop only at the zero boundary.
                if ((value == 0 && m_curDurability != 0) ||
                    (value != 0 && m_curDurability == 0))
                {
                    // The new value is stored before the manager is notified, so the manager reads
                    // the updated durability when it recomputes.
                    m_curDurability = value;
                    TalismanManager.Instance.UpdateHeroAttributeWithEquipTalisman(this, true);
                }
                else
                {
                    m_curDurability = value;
                }
            }
        }

        public int SkinId
        {
            get
            {
                // A talisman with no durability left shows no skin. Callers get 0 instead of the
                // stored id, and the stored id comes back once durability is above 0 again.
                if (CurDurability <= 0)
                {
                    return 0;
                }
                return m_skinId;
            }
            set { m_skinId = value; }
        }

        public string ScoreSkinId
        {
            get
            {
                // This follows the same rule as SkinId: null while durability is 0 or below, and
                // the stored value otherwise.
                if (CurDurability <= 0)
                {
                    return null;
                }
                return m_scoreSkinId;
            }
            set { m_scoreSkinId = value; }
        }
        #region 转换数据服务器端通讯数据
        /// <summary>
        /// 从SelectedItem中获得宝物列表数据
        /// </summary>
        public static List<DictGoods.Model> GetTalismanData(List<CysaVel.PB.SelectedItem> items)
        {
            List<DictGoods.Model> m_list = new List<DictGoods.Model>();
            if (null != items && items.Count > 0)
            {
                foreach (var item in items)
                {
                    DictGoods.Model info = new DictGoods.Model();
                }
            }
            return m_list;
        }
        /// <summary>
        /// 通过goodId获得道具对象
        /// </summary>
        public static DictGoods.Model GetGoodInfo(int goodId)
        {
            DictGoods.Model info = DictDataManager.Instance.dictGoods.GetModel(goodId);
            return info;
        }
        #region 获得属性列表
        /// <summary>
        /// The server list must not be null, because foreach would throw. An empty list gives an
        /// empty, non-null result.
        /// </summary>
        private static List<TalismanAttrValueInfo> GetAttrList(List<TalismanAttrValue> AttrList)
        {
            List<TalismanAttrValueInfo> m_list = new List<TalismanAttrValueInfo>();
            foreach (var item in AttrList)
            {
                m_list.Add(GetAttrList(item));
            }
            return m_list;
        }

        private static TalismanAttrValueInfo GetAttrList(CysaVel.PB.TalismanAttrValue item)
        {
            TalismanAttrValueInfo attrValue = new TalismanAttrValueInfo();
            attrValue.id = item.attrId;
            attrValue.name = item.attrName;
            attrValue.valueType = item.attrValueType;
            attrValue.value = item.attrValue;
            attrValue.minAttrValue = item.minAttrValue;
            attrValue.maxAttrValue = item.maxAttrValue;
            return attrValue;
        }
        #endregion

        /// <summary>
        /// 从TalismanInfo中获得宝物数据
        /// </summary>
        public static TalismanData GetTalismanData(CysaVel.PB.TalismanInfo info)
        {
            TalismanData data = new TalismanData();
            data.talismanId = info.talismanId;
            data.name = info.name;
            data.quality = info.quality;
            data.level = info.level;
            data.goodId = info.goodsId;
            data.score = info.score;
            data.type = new List<int>();
            foreach (var item in info.type)
            {
                data.type.Add(item);
            }
            // This assigns through the CurDurability property, so a nonzero server durability
            // moves the new object off 0 and already calls
            // TalismanManager.UpdateHeroAttributeWithEquipTalisman here, before InitBattleData has
            // filled Attributes and Skills.
            data.CurDurability = info.durability;
            data.durabilityMax = info.durabilityMax;
            data.xiLianScore = info.xiLianScore;
            data.SkinId = info.skinId;
            data.ScoreSkinId = info.scoreSkinId;
            data.des = info.desc;
            data.basicAttrList = GetAttrList(info.basicAttrList);
            data.fixedAttrList = GetAttrList(info.fixedAttrList);
            data.randomAttrList = GetAttrList(info.randomAttrList);
            data.advancedAttrList = GetAttrList(info.advancedAttr);
            data.equippedHeroId = info.equippedHero;
            //属性替换
            data.toBasicAttrResetList = GetAttrList(info.toBasicAttrResetList);
            data.toResetFixedAttrList = GetAttrList(info.toFixedAttrResetList);
            data.toResetRandomAttrList = GetAttrList(info.toRandomAttrResetList);
            data.toReplaceFixedAttrList = GetAttrList(info.toFixedAttrReplaceList);
            data.toReplaceRandomAttrList = GetAttrList(info.toRandomAttrReplaceList);
            data.lastTimeResetAttChange = info.basicAttrAddedChange;
            //进阶信息
            if (data.level != 0 && info.nextAdvanceAttr != null)
            {
                data.nextAdvanceAttrList = GetAttrList(info.nextAdvanceAttr.nextAdvanceAttr);
                data.nextAdvanceAttrListLevel = info.nextAdvanceAttr.level;
                data.nextAdvanceAttrListScore = info.nextAdvanceAttr.score;
            }
            //替换后对宝物评分的影响
            data.oldRebuildPower = info.basicPower;
            data.newRebuildPower = info.toBasicAttrResetScore;
            data.oldResetPower = info.fromResetPower;
            data.newResetPower = info.toResetPower;
            data.oldReplacePower = info.fromReplacePower;
            data.newReplacePower = info.toReplacePower;
            //替换需要的材料和银币
            data.reBuildMaterial = Item.GetItemBySelectedItem(info.reBuildMaterial);
            data.reBuildCost = Item.GetItemBySelectedItem(info.reBuildCost);
            data.resetMaterial = Item.GetItemBySelectedItem(info.resetMaterial);
            data.resetCost = Item.GetItemBySelectedItem(info.resetCost);

            data.replaceMaterial = Item.GetItemBySelectedItem(info.replaceMaterial);
            data.replaceCost = Item.GetItemBySelectedItem(info.replaceCost);

            data.advanceCost = Item.GetItemBySelectedItem(info.advanceCost);
            data.advanceMaterial = Item.GetItemBySelectedItem(info.advanceMaterial);
            data.isNB = info.isNB;

            data.replaceIndex = info.replaceIndex;
            //进行battle相应数据初始化
            data.InitBattleData();
            return data;
        }
        /// <summary>
        /// 从TalismanData拷贝出一个新的TalismanData,当前属性设置为进阶后的属性
        /// </summary>
        public static TalismanData GetNextTalismanData(TalismanData info)
        {
            TalismanData data = new TalismanData();
            data.talismanId = info.talismanId;
            data.name = info.name;
            data.quality = info.quality;
            data.level = info.level;
            data.goodId = info.goodId;
            data.type = new List<int>();
            foreach (var item in info.type)
            {
                data.type.Add(item);
            }
            // Copying through the property can call TalismanManager when the source durability is
            // nonzero, because the new object starts at 0.
            data.CurDurability = info.CurDurability;
            data.durabilityMax = info.durabilityMax;
            data.xiLianScore = info.xiLianScore;
            data.SkinId = info.SkinId;
            data.des = info.des;
            // Only type and advancedAttrList get new lists. The attribute lists, cost items and
            // isNB are the same objects as in info, so changing them in one copy shows in the
            // other.
            data.basicAttrList = info.basicAttrList;
            data.fixedAttrList = info.fixedAttrList;
            data.randomAttrList = info.randomAttrList;
            data.equippedHeroId = info.equippedHeroId;
            data.toBasicAttrResetList = info.toBasicAttrResetList;
            data.toResetFixedAttrList = info.toResetFixedAttrList;
            data.toResetRandomAttrList = info.toResetRandomAttrList;
            data.toReplaceFixedAttrList = info.toReplaceFixedAttrList;
            data.toReplaceRandomAttrList = info.toReplaceRandomAttrList;
            //下一级替换信息
            data.nextAdvanceAttrList = info.nextAdvanceAttrList;
            data.level = info.nextAdvanceAttrListLevel;
            data.score = info.nextAdvanceAttrListScore;
            data.oldRebuildPower = info.oldRebuildPower;
            data.newRebuildPower = info.newRebuildPower;
            data.oldResetPower = info.oldResetPower;
            data.newResetPower = info.newResetPower;
            data.oldReplacePower = info.oldReplacePower;
            data.newReplacePower = info.newReplacePower;
            data.reBuildMaterial = info.reBuildMaterial;
            data.reBuildCost = info.reBuildCost;
            data.resetMaterial = info.resetMaterial;
            data.resetCost = info.resetCost;
            data.replaceMaterial = info.replaceMaterial;
            data.replaceCost = info.replaceCost;
            data.advanceCost = info.advanceCost;
            data.advanceMaterial = info.advanceMaterial;

            data.advancedAttrList = new List<TalismanAttrValueInfo>();
            foreach (TalismanAttrValueInfo item in info.advancedAttrList)
            {
                data.advancedAttrList.Add(item);
            }
            // This appends info.nextAdvanceAttrList even when it is null, e.g. when info had level
            // 0 or no next-advance record.
            data.advancedAttrList.Add(info.nextAdvanceAttrList);

            data.isNB = info.isNB;
            data.replaceIndex = info.replaceIndex;
            return data;
        }
        /// <summary>
        /// 获取道具属性
        /// </summary>
        private static List<int> SetList(CysaVel.PB.SelectedItem info, string str = "")
        {
            List<int> list = new List<int>();
            if (info == null)
            {
                LogFact.Inst().LogError(str + " is null!");
            }
            else
            {
                Item item = new Item();
                int classId = info.classId;
                int objId = info.objId;
                int number = info.number;

                list.Add(classId);
                list.Add(objId);
                list.Add(number);
            }
            return list;
        }
        #endregion
        /// <summary>
        /// 是否有新的洗炼属性（替换属性）
        /// </summary>
        public bool IsHaveNewXiLianAtt()
        {
            // Only the reset lists count as new refine results. The replace and basic-reset lists
            // are not checked. Both lists must be non-null, which GetTalismanData guarantees as
            // long as the server lists are present.
            if (toResetRandomAttrList.Count > 0
                || toResetFixedAttrList.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The battle caches are rebuilt from scratch. Clearing first keeps a second call from
        /// counting every attribute twice. The four lists must be non-null when this runs.
        /// </summary>
        public void InitBattleData()
        {
            Attributes.Clear();
            Skills.Clear();
            ImproveSkill.Clear();
            InitFromAttributeArr(basicAttrList);
            InitFromAttributeArr(fixedAttrList);
            InitFromAttributeArr(randomAttrList);
            InitFromAttributeArr(advancedAttrList);
        }

        /// <summary>
        /// Each attribute feeds up to three outputs, depending on its DictTalismanAttrType row: a
        /// battle skill with the raw value, a skill boost for a career, hero or skill, and one or
        /// more hero attributes. Ids with no row in the table are skipped silently.
        /// </summary>
        private void InitFromAttributeArr(List<TalismanAttrValueInfo> talismanArr)
        {
            for (int i = 0; i < talismanArr.Count; i++)
            {
                TalismanAttrValueInfo model = talismanArr[i];
                DictTalismanAttrType.Model talismanAttrType =
                    DictDataManager.Instance.dictTalismanAttrType.GetModel(model.id);
                if (null == talismanAttrType)
                {
                    continue;
                }
                //战斗数据
                if (0 != talismanAttrType.battleSkillId)
                {
                    Skills.Add(new KeyValuePair<int, float>(talismanAttrType.battleSkillId, model.value));
                }
                if (talismanAttrType.careerId != 0 || talismanAttrType.heroId != 0 || talismanAttrType.skillId != 0)
                {
                    TalismanImproveSkill improveSkill = new TalismanImproveSkill();
                    improveSkill.Career = (CareeEnum)(talismanAttrType.careerId == 0 ? 0 : talismanAttrType.careerId);
                    improveSkill.HeroID = talismanAttrType.heroId;
                    improveSkill.SkillId = talismanAttrType.skillId;
                    // The skill boost level is the attribute value truncated toward zero, e.g. 2.9
                    // gives level 2.
                    improveSkill.Level = (int)model.value;
                    ImproveSkill.Add(improveSkill);
                }

                // One talisman attribute can raise several hero attributes at once. Each listed
                // hero attribute id gets the same value and value type.
                if (talismanAttrType.heroAttrId.Count > 0)
                {
                    for (int j = 0; j < talismanAttrType.heroAttrId.Count; j++)
                    {
                        AttributeEnum attributeEnum = (AttributeEnum)talismanAttrType.heroAttrId[j];
                        // Values for the same hero attribute from different lists or entries are
                        // summed into one Attribute, so list order does not change the totals.
                        // Skills and ImproveSkill are still appended in list order.
                        if (Attributes.ContainsKey(attributeEnum))
                        {
                            Attributes[attributeEnum].AddValue(
                                model.ValueType, model.value, 0f);
                        }
                        else
                        {
                            Attributes.Add(attributeEnum,
                                new Attribute(attributeEnum, model.value, model.ValueType));
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// A node in a circular doubly linked list of the player's heroes, so the UI can step previous
    /// or next with wrap-around.
    /// </summary>
    public class HeroLinkList
    {
        public Hero data;
        public HeroLinkList previousHero;
        public HeroLinkList nextHero;
        private static void SetHeroLink(HeroLinkList cur, HeroLinkList previous, HeroLinkList next)
        {
            cur.previousHero = previous;
            cur.nextHero = next;
        }

        /// <summary>
        /// Returns the nodes in the order of TalismanManager.GetHeros. Every node's previous and
        /// next are set, wrapping at both ends. Returns null when there are no heroes, so callers
        /// must check.
        /// </summary>
        public static List<HeroLinkList> CreatLinkList()
        {
            List<Hero> ori = TalismanManager.Instance.GetHeros;
            int A = ori.Count;
            List<HeroLinkList> heroList = new List<HeroLinkList>();
            // Placeholder nodes are created first so a node can link to a neighbour that has not
            // been filled yet. The default branch reuses the placeholders at positions 1 to A-2.
            // The nodes at the two ends are replaced.
            for (int i = 0; i < A; i++)
                heroList.Add(new HeroLinkList());
            switch (A)
            {
                case 0:
                    LogFact.Inst().LogError("没有找到玩具模型！！错误信息！！");
                    return null;
                case 1:
                    HeroLinkList Ate = new HeroLinkList();
                    Ate.data = ori[0];
                    // A single hero is its own previous and next, so stepping either way stays on
                    // it.
                    SetHeroLink(Ate, Ate, Ate);
                    heroList[0] = Ate;
                    return heroList;
                case 2:
                    HeroLinkList oneHeroLinkList = new HeroLinkList();
                    HeroLinkList twoHeroLinkList = new HeroLinkList();
                    oneHeroLinkList.data = ori[0];
                    twoHeroLinkList.data = ori[1];
                    // With two heroes, previous and next point to the same other node.
                    SetHeroLink(oneHeroLinkList, twoHeroLinkList, twoHeroLinkList);
                    SetHeroLink(twoHeroLinkList, oneHeroLinkList, oneHeroLinkList);
                    heroList[0] = oneHeroLinkList;
                    heroList[1] = twoHeroLinkList;
                    return heroList;
                default:
                    #region 初始化链表，头链首位关系定义
                    HeroLinkList oneHeroList = new HeroLinkList();
                    HeroLinkList endHeroList = new HeroLinkList();
                    oneHeroList.previousHero = endHeroList;
                    // heroList[1] is the placeholder that the loop below fills, so this link stays
                    // valid. Example for A = 3: 0 -> 1 -> 2 -> 0, and backwards 0 -> 2 -> 1 -> 0.
                    oneHeroList.nextHero = heroList[1];
                    oneHeroList.data = ori[0];
                    endHeroList.nextHero = oneHeroList;
                    endHeroList.previousHero = heroList[A - 2];
                    endHeroList.data = ori[A - 1];
                    heroList[0] = oneHeroList;
                    heroList[A - 1] = endHeroList;
                    #endregion
                    // Middle nodes only. The ends were linked above, so the loop runs from 1 to
                    //
                    for (int i = 1; i < A - 1; i++)
                    {
                        HeroLinkList mini = heroList[i];
                        mini.previousHero = heroList[i - 1];
                        mini.data = ori[i];
                        mini.nextHero = heroList[i + 1];
                    }
                    return heroList;
            }
        }
    }
}

public static class UnityTools
{
    /// <summary>
    /// Resets local position, scale and rotation to identity and returns the same transform, so
    /// calls can be chained after parenting.
    /// </summary>
    public static Transform InitTransform(this Transform tran)
    {
        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;
        tran.localRotation = Quaternion.Euler(Vector3.zero);
        return tran;
    }
}
