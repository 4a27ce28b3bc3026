/*
 * Represents one hero's xinjue entry through its id and star level, where -1 means not yet
 * practiced and 0 or more means practiced. Static tables supply the unlock requirements, star-up
 * costs, maximum star and the skill granted at each star, and AttributeCalculateTools turns id and
 * star into attributes. IsUnlock gates the rest: IsCanPractice, IsCanStarUp and the red-dot states
 * build on it. Attribute and red-dot results are cached and recomputed only when UpdateAttribute
 * or UpdateTipRedState is called, so callers must call these after the star level or the inventory
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

//原来的天赋系统 全部更名为 心决

namespace CysaVel
{
    public class XinJue
    {
        private int m_id;
        /// <summary>
        /// Holds -1 until practiced; IsInPractice, IsCanPractice and the skill loops all depend on
        /// that value.
        /// </summary>
        private int m_starLv;

        /// <summary>
        /// Filled by UpdateAttribute on the first GetAttribute call and kept until UpdateAttribute
        /// runs again.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_attribute_dict;

        //对应的休闲界面里的小红点状态
        private TipRedState m_tipRed_practice = TipRedState.Unkown;     //修炼
        /// <summary>
        /// Unkown means not computed yet; either getter then computes both states through
        /// UpdateTipRedState.
        /// </summary>
        private TipRedState m_tipRed_starUp = TipRedState.Unkown;       //升星
 
        public XinJue()
        {
        }

        public int Id
        {
            get { return m_id; }
        }

        public int StarLv
        {
            get { return m_starLv; }
        }

        //是否修炼过
        public bool IsInPractice
        {
            get { return m_starLv >= 0; }
        }

        public DictXinjue.Model Model
        {
            // Looked up in the table on every access; the accessors below call it repeatedly
            // instead of storing it.
            get { return GetModel(Id); }
        }

        public int HeroId
        {
            get
            {
                if (Model != null)
                {
                    return Model.heroId;
                }
                return 0;
            }
        }

        //最大星级数
        public int MaxStarLv
        {
            get
            {
                // The maximum star is the number of star-up rows for this id, and 0 when the id
                // has none.
                Dictionary<int, DictXinjueStarUp.Model> starLvs = DictDataManager.Instance.dictXinjueStarUp.GetDict(Id);
                if (starLvs != null)
                {
                    return starLvs.Count;
                }
                return 0;
            }
        }

        public static DictXinjue.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictXinjue.GetModel(id);
        }
        
        public static int GetHeroIdByXinJueId(int id)
        {
            DictXinjue.Model model = GetModel(id);
            if (model != null)
            {
                return model.heroId;
            }
            return 0;
        }

        public static DictXinjueExtraSkill.Model GetXinJueExtraSkillModel(int xinJueId, int starLv)
        {
            return DictDataManager.Instance.dictXinjueExtraSkill.GetModel(xinJueId, starLv);
        }

        public bool IsUnlock()
        {
            // Checks run in a fixed order and stop at the first failure: module unlock, IsOpen,
            // hero star, hero quality, predecessor star, then xue level. A table limit of 0 means
            // no requirement.
            if (false == ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE))
            {
                return false;
            }

            Hero hero = HeroManager.Instance.GetHero(HeroId);

            //对应英雄的心决系统是否已开启
            if (false == IsOpen())
            {
                return false;
            }

            //解锁对应英雄的星级
            int starLimit = UnlockCondition_HeroStarLv();
            if (starLimit != 0)
            {
                if (hero.Star < starLimit)
                {
                    return false;
                }
            }

            //解锁对应英雄的品质
            int qualityLimit = UnlockCondition_HeroQuality();
            if (qualityLimit != 0)
            {
                if (hero.Quality < qualityLimit)
                {
                    return false;
                }
            }

            if (Model != null)
            {
                //解锁对应的前置心决星级
                int preId = Model.preId;
                // The predecessor check is skipped when the predecessor xinjue cannot be found for
                // its hero.
                XinJue preXinJue = XinJueManager.Instance.GetXinJue(preId);
                int preXinJueStarLimit = UnlockCondition_PreXinJueStarLv();
                if (preXinJueStarLimit != 0 && preXinJue != null)
                {
                    if (preXinJue.StarLv < preXinJueStarLimit)
                    {
                        return false;
                    }
                }
            }

            //解锁对应的冲穴等级
            int xueId = UnlockCondition_XueId();
            // The xue level check runs only when the table names a xue id and that xue exists;
            // otherwise this step passes.
            ChongXue xue = ChongXueManager.Instance.GetXue(HeroId, xueId);
            if (xueId != 0 && xue != null)
            {
                int xueLimit = UnlockCondtion_XueLv();
                if (xue.Level < xueLimit)
                {
                    return false;
                }
            }

            return true;
        }

        public int UnlockCondition_HeroStarLv()
        {
            if (Model != null)
            {
                return Model.starLimit;
            }
            return 0;
        }

        public int UnlockCondition_HeroQuality()
        {
            if (Model != null)
            {
                return Model.qualityLimit;
            }
            return 0;
        }

        public int UnlockCondition_PreXinJueStarLv()
        {
            if (Model != null)
            {
                return Model.preXinJueStarLimit;
            }
            return 0;
        }

        public int UnlockCondition_XueId()
        {
            if (Model != null)
            {
                return Model.xueIdLimit;
            }
            return 0;
        }

        public int UnlockCondtion_XueLv()
        {
            if (Model != null)
            {
                return Model.xueLvLimit;
            }
            return 0;
        }

        public bool IsOpen()
        {
            // Requires the hero to be in XinJueManager's open set and, when a table row exists,
            // its isOpen flag to be nonzero; with no row, only the hero check applies.
            if (false == XinJueManager.Instance.IsHeroXinJueOpen(HeroId))
            {
                return false;
            }

            if (Model != null)
            {
                if (Model.isOpen == 0)
                {
                    return false;
                }
            }

            return true;
        }

        public DictXinjueStarUp.Model GetStarUpModel(int starLv)
        {
            Dictionary<int, DictXinjueStarUp.Model> starLvs = DictDataManager.Instance.dictXinjueStarUp.GetDict(Id);
            if (starLvs != null && starLvs.ContainsKey(starLv))
            {
                return starLvs[starLv];
            }
            return null;
        }

        public List<Item> GetStarUpNeedItem(int starLv)
        {
            // Builds one Item per index from three parallel table lists. If objIds or nums is
            // shorter than classIds, it logs and stops at the shorter length, so 3 class ids with
            // 2 obj ids give 2 items.
            List<Item> items = new List<Item>();
            DictXinjueStarUp.Model model = GetStarUpModel(starLv);
            if (model != null)
            {
                for (int i = 0; i < model.classIds.Count; ++i)
                {
                    if (i >= model.objIds.Count || i >= model.nums.Count)
                    {
                        LogFact.Inst().LogError("xinjue_star_up 数据错误，物品不匹配:" + Id);
                        break;
                    }

                    Item item = new Item(model.classIds[i], model.objIds[i], model.nums[i]);
                    items.Add(item);
                }
            }
            return items;
        }

        public int GetStarUpReplaceStoneLimit(int starLv)
        {
            DictXinjueStarUp.Model model = GetStarUpModel(starLv);
            if (model != null)
            {
                return model.replaceGoodsLimitNum;
            }
            return 0;
        }

        //是否可以修炼
        public bool IsCanPractice()
        {
            // Practice moves an entry out of -1, so it is offered only while the entry is unlocked
            // and not yet practiced.
            return IsUnlock() && !IsInPractice;
        }

        //是否可以升星
        public bool IsCanStarUp()
        {
            //判断是否满星
            if (StarLv >= MaxStarLv)
            {
                return false;
            }

            //判断物品是否足够
            List<Item> items = GetStarUpNeedItem(StarLv+1);
            // The cost is for StarLv+1, so at StarLv -1 the star-0 row is checked. Holding fewer
            // of any listed item than its count fails.
            foreach (Item item in items)
                if (UserManager.Instance.GetItemNum(item.ClassId, item.ObjId) < item.Num)
                {
                    return false;
                }

            return true;
        }
     
        //未使用时调用，激活为lv0状态，（Net包接收数据）
        public void InitData(DictXinjue.Model model)
        {
            // Sets up an unpracticed entry: the id comes from the table row and the star is -1.
            m_id = model.id;
            m_starLv = -1;
        }

        //刚使用时调用
        public void InitData(int xinJueId, int starLv)
        {
            m_id = xinJueId;
            m_starLv = starLv;
        }

        //第一次激活调用
        public void InitData(XinJueInfo info)
        {
            // Only the star level comes from the packet; the id must already have been set by
            // another InitData overload.
            m_starLv = info.starLv;
        }

        //修炼都会刷新调用
        public void UpdateData(XinJueInfo info)
        {
            m_starLv = info.starLv;
        }

        public List<Attribute> GetBaseAttributes(int starLv)
        {
            // Sorted ascending by attribute type through enum subtraction.
            List<Attribute> attrs = AttributeCalculateTools.GetXinJueBaseAttrs(Id, starLv);
            attrs.Sort(delegate(Attribute attr1, Attribute attr2)
            {
                return attr1.Type - attr2.Type;
            });
            return attrs;
        }

        public Attribute GetExtraAttribute(int starLv)
        {
            return AttributeCalculateTools.GetXinJueExtraAttr(Id, starLv);
        }

        public int GetExtraSkillId(int starLv)
        {
            DictXinjueExtraSkill.Model model = GetXinJueExtraSkillModel(Id, starLv);
            if (model != null)
            {
                return model.skillId;
            }
            return 0;
        }
        /// <summary>
        /// 获取绝学已解锁技能id
        /// </summary>
        /// <returns></returns>
        public List<int> GetUnlockSkillId()
        {
            List<int> list = new List<int>();
            // Collects extra skills for every star from 0 up to the current star inclusive. Stars
            // without a skill give 0 and are skipped, and at StarLv -1 the list is empty.
            for (int i = 0; i <= StarLv; i++)
                {
                    int skillid = GetExtraSkillId(i);
                    if (skillid != 0)
                    {
                        list.Add(skillid);
                    }
                }
            return list;
        }

        public List<int> GetAllSkillid()
        {
            List<int> list = new List<int>();
            // Same scan as GetUnlockSkillId but up to MaxStarLv inclusive, whatever the current
            // star.
            for (int i = 0; i <= MaxStarLv; i++)
            {
                int skillid = GetExtraSkillId(i);
                if (skillid != 0)
                {
                    list.Add(skillid);
                }
            }
            return list;
        }
        /// <summary>
        /// 判断技能是否已解锁
        /// </summary>
        /// <param name="skillid"></param>
        /// <returns></returns>
        public bool IsUnLockSkill(int skillid)
        {
            // Rebuilds the unlocked list on every call rather than caching it.
            List<int> skills = GetUnlockSkillId();
            if (skills.Contains(skillid))
            {
                return true;
            }
            return false;

        }

        public Attribute GetAttribute(AttributeEnum type)
        {
            if (m_attribute_dict == null)
            {
                UpdateAttribute();
            }

            // Types absent from the calculated map yield a new Attribute of that type, which is
            // not stored in the map.
            if (m_attribute_dict.ContainsKey(type))
            {
                return m_attribute_dict[type];
            }
            else
            {
                return new Attribute(type);
            }
        }

        public void UpdateAttribute()
        {
            m_attribute_dict = AttributeCalculateTools.CalculateXinJueAttrs(Id, StarLv);
        }

        public TipRedState GetTipRedState()
        {
            // A locked entry always hides the dot, even if the cached states say Show.
            if (false == IsUnlock())
            {
                return TipRedState.Hide;
            }

            if (GetTipRedPracticeState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }
            if (GetTipRedStarUpState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }

            return TipRedState.Hide;
        }

        public TipRedState GetTipRedPracticeState()
        {
            if (m_tipRed_practice == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }

            return m_tipRed_practice;
        }

        public TipRedState GetTipRedStarUpState()
        {
            if (m_tipRed_starUp == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }

            return m_tipRed_starUp;
        }

        public void UpdateTipRedState()
        {
            // Both states are reset to Hide first, so a locked or max-star entry ends up hidden
            // rather than Unkown and is not recomputed until this runs again.
            m_tipRed_practice = TipRedState.Hide;
            m_tipRed_starUp = TipRedState.Hide;

            //对应的休闲界面里的小红点状态

            if (false == IsUnlock())
            {
                return;
            }
            if (m_starLv >= MaxStarLv)
            {
                //满级不管
                return;
            }

            m_tipRed_practice = (IsCanPractice()) ? TipRedState.Show : TipRedState.Hide;    //修炼
            m_tipRed_starUp = (IsCanStarUp()) ? TipRedState.Show : TipRedState.Hide;    //升星
        }
    }
}
