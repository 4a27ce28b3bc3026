/*
 * Manages hero equipment on the client. It builds Equip objects from server records or from the
 * default table, finds them through the hero's Equips dictionary from HeroManager, makes detached
 * preview copies at another star, level or quality, and checks whether a level-up, star-up or
 * quality-up is possible and affordable. Each public action stores the callback and custom data in
 * a NetCustom and sends an HTTP request keyed by hero id and part id. Its response handler updates
 * the matching Equip in place, recomputes that equip's and the hero's attributes, then calls the
 * callback with code 0. Failures go through HandleNetError.
 */
using CysaVel.PB;
using System.Collections.Generic;
namespace CysaVel
{
    public class EquipManager
    {

        /// <summary>
        /// Callback shared by all five actions. On success errorCode is 0 and partUnit is the
        /// updated Equip, which can be null. On failure partUnit is null and errorCode is the
        /// server's code or -1. extraObj is always passed null here, and transObj carries the
        /// customData given to the action.
        /// </summary>
        public delegate void EquipDelegate(int errorCode, Equip partUnit, object extraObj, object transObj);
        /// <summary>
        /// Created on the first read of Instance and cleared by Release.
        /// </summary>
        private static EquipManager m_instance;
        public EquipManager()
        {

        }
        public static EquipManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new EquipManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Destory runs before the reference is cleared, so the next read of Instance builds and
        /// initialises a fresh manager.
        /// </summary>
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
        }
        private void Destory()
        {
        }
        /// <summary>
        /// 产生英雄的装备
        /// </summary>
        public Dictionary<int, Equip> GenerateHeroEquips(List<InstHeroEquip> instHeroEquips)
        {
            // The new dictionary is keyed by part id and nothing here stores it, so the caller
            // owns it. When two records share a partId, the later one replaces the earlier. For
            // example, records for part 2 carrying equip 101 and then 105 leave only 105.
            Dictionary<int, Equip> equipDict = new Dictionary<int, Equip>();
            foreach (InstHeroEquip value in instHeroEquips)
            {
                Equip partUnit = new Equip();
                partUnit.InitData(value);
                if (equipDict.ContainsKey(value.partId))
                {
                    equipDict[value.partId] = partUnit;
                }
                else
                {
                    equipDict.Add(value.partId, partUnit);
                }
            }
            return equipDict;
        }
        /// <summary>
        /// 获得英雄的默认装备
        /// </summary>
        public Dictionary<int, Equip> GenerateHeroDefaultEquips(int heroId)
        {
            // Each default row for the hero becomes a level 1 Equip with zero exp, quality and
            // star; the InitData order is id, hero, level, exp, quality, star. The key comes from
            // the built Equip's GetPartId, so Add throws if two rows resolve to the same part.
            Dictionary<int, Equip> equipDict = new Dictionary<int, Equip>();
            List<DictPartUnitDefault.Model> defaultEquips = DictDataManager.Instance.dictPartUnitDefault.GetListByHeroId(heroId);
            foreach (DictPartUnitDefault.Model defaultEquip in defaultEquips)
            {
                Equip partUnit = new Equip();
                partUnit.InitData(defaultEquip.defaultPartUnitId, defaultEquip.heroId, 1, 0, 0, 0);
                equipDict.Add(partUnit.GetPartId(), partUnit);
            }
            return equipDict;
        }
        /// <summary>
        /// 刷新英雄的装备(命令后返回数据)
        /// </summary>
        public Dictionary<int, Equip> UpdateHeroEquips(List<InstHeroEquip> instHeroEquips)
        {
            // Unlike GenerateHeroEquips, nothing new is created here: existing equips are updated
            // and returned keyed by Equip.Id rather than part id. A record whose hero or part slot
            // has no Equip is skipped, and Add throws if two updated equips share an Id.
            Dictionary<int, Equip> equipDict = new Dictionary<int, Equip>();
            foreach (InstHeroEquip equipData in instHeroEquips)
            {
                Equip partUnit = UpdateHeroEquip(equipData);
                if (partUnit != null)
                {
                    equipDict.Add(partUnit.Id, partUnit);
                }
            }
            return equipDict;
        }
        /// <summary>
        /// 刷新单个英雄装备
        /// </summary>
        public Equip UpdateHeroEquip(InstHeroEquip instHeroEquip)
        {
            // The Equip is found by hero and part and overwritten in place, so every holder of
            // that object sees the new data. Null is returned, with nothing created, when the hero
            // is unknown or the slot is empty.
            int heroId = instHeroEquip.heroId;
            int partId = instHeroEquip.partId;
            Equip partUnit = GetEquipForPartId(heroId, partId);
            if (partUnit != null)
            {
                partUnit.UpdateData(instHeroEquip);
            }
            return partUnit;
        }
        /// <summary>
        /// 获得英雄的装备字典(Equip)
        /// </summary>
        public Dictionary<int, Equip> GetEquipsForHero(int heroId)
        {
            // An unknown hero yields a new empty dictionary rather than null, so the lookups and
            // loops below can iterate without a null check.
            Dictionary<int, Equip> equips = null;
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                equips = hero.Equips;
            }
            else
            {
                equips = new Dictionary<int, Equip>();
            }
            return equips;
        }
        /// <summary>
        /// 获得英雄某个装备(InstId)
        /// </summary>
        public Equip GetEquipForId(int heroId, int equipId)
        {
            Dictionary<int, Equip> equips = GetEquipsForHero(heroId);
            // This is a linear scan because the dictionary is keyed by part id, not by Equip.Id.
            // It returns the first match, or null when nothing matches or the hero is unknown.
            foreach (Equip equip in equips.Values)
            {
                if (equip.Id == equipId)
                {
                    return equip;
                }
            }
            return null;
        }
        /// <summary>
        /// 获得英雄的某个装备部位
        /// </summary>
        public Equip GetEquipForPartId(int heroId, int partId)
        {
            Dictionary<int, Equip> equips = GetEquipsForHero(heroId);
            // Direct lookup by part id. It returns null for an unknown hero or an empty slot.
            if (equips.ContainsKey(partId))
            {
                return equips[partId];
            }
            return null;
        }
        /// <summary>
        /// 产生下阶段装备
        /// </summary>
        public Equip GenerateEquipNextStar(Equip equip)
        {
            // Builds a detached preview at star + 1 without touching the hero's data. It returns
            // null for a null equip or one already at max star.
            if (equip == null || equip.IsMaxStar())
            {
                return null;
            }
            int nextEquipId = 0;
            // A nextPartUnitId of -1 keeps the same equip id and changes only the star. Example:
            // equip 101 at star 2 with -1 previews as equip 101 at star 3, with level, exp and
            // quality copied.
            if (equip.Model.nextPartUnitId != -1)
            {
                nextEquipId = equip.Model.nextPartUnitId;
            }
            else
            {
                nextEquipId = equip.Id;
            }
            Equip partUnit = new Equip();
            partUnit.InitData(nextEquipId, equip.HeroId, equip.Level, equip.LevelExp, equip.QualityId, equip.StarId + 1);
            return partUnit;
        }
        /// <summary>
        /// 产生上阶段装备
        /// </summary>
        public Equip GenerateEquipPreStar(Equip equip)
        {
            // Mirror of GenerateEquipNextStar. Star 0 has no lower stage, so it returns null, and
            // prePartUnitId -1 keeps the current id.
            if (equip == null || equip.StarId <= 0)
            {
                return null;
            }
            int preEquipId = 0;
            if (equip.Model.prePartUnitId != -1)
            {
                preEquipId = equip.Model.prePartUnitId;
            }
            else
            {
                preEquipId = equip.Id;
            }
            Equip partUnit = new Equip();
            partUnit.InitData(preEquipId, equip.HeroId, equip.Level, equip.LevelExp, equip.QualityId, equip.StarId - 1);
            return partUnit;
        }
        /// <summary>
        /// 预览特定等级下的数据
        /// </summary>
        public Equip GenerateEquipForLevel(Equip equip, int level)
        {
            // The preview resets level exp to 0. It rejects only levels above GetMaxLevel, so a
            // level at or below the current one still produces an Equip.
            if (equip == null || level > equip.GetMaxLevel())
            {
                return null;
            }
            Equip partUnit = new Equip();
            partUnit.InitData(equip.Id, equip.HeroId, level, 0, equip.QualityId, equip.StarId);
            return partUnit;
        }
        /// <summary>
        /// 预览特定品质下的数据
        /// </summary>
        public Equip GenerateEquipForQualityId(Equip equip, int qualityId)
        {
            // Same pattern as the level preview: exp resets to 0, and only a quality above
            // GetMaxQualityId is rejected.
            if (equip == null || qualityId > equip.GetMaxQualityId())
            {
                return null;
            }
            Equip partUnit = new Equip();
            partUnit.InitData(equip.Id, equip.HeroId, equip.Level, 0, qualityId, equip.StarId);
            return partUnit;
        }
        /// <summary>
        /// 刷新所有英雄的装备属性
        /// </summary>
        public void UpdateAllEquipsAttr()
        {
            // Recomputes every equip of every hero. Hero totals are not recomputed here, unlike in
            // RefreshOthers.
            var heros = HeroManager.Instance.GetHeros();
            for (int i = 0; i < heros.Count; i++)
            {
                Dictionary<int, Equip> equips = GetEquipsForHero(heros[i].Id);
                //刷新装备属性
                foreach (var item in equips.Values)
                {
                    item.UpdateAttribute();
                }
            }
        }
        /// <summary>
        /// 判断是否能强化
        /// </summary>
        public bool IsEquipsCanEnhanceForHero(int heroId)
        {
            Dictionary<int, Equip> partUnits = GetEquipsForHero(heroId);
            return IsEquipsCanEnhance(partUnits);
        }
        /// <summary>
        /// 判断是否能强化
        /// </summary>
        public bool IsEquipsCanEnhance(Dictionary<int, Equip> partUnits)
        {
            // Returns true on the first equip that can enhance. An empty dictionary or an unknown
            // hero gives false.
            foreach (var item in partUnits.Values)
            {
                if (item.IsCanEnhance())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 是否可以装备升星
        /// </summary>
        public bool IsEquipCanStarUp(int heroId, int equipId)
        {
            bool isCan = false;
            // Returns false if the star-up module is locked, the equip is missing or it is at max
            // star. Only cost rows whose class is Goods are checked against inventory; other
            // classes never block. An empty cost list returns true. Example: a Goods row needing 3
            // of an item with 2 owned returns false.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP_STAR_UP))
            {
                Equip equip = GetEquipForId(heroId, equipId);
                if (equip == null)
                {
                    return false;
                }
                if (equip.IsMaxStar())
                {
                    return false;
                }
                bool isEnough = true;
                List<DictPartUnitStarUp.Model> starUpCost = equip.GetStarUpCost(equip.StarId + 1);
                for (int j = 0; j < starUpCost.Count; j++)
                {
                    DictPartUnitStarUp.Model partUnitStarUpData = starUpCost[j];
                    if (partUnitStarUpData.classId == (int)DictClassEnum.Goods)
                        isEnough = GoodsManager.Instance.GetGoodsNum(partUnitStarUpData.obj) >= partUnitStarUpData.num ? isEnough : false;
                    // Returns at the first short row, so later rows are not checked.
                    if (isEnough == false)
                    {
                        return false;
                    }
                }
                return true;
            }
            return isCan;
        }
        /// <summary>
        /// 是否装备可以升级
        /// </summary>
        public bool isEquipCanLevelUp(int heroId, int equipId)
        {
            bool isCan = false;
            // Checks run in order: module unlocked, equip found, below max level, not special,
            // then for a normal equip, in level-up state with enough gold. An equip that is
            // neither special nor normal leaves isCan false.
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP))
            {
                // A heroId of -1 means the current player's StarHeroId, and its part 1 equip
                // replaces the equipId passed in.
                if (heroId == -1)
                {
                    heroId = UserManager.Instance.CurPlayer.StarHeroId;
                    Equip starHeroEquip = GetEquipForPartId(heroId, 1);
                    if (starHeroEquip == null)
                    {
                        return false;
                    }
                    equipId = starHeroEquip.Id;
                }
                Equip partUnit = GetEquipForId(heroId, equipId);
                if (partUnit == null)
                {
                    return false;
                }
                if (partUnit.Level >= partUnit.GetMaxLevel())
                {
                    return false;
                }
                if (partUnit.IsSpecialEquip())
                {
                    return false;
                }
                if (partUnit.IsNormalEquip())
                {
                    if (partUnit.IsInLevelUpState() == false)
                    {
                        return false;
                    }
                    Hero heroAttr = HeroManager.Instance.GetHero(heroId);
                    // The gold for the next level depends on part id, the hero's aptitude and
                    // Level + 1. Example: at level 4 the cost for level 5 is compared with current
                    // gold.
                    int nextLevelGold = Equip.GetLevelUpNormalCostGold(partUnit.GetPartId(), heroAttr.Model.aptitude, partUnit.Level + 1);
                    isCan = UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Gold) >= nextLevelGold;
                }
            }
            return isCan;
        }
        /// <summary>
        /// 是否装备可以晋升
        /// </summary>
        public bool IsCanBreakEquip(int heroId, int equipId)
        {
            // isCan starts true, so the result is true only when every check below passes and the
            // module is unlocked. An empty item list does not block.
            bool isCan = true;
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.HERO_EQUIP))
            {
                // A heroId of -1 selects the star hero's part 3 equip, unlike the part 1 used for
                // level-up.
                if (heroId == -1)
                {
                    heroId = UserManager.Instance.CurPlayer.StarHeroId;
                    Equip starHeroEquip = GetEquipForPartId(heroId, 3);
                    if (starHeroEquip == null)
                    {
                        return false;
                    }
                    equipId = starHeroEquip.Id;
                }
                Equip partUnit = GetEquipForId(heroId, equipId);
                if (partUnit == null)
                {
                    return false;
                }
                if (partUnit.IsCanQualityUp() == false)
                {
                    return false;
                }
                if (UserManager.Instance.CurPlayerLevel < partUnit.GetQualityUpPlayerLimitLevel())
                {
                    return false;
                }
                // The items needed are for QualityId + 1. Player-class items are compared with the
                // player's gold regardless of ObjId, and all other items with the goods count for
                // their ObjId.
                List<Item> items = partUnit.GetQulityUpNeedItem(partUnit.QualityId + 1);
                foreach (Item item in items)
                {
                    if (item.ClassId == (int)DictClassEnum.Player)
                    {
                        if (item.Num > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (item.Num > GoodsManager.Instance.GetGoodsNum(item.ObjId))
                        {
                            return false;
                        }
                    }
                }

            }
            else
            {
                return false;
            }
            return isCan;
        }

        public void LevelUp(Equip equip, List<Item> items, EquipDelegate callBack, object customData = null)
        {
            // Callback and custom data travel with the request in NetCustom. OnSendHttpLevelUp
            // reads them back from userCustomData.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpLevelUp(equip, items, netCustom);
        }
        /// <summary>
        /// Same flow as LevelUp, but it sends the batch level-up request with no items.
        /// </summary>
        public void OneKeyLevelUp(Equip equip, EquipDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpOneKeyLevelUp(equip, netCustom);
        }
        /// <summary>
        /// Quality-up is sent as the CSEquipBreak request, the same step that IsCanBreakEquip
        /// checks.
        /// </summary>
        public void QualityUp(Equip equip, EquipDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpQualityUp(equip, netCustom);
        }
        public void StarUp(Equip equip, EquipDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpStarUp(equip, netCustom);
        }
        public void StarDown(Equip equip, EquipDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpStarDown(equip, netCustom);
        }

        /// <summary>
        /// The server identifies the equip by hero id and part id, not by Equip.Id. A null items
        /// list adds no used items.
        /// </summary>
        private void SendHttpLevelUp(Equip equip, List<Item> items, NetCustom customData)
        {
            CSEquipLevelUp packetSend = new CSEquipLevelUp();
            packetSend.heroId = equip.HeroId;
            packetSend.partId = equip.GetPartId();
            if (items != null)
            {
                foreach (var item in items)
                {
                    packetSend.usedItems.Add(item.ToSelectedItem());
                }
            }
            NetManager.Instance.SendHttp(OpDefine.CSEquipLevelUp, packetSend,
                OnSendHttpLevelUp, customData);
        }
        private void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // UpdateHeroEquip must run first so RefreshOthers recomputes from the new data and
                // the callback gets the updated object. If no matching Equip exists, equip is null
                // and the callback still receives code 0.
                var packetReceive = (SCEquipLevelUp)receiveData.GetPacketBody(OpDefine.SCEquipLevelUp);
                Equip equip = UpdateHeroEquip(packetReceive.heroEquip);
                RefreshOthers(equip);
                if (netCustom.customDelegate != null)
                {
                    ((EquipDelegate)netCustom.customDelegate)(0, equip, null, netCustom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpOneKeyLevelUp(Equip equip, NetCustom customData)
        {
            CSEquipBatchLevelUp packetSend = new CSEquipBatchLevelUp();
            packetSend.heroId = equip.HeroId;
            packetSend.partId = equip.GetPartId();
            NetManager.Instance.SendHttp(OpDefine.CSEquipBatchLevelUp, packetSend,
                OnSendHttpOneKeyLevelUp, customData);
        }
        private void OnSendHttpOneKeyLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Same success path as single level-up, but it reads the batch response body.
                var packetReceive = (SCEquipBatchLevelUp)receiveData.GetPacketBody(OpDefine.SCEquipBatchLevelUp);
                Equip equip = UpdateHeroEquip(packetReceive.heroEquip);
                RefreshOthers(equip);
                if (netCustom.customDelegate != null)
                {
                    ((EquipDelegate)netCustom.customDelegate)(0, equip, null, netCustom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, netCustom);

            }
        }

        private void SendHttpQualityUp(Equip equip, NetCustom customData)
        {
            CSEquipBreak packetSend = new CSEquipBreak();
            packetSend.heroId = equip.HeroId;
            packetSend.partId = equip.GetPartId();
            NetManager.Instance.SendHttp(OpDefine.CSEquipBreak, packetSend,
                OnSendHttpQualityUp, customData);
        }
        private void OnSendHttpQualityUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // Same success path, reading the break response for the quality change.
                var packetReceive = (SCEquipBreak)receiveData.GetPacketBody(OpDefine.SCEquipBreak);
                Equip equip = UpdateHeroEquip(packetReceive.heroEquip);
                RefreshOthers(equip);
                if (netCustom.customDelegate != null)
                {
                    ((EquipDelegate)netCustom.customDelegate)(0, equip, null, netCustom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpStarUp(Equip equip, NetCustom customData)
        {
            CSEquipStarUp packetSend = new CSEquipStarUp();
            packetSend.heroId = equip.HeroId;
            packetSend.partId = equip.GetPartId();
            NetManager.Instance.SendHttp(OpDefine.CSEquipStarUp, packetSend,
                OnSendHttpStarUp, customData);
        }
        private void OnSendHttpStarUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var packetReceive = (SCEquipStarUp)receiveData.GetPacketBody(OpDefine.SCEquipStarUp);
                // The old id is read before UpdateHeroEquip because the update overwrites this
                // same Equip object. A star step can move it to another equip id, and the event
                // below needs both ids.
                int oldEquipId = GetEquipForPartId(packetReceive.heroEquip.heroId,packetReceive.heroEquip.partId).Id;
                Equip newEquip = UpdateHeroEquip(packetReceive.heroEquip);
                Hero hero = HeroManager.Instance.GetHero(newEquip.HeroId);
                //同步技能
                if (packetReceive.skillChange)
                {
                    hero.UpdateHeroSkill(packetReceive.instHeroSkills);
                }
                if (packetReceive.skillPosChange)
                {
                    hero.UpdateHeroSkillPos(packetReceive.instHeroSkillPos);
                }
                RefreshOthers(newEquip);
                // The event is sent after attributes are refreshed and before the callback,
                // carrying the old id, new id and hero.
                SendEventEquipStarChange(oldEquipId, newEquip.Id,newEquip.HeroId );
                if (netCustom.customDelegate != null)
                {
                    ((EquipDelegate)netCustom.customDelegate)(0, newEquip, null, netCustom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, netCustom);
            }
        }

        private void SendHttpStarDown(Equip equip, NetCustom customData)
        {
            CSEquipStarDown packetSend = new CSEquipStarDown();
            packetSend.heroId = equip.HeroId;
            packetSend.partId = equip.GetPartId();
            NetManager.Instance.SendHttp(OpDefine.CSEquipStarDown, packetSend,
                OnSendHttpStarDown, customData);
        }
        private void OnSendHttpStarDown(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                var packetReceive = (SCEquipStarDown)receiveData.GetPacketBody(OpDefine.SCEquipStarDown);
                // Same ordering as star-up: the old id is captured before the in-place update.
                int oldEquipId = GetEquipForPartId(packetReceive.heroEquip.heroId, packetReceive.heroEquip.partId).Id;
                Equip newEquip = UpdateHeroEquip(packetReceive.heroEquip);
                Hero hero = HeroManager.Instance.GetHero(newEquip.HeroId);
                //同步技能
                if (packetReceive.skillChange)
                {
                    hero.UpdateHeroSkill(packetReceive.instHeroSkills);
                }
                if (packetReceive.skillPosChange)
                {
                    hero.UpdateHeroSkillPos(packetReceive.instHeroSkillPos);
                }
                RefreshOthers(newEquip);
                SendEventEquipStarChange(oldEquipId, newEquip.Id, newEquip.HeroId);
                if (netCustom.customDelegate != null)
                {
                    ((EquipDelegate)netCustom.customDelegate)(0, newEquip, null, netCustom.customObj);
                }
            }
            else
            {
                HandleNetError(receiveData, netCustom);
            }
        }
        private void HandleNetError(ReceivedPacket receiveData, NetCustom netCustom)
        {
            // With no callback there is nobody to report to, so the error body is not read.
            if (netCustom.customDelegate == null)
            {
                return;
            }
            // Without an ErrorMessage body the callback gets -1 as a generic failure code.
            var packetReceive = (ErrorMessage)receiveData.GetPacketBody(OpDefine.ErrorMessage);
            if (packetReceive != null)
            {
                ((EquipDelegate)netCustom.customDelegate)(packetReceive.code, null, null, netCustom.customObj);
            }
            else
            {
                ((EquipDelegate)netCustom.customDelegate)(-1, null, null, netCustom.customObj);
            }
        }

        private void RefreshOthers(Equip equip)
        {
            // A null equip, as from an unmatched update, is skipped. The equip's own attributes
            // are recomputed before the hero's sum so the sum uses fresh values.
            if (equip == null)
                return;
            equip.UpdateAttribute();
            Hero hero = HeroManager.Instance.GetHero(equip.HeroId);
            if (hero == null)
                return;
            hero.UpdateSumAttribute(true);
        }
        private void SendEventEquipStarChange(int oldEquipId, int curEquipId,int heroid)
        {
            // Tells scene listeners which equip id the hero's slot changed from and to after a
            // star change.
            SceneEvent_GrowTogic_EquipChange evt = new SceneEvent_GrowTogic_EquipChange();
            evt.oldEquipId = oldEquipId;
            evt.newEquipId = curEquipId;
            evt.heroid = heroid;
            SceneEventManager.SendEvent(evt);
        }
    }
}
