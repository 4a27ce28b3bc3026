/*
 * Computes hero-gathering attribute bonuses and handles the gift request that raises a hero's
 * closeness. The player-wide total is cached in m_heroGatherSumAttr: built lazily on first read,
 * and rebuilt by UpdateCurPlayerHeroGatherSumAttr or by the gift handler after a closeness level
 * change. Combinations come straight from the combination table. A combination counts as active
 * only when the hero list module is unlocked and every listed hero is owned. After a level change,
 * the gifted hero and the other heroes affected by its active combinations are refreshed.
 */
using System;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 英雄聚义管理器
    /// </summary>
    public class HeroGatherManager
    {
        #region MemberVariable
        private static HeroGatherManager m_instance = null;

        /// <summary>
        /// Null until the first read or recompute; callers share this dictionary until a recompute
        /// replaces it.
        /// </summary>
        private Dictionary<AttributeEnum, Attribute> m_heroGatherSumAttr;    //玩家聚义添加的属性总加成
        #endregion

        #region Prop
        public static HeroGatherManager Instance
        {
            get
            {
                if(m_instance == null)
                {
                    m_instance = new HeroGatherManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        #endregion

        #region InitAndRelease
        public static void Release()
        {
            if(m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        { 
        }

        private void Destory()
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// 获得所有英雄聚义属性加成
        /// </summary>
        public Dictionary<AttributeEnum, Attribute> GetCurPlayerHeroGatherSumAttr()
        {
            // The first call computes the totals. Later calls return the cache as it is, even if
            // heroes changed, until UpdateCurPlayerHeroGatherSumAttr runs.
            if(m_heroGatherSumAttr== null)
            {
                UpdateCurPlayerHeroGatherSumAttr();
            }
            return m_heroGatherSumAttr;
        }

        public Dictionary<AttributeEnum, Attribute> GetHeroGatherSumAttr(DictGangEnum gang)
        {
            // Computed fresh on each call and never cached. Only owned heroes of the gang
            // contribute, so a gang with none gives an empty map.
            Dictionary<AttributeEnum, Attribute> map = new Dictionary<AttributeEnum, Attribute>();

            List<int> heros = HeroManager.Instance.GetAllHeroId(gang);
            for(int i = 0;i < heros.Count;i++)
            {
                if(HeroManager.Instance.IsOwnHero(heros[i]) == true)
                {
                    var hero = HeroManager.Instance.GetHero(heros[i]);

                    Dictionary<AttributeEnum, Attribute> attributeMap = hero.GetHeroGatherAttribute();
                    map = Attribute.MergeDict(map, attributeMap);
                }
            }
            return map;
        }

        /// <summary>
        /// 重新计算所有英雄聚义属性加成
        /// </summary>
        public void UpdateCurPlayerHeroGatherSumAttr()
        {
            // Starts from an empty map and merges each hero's refreshed attributes in turn,
            // covering every hero GetHeros returns.
            m_heroGatherSumAttr = new Dictionary<AttributeEnum, Attribute>();
            var heros = HeroManager.Instance.GetHeros();
            for(int i = 0;i < heros.Count;i++)
            {
                var attributeMap = heros[i].RefreshHeroGatherAttribute();
                m_heroGatherSumAttr = Attribute.MergeDict(m_heroGatherSumAttr, attributeMap);
            }
        }

        /// <summary>
        /// 获得所有组合
        /// </summary>
        /// <returns></returns>
        public List<DictHeroGatherCombination.Model> GetAllCombination(bool sort)
        {
            List<DictHeroGatherCombination.Model> combinations = new List<DictHeroGatherCombination.Model>();
            foreach (var kvp in DictDataManager.Instance.dictHeroGatherCombination.Dict.Values)
            {
                combinations.Add(kvp);
            }

            // Without sorting, the order follows the table's enumeration.
            if(sort == true)
                combinations.Sort((DictHeroGatherCombination.Model model1, DictHeroGatherCombination.Model model2) =>
                    {
                        return CombinationWeight(model1) - CombinationWeight(model2);
                    });

            return combinations;
        }

        private int CombinationWeight(DictHeroGatherCombination.Model model)
        {
            // Active combinations get 100000 subtracted, so they sort ahead of inactive ones and
            // by id within each group. For example, active id 5 weighs -99995 and inactive id 3
            // weighs 3.
            int weight = model.id;
            if(IsCombinationActive(model.id) == true)
            {
                weight -= 100000;
            }
            return weight;
        }

        public DictHeroGatherCombination.Model GetCombination(int combinationId)
        {
            return DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
        }

        public bool IsCombinationActive(int combinationId)
        {
            // A locked hero list module makes every combination inactive.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_LIST) == false)
            {
                return false;
            }

            var model = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
            if(model != null)
            {
                // Stops at the first hero not owned. A model with an empty hero list counts as
                // active, and an unknown id is inactive.
                bool isActive = true;
                for(int i = 0;i < model.heros.Count;i++)
                {
                    if(HeroManager.Instance.IsOwnHero(model.heros[i]) == false)
                    {
                        isActive = false;
                        break;
                    }
                }
                return isActive;
            }
            return false;
        }

        public Dictionary<AttributeEnum, Attribute> GetCombinationAttr(int combinationId)
        {
            return AttributeCalculateTools.CalculateHeroGatherCombinationAttribute(combinationId);
        }

        public List<MainAttribute> GetCombinationShowAttr(int combinationId)
        {
            return AttributeCalculateTools.CalculateHeroGatherCombinationShowAttribute(combinationId);
        }

        public int GetLevelNeedExp(int level)
        {
            var model = DictDataManager.Instance.dictHeroGatherLevel.GetModel(level);
            if(model != null)
            {
                return model.needExp;
            }
            // 0 when the level has no row.
            return 0;
        }

        public int GetMaxLevel()
        {
            return DictDataManager.Instance.dictHeroGatherLevel.GetMaxLevel();
        }

        /// <summary>
        /// 赠出英雄聚义礼物
        /// </summary>
        public void GiveHeroGift(int heroId, LogicDelegate callBack, object customData = null)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;
            SendGiveHeroGift(heroId, custom);
        }
        private void SendGiveHeroGift(int heroId, NetCustom custom)
        {
            CSHeroGatherGiveGift request = new CSHeroGatherGiveGift();
            request.heroId = heroId;

            NetManager.Instance.SendHttp(OpDefine.CSHeroGatherGiveGift, request,
                new HttpHandler(OnSendGiveHeroGift), custom, true, true);
        }
        private void OnSendGiveHeroGift(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCHeroGatherGiveGift response =
               (SCHeroGatherGiveGift)receiveData.GetPacketBody(OpDefine.SCHeroGatherGiveGift);
                // The old closeness level is read before UpdateInstPlayerHero stores the new hero
                // data, so the comparison below sees both values.
                int oldClosenessLevel = HeroManager.Instance.GetHero(response.instHero.heroId).ClosenessLevel;
                Hero hero = HeroManager.Instance.UpdateInstPlayerHero(response.instHero);
                int closenessLevel = hero.ClosenessLevel;
                // Attribute work runs only when the closeness level changed; otherwise the cached
                // totals stay as they are.
                if (closenessLevel != oldClosenessLevel)
                {
                    UpdateCurPlayerHeroGatherSumAttr();
                    HeroManager.Instance.RefreshOthers(hero);
                    HashSet<int> exclude = new HashSet<int>();
                    // The gifted hero is excluded because RefreshOthers already ran for it just
                    // above.
                    exclude.Add(hero.Id);
                    RefreshHerosAttrForHeroGatherCombination(hero.Id, exclude);
                }
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate)custom.customDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        /// <summary>
        /// 刷新所有能够触发英雄聚义组合技的英雄属性
        /// </summary>
        public void RefreshHerosAttrForHeroGatherCombination(int heroId, HashSet<int> exclude)
        {
            // A set, so each hero is refreshed once even when several active combinations affect
            // it.
            HashSet<int> list = new HashSet<int>();
            var combinations = HeroGatherManager.Instance.GetAllCombination(false);
            foreach (var combination in combinations)
            {
                // Only active combinations that list heroId are considered.
                if (combination.heros.Contains(heroId) == false)
                {
                    continue;
                }
                if(HeroGatherManager.Instance.IsCombinationActive(combination.id) == false)
                {
                    continue;
                }

                var heros = HeroManager.Instance.GetHeros();
                foreach (var hero in heros)
                {
                    // A hero qualifies when both its career and its gender appear in the
                    // combination's effect lists. Heroes in exclude, which may be null, are
                    // skipped.
                    if (combination.effectCarrers.Contains(hero.Model.careerId) == false
                        || combination.effectGenders.Contains(hero.Model.gender) == false)
                    {
                        continue;
                    }
                    if(list.Contains(hero.Id) == true)
                    {
                        continue;
                    }
                    if (exclude != null && exclude.Contains(hero.Id) == true)
                    {
                        continue;
                    }
                    list.Add(hero.Id);
                }
            }
            // Refreshing happens only after collection is complete, once per collected hero.
            foreach(int id in list)
            {
                var hero = HeroManager.Instance.GetHero(id);
                HeroManager.Instance.RefreshOthers(hero);
            }
        }
        #endregion
    }
}
