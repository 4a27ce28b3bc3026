/*
 * Client-side model of one player, built from server protobuf records and kept current by later
 * sync messages. Each Init method passes its server data to a manager singleton (HeroManager,
 * GoodsManager, FubenManager, ZhenFaManager, RideManager, UITitleManager) or to a small helper
 * object. It stores what comes back and replaces any earlier value. Sync and Update methods then
 * patch that state and raise UserManager update flags. The inherited hero dictionary is shared, so
 * InitPlayerHero must run before the xue, tong xuan, xin jue, help-fight and fight-power members
 * use it. InitTeam, InitChengHao and InitPlayerEconomy must also run before the members that
 * dereference their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using TitleInfo = CysaVel.PB.TitleInfo;

namespace CysaVel
{
    /// <summary>
    /// 服务器传送来的玩家数据
    /// </summary>
    public class Player : User
    {
        #region Private Variables

        /// <summary>
        /// Becomes true on the first InitData call and is not reset anywhere in this class; it is
        /// read through IsInitData.
        /// </summary>
        private bool m_init_data = false;
        /// <summary>
        /// Month card status strings exactly as the server sends them. Both start as "canBuy" and
        /// are only replaced, together, by SyncMouthCall.
        /// </summary>
        private string m_mouthcard1Active = "canBuy";
        private string m_mouthcard2Active = "canBuy";
        protected PlayerPower m_playerPower;
        protected SkillPoint m_skillPoint;
        private PlayerEconomy m_economy;
        private PlayerAccount m_account;
        /// <summary>
        /// Fallback hero id that the captain getters return when a team has no hero in the captain
        /// slot.
        /// </summary>
        protected int m_startHeroId = 0;
        /// <summary>
        /// Current experience. It comes from the InstPlayer record and is later overwritten by Exp
        /// changes in SyncItemChange rather than through the economy array.
        /// </summary>
        protected int m_levelExp;

        //其他和玩家相关的数据
        private Dictionary<int, Goods> m_goodsDic;
        /// <summary>
        /// This and the following collections stay null until their own Init method stores a
        /// manager's result.
        /// </summary>
        private Dictionary<int, FubenChapter> m_fubenChapters;
        private Dictionary<int, ZhenFa> m_zhenFas;
        private Ride m_ride;
        private ShopUserData m_shopData;
        protected TeamInfo m_teamInfo;
        private long m_createTime;
        /// <summary>
        /// 玩家所有的称号 titleId为编号
        /// </summary>
        private Dictionary<int, Chenghao> m_chengHao;
        #endregion
        #region Properties

        

        public string MouthCard1Active
        {
            get { return m_mouthcard1Active; }
        }

        public string MouthCard2Active
        {
            get { return m_mouthcard2Active; }
        }

        public string NickName
        {
            get { return m_name; }
        }

        public int StarHeroId
        {
            get { return m_startHeroId; }
        }

        public int LevelExp
        {
            get { return m_levelExp; }
        }

        /// <summary>
        /// 体力
        /// </summary>
        public int CurPower
        {
            // m_playerPower is only created in InitPlayerPower, so this must not be read before
            // that call.
            get { return m_playerPower.CurPower; }
        }

        /// <summary>
        /// 最大体力
        /// </summary>
        public int CurMaxPower
        {
            // Recomputed from the current level on every read, so a level change applied in
            // SyncItemChange moves the cap without any stored update.
            get { return UserManager.Instance.GetLevelUpMaxPower(this.Level); }
        }

        /// <summary>
        /// 玩家体力信息
        /// </summary>
        public PlayerPower CurPlayerPower
        {
            get { return m_playerPower; }
        }

        /// <summary>
        /// 玩家的所有物品
        /// </summary>
        public Dictionary<int, Goods> GoodsDict
        {
            get { return m_goodsDic; }
        }

        /// <summary>
        /// 副本章节状态
        /// </summary>
        public Dictionary<int, FubenChapter> FubenChapters
        {
            get { return m_fubenChapters; }
        }

        /// <summary>
        /// 阵法
        /// </summary>
        public Dictionary<int, ZhenFa> ZhenFas
        {
            get { return m_zhenFas; }
        }

        /// <summary>
        /// 称号
        /// </summary>
        public Dictionary<int, Chenghao> ChengHao
        {
            get { return m_chengHao; }
        }

        /// <summary>
        /// 当前坐骑
        /// </summary>
        public Ride MyRide
        {
            get { return m_ride; }
        }

        /// <summary>
        /// 当前武将技能
        /// </summary>
        public SkillPoint CurSkillPoint
        {
            get { return this.m_skillPoint; }
        }

        /// <summary>
        /// 商店数据
        /// </summary>
        public ShopUserData ShopData
        {
            get { return this.m_shopData; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public long CreateTime
        {
            get { return this.m_createTime; }
        }
        /// <summary>
        /// 队伍信息
        /// </summary>
        public TeamInfo Team
        {
            get { return m_teamInfo; }
        }

        public int MMOCaptainHeroId
        {
            get
            {
                // Dereferences the team directly, so InitTeam must have run first.
                return m_teamInfo.MMOCaptainHeroId;
            }
        }

        public int MMOFightPower
        {
            get
            {
                // Looks the captain up in the hero roster; a captain id not found there yields 0
                // rather than an error.
                Hero hero = GetHero(MMOCaptainHeroId);
                if (hero != null)
                    return hero.FightPower.MMOValue;
                else
                    return 0;
            }
        }

        public Dictionary<int, int> FubenTeam
        {
            // Returns null rather than an empty map while InitTeam has not run.
            get { if (m_teamInfo != null) return m_teamInfo.FubenTeam; else return null; }
        }

        public int FuebnCaptainHeroId
        {
            get
            {
                // Reads the hero in the TeamInfo.CaptainIndex slot. If the team has no such key,
                // the start hero id is returned instead.
                if (FubenTeam.ContainsKey(TeamInfo.CaptainIndex))
                    return FubenTeam[TeamInfo.CaptainIndex];
                else
                    return m_startHeroId;
            }
        }

        public int FubenFightPower
        {
            get
            {
                int fightPower = 0;
                // Sums each team member's dungeon value, and ids missing from the roster add
                // nothing. For example, team {0:101, 1:102} with only hero 101 owned returns just
                // hero 101's FubenValue.
                foreach (int id in FubenTeam.Values)
                {
                    Hero hero = GetHero(id);
                    if (hero != null)
                    {
                        fightPower += hero.FightPower.FubenValue;
                    }
                }
                return fightPower;
            }
        }

        public Dictionary<int, int> ArenaTeam
        {
            get { return m_teamInfo.ArenaTeam; }
        }

        public int AreanCaptainHeroId
        {
            get
            {
                // Same captain-slot rule as the dungeon team, falling back to the start hero.
                if (ArenaTeam.ContainsKey(TeamInfo.CaptainIndex))
                    return ArenaTeam[TeamInfo.CaptainIndex];
                else
                    return m_startHeroId;
            }
        }
        public int AreanFightPower
        {
            get
            {
                int fightPower = 0;
                // Sums ArenaValue over the arena team, skipping ids that are not in the roster.
                foreach (int id in ArenaTeam.Values)
                {
                    Hero hero = GetHero(id);
                    if (hero != null)
                    {
                        fightPower += hero.FightPower.ArenaValue;
                    }
                }
                return fightPower;
            }
        }

        public int SumFightPower
        {
            get
            {
                int fightPower = 0;
                // Covers every owned hero, not only team members, and uses BaseValue rather than a
                // mode-specific value.
                foreach (Hero hero in m_heroDict.Values)
                {
                    fightPower += hero.FightPower.BaseValue;
                }
                return fightPower;
            }
        }

        /// <summary>
        /// 数据是否被更新
        /// </summary>
        public bool IsInitData
        {
            get { return m_init_data; }
        }
        #endregion
        #region Interface

        public override void InitData(CysaVel.PB.InstPlayer instPlayer)
        {
            // The flag is set before the base class copies the shared fields, so it already reads
            // true while the rest of the record is being applied.
            m_init_data = true;
            base.InitData(instPlayer);
            m_levelExp = instPlayer.currentExp;
            m_startHeroId = instPlayer.startHeroId;

            this.m_UnionId = instPlayer.unionId;
            // The server sends the post as an int, and it is cast directly to
            // DictUnionPositionNameEnum.
            this.m_postId = (DictUnionPositionNameEnum)instPlayer.post;

            // Every call creates a new account object, which keeps only the last login time from
            // this record.
            m_account = new PlayerAccount();
            m_account.InitData(instPlayer);
        }

        public void InitPlayerEconomy(InstPlayerEconomy instPlayerEconomy)
        {
            // Until this runs, GetEconomyValue returns 0. SyncVipInfo, economy item sync and the
            // class 0 case of GetItemValue use m_economy directly, so they need this called first.
            m_economy = new PlayerEconomy();
            m_economy.InitData(instPlayerEconomy);
        }

        public virtual Dictionary<int, Hero> InitPlayerHero(List<InstPlayerHero> instPlayerHero, List<InstHeroEquip> instHeroEquip, List<InstHeroSkill> instHeroSkill, List<InstHeroSkillPos> instSkillPos)
        {
            // Replaces the whole roster, dropping heroes built earlier together with any xue, tong
            // xuan or xin jue data applied to them. Those Init calls therefore have to follow this
            // one.
            m_heroDict = HeroManager.Instance.GenerateHeros(instPlayerHero, instHeroEquip, instHeroSkill, instSkillPos);
            return m_heroDict;
        }

        public virtual void InitPlayerXues(List<InstXueInfo> instXueInfos)
        {
            // Hands the current roster to HeroManager, so it only affects heroes created by
            // InitPlayerHero.
            HeroManager.Instance.InitHerosXues(m_heroDict, instXueInfos);
        }

        public virtual void InitRide(InstRideInfo ride)
        {
            m_ride = RideManager.Instance.GenerateRide(ride);
        }

        public void InitTeam(int mmoCaptainHeroId,
            List<BattleHero> fubenTeam,
            List<BattleHero> arenaTeam)
        {
            // Each call builds a new TeamInfo; the Update methods below only modify the existing
            // one.
            m_teamInfo = new TeamInfo();
            m_teamInfo.InitData(mmoCaptainHeroId, fubenTeam, arenaTeam);
        }

        public virtual void InitPlayerTongXuans(List<InstTongXuanInfo> instTongXuanInfos)
        {
            HeroManager.Instance.InitHerosTongXuans(m_heroDict, instTongXuanInfos);
        }

        public void UpdateMMOCaptainHeroId(int mmoCaptainHeroId)
        {
            // Uses m_teamInfo directly, so InitTeam must have run.
            m_teamInfo.UpdateMMOCaptainHeroId(mmoCaptainHeroId);
        }

        public void UpdateFubenTeam(List<BattleHero> fubenTeam)
        {
            m_teamInfo.UpdateFubenTeam(fubenTeam);
        }

        public void UpdateArenaTeam(List<BattleHero> arenaTeam)
        {
            m_teamInfo.UpdateArenaTeam(arenaTeam);
        }

        public Dictionary<int, Goods> InitPlayerGoods(List<CysaVel.PB.InstPlayerGoods> instPlayerGoods)
        {
            // The returned dictionary is the same instance stored here, so a caller that modifies
            // it changes the player's goods.
            m_goodsDic = GoodsManager.Instance.GeneratePlayerGoods(instPlayerGoods);
            return m_goodsDic;
        }

        public Dictionary<int, FubenChapter> InitFubenChapter(List<InstPlayerFuben> copys,
            List<InstPlayerChapterBox> chapterBoxes)
        {
            m_fubenChapters = FubenManager.Instance.GenerateFubenChapter(copys, chapterBoxes);
            return m_fubenChapters;
        }

        public Dictionary<int, ZhenFa> InitZhenFas(List<CysaVel.PB.ZhenYanItem> zhenYans)
        {
            m_zhenFas = ZhenFaManager.Instance.GenrateZhenFas(zhenYans);
            return m_zhenFas;
        }

        public void InitXinJues(List<CysaVel.PB.XinJueInfo> xinJues)
        {
            HeroManager.Instance.InitHeroXinJues(m_heroDict, xinJues);
        }

        /// <summary>
        /// 初始化玩家称号信息
        /// </summary>
        /// <param name="infoList"></param>
        /// <returns></returns>
        public Dictionary<int, Chenghao> InitChengHao(List<TitleInfo> infoList)
        {
            // Replaces the whole title map. UpdateChengHao and UpdateOneChengHao add into this
            // map, so it must exist before they run.
            this.m_chengHao = UITitleManager.Instance.InitChengHaoData(infoList);

            return this.m_chengHao;
        }

        /// <summary>
        /// 更新玩家称号列表
        /// </summary>
        /// <param name="titleInfo"></param>
        /// <returns></returns>
        public Dictionary<int, Chenghao> UpdateChengHao(List<TitleInfo> titleInfo)
        {
            // Null entries are skipped. A title already held is updated in place even when isHave
            // is false, so titles are not removed here. An unseen titleId is added only when
            // isHave is true and is ignored otherwise.
            foreach (TitleInfo info in titleInfo)
            {
                if (info != null)
                {
                    if (this.m_chengHao.ContainsKey(info.titleId))
                    {
                        this.m_chengHao[info.titleId].UpdateData(info);
                    }
                    else
                    {
                        if (info.isHave == true)
                        {
                            Chenghao hao = UITitleManager.Instance.InitOneChengHaoData(info);
                            this.m_chengHao.Add(info.titleId, hao);
                        }
                    }
                }
            }

            return this.m_chengHao;
        }

        /// <summary>
        /// 更新一个玩家称号列表
        /// </summary>
        /// <param name="titleInfo"></param>
        /// <returns></returns>
        public Dictionary<int, Chenghao> UpdateOneChengHao(TitleInfo titleInfo)
        {
            // Single-entry form of UpdateChengHao, using the same add and update rules.
            if (titleInfo != null)
            {
                if (this.m_chengHao.ContainsKey(titleInfo.titleId))
                {
                    this.m_chengHao[titleInfo.titleId].UpdateData(titleInfo);
                }
                else
                {
                    if (titleInfo.isHave == true)
                    {
                        Chenghao hao = UITitleManager.Instance.InitOneChengHaoData(titleInfo);
                        this.m_chengHao.Add(titleInfo.titleId, hao);
                    }
                }
            }

            return this.m_chengHao;
        }

        public void InitHeroHelpFight(List<InstHeroHelpFightInfo> instHeroHelpFightInfos)
        {
            // Every hero's help-fight state is reset first, so heroes missing from the list end up
            // cleared instead of keeping old data.
            foreach (KeyValuePair<int, CysaVel.Hero> item in Heros)
            {
                item.Value.InitHelpFight();
            }

            // A null list leaves all heroes in their reset state and only logs a warning.
            if (instHeroHelpFightInfos == null)
            {
                LogFact.Inst().LogWarning("无助战信息，请核实");
                return;
            }

            for (int i = 0; i < instHeroHelpFightInfos.Count; i++)
            {
                InstHeroHelpFightInfo instHero = instHeroHelpFightInfos[i];

                // Entries whose hero id is not in the roster are skipped.
                Hero hero = GetHero(instHero.heroId);
                if (hero != null)
                {
                    hero.UpdateHelpFight(instHero);
                }
            }

        }

        /// <summary>
        /// 新增更新武将侠魂助战
        /// </summary>
        /// <param name="xiaHunInfo"></param>
        public void UpdateHelpFightXiaHun(HelpFightXiaHunPuInfo xiaHunInfo)
        {
            // The XiaHunId list is emptied even when the message is null. In that case hero
            // attributes keep their previous xia hun values.
            HelpFight.XiaHunId.Clear();
            if (xiaHunInfo != null && xiaHunInfo.heroIds != null)
            {
                HelpFight.XiaHunId.AddRange(xiaHunInfo.heroIds);

                // Listed heroes get the total star count and every other hero is set to 0. For
                // heroIds [3, 7] with totalStar 12, heroes 3 and 7 get 12 and the rest get 0.
                foreach (KeyValuePair<int, Hero> item in Heros)
                {
                    if (HelpFight.XiaHunId.Contains(item.Key))
                    {
                        item.Value.HelpFight.SetXiaHunAttribute(xiaHunInfo.totalStar);
                    }
                    else
                    {
                        item.Value.HelpFight.SetXiaHunAttribute(0);
                    }
                }
            }
            else
            {
                LogFact.Inst().LogWarning("无任何侠魂谱信息，请查实");
            }
        }

        public PlayerPower InitPlayerPower(InstPlayerPower playerPower)
        {
            // A new PlayerPower is created on each call. Its InitData immediately runs the
            // recovery calculation, which reads the maximum through
            // UserManager.Instance.CurPlayer.
            m_playerPower = new PlayerPower();
            m_playerPower.InitData(playerPower);
            return m_playerPower;
        }

        public SkillPoint InitSkillPoint(InstHeroSkillPoint skillPoint)
        {
            m_skillPoint = new SkillPoint();
            m_skillPoint.InitData(skillPoint);
            return m_skillPoint;
        }


        public ShopUserData InitShopData(CysaVel.PB.InstPlayerShopData instPlayerShopData)
        {
            m_shopData = new ShopUserData();
            m_shopData.InitData(instPlayerShopData);
            return m_shopData;
        }

        /// <summary>
        /// 经济相关
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Int64 GetEconomyValue(EconomyEnum type)
        {
            // Returns 0 instead of failing when InitPlayerEconomy has not run.
            if (m_economy != null)
            {
                return m_economy.GetValue(type);
            }

            return 0;
        }
        /// <summary>
        /// 通过dictSpiritEnum得到具体的值
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="objId"></param>
        /// <returns></returns>
        public Int64 GetItemValue(int classId, int objId)
        {
            Int64 value;
            // classId selects the source. Goods counts come from GoodsManager, class 0 is looked
            // up in the economy by prop id, and any other class yields 0.
            switch (classId)
            {
                case (int)DictClassEnum.Goods:
                    value = GoodsManager.Instance.GetGoodsNum(objId);
                    break;
                case 0://只能是经济的情况，13层无法表示
                    value = m_economy.GetValueByObjId(objId);
                    break;
                default:
                    value = 0;
                    break;
            }
            return value;
        }

        public int GetLeftCanGetJunGongDay()
        {
            // The daily cap comes from MyTitle's model and the result is clamped at zero. A cap of
            // 500 with 320 earned today leaves 180; 600 earned leaves 0.
            int curV = (int)GetEconomyValue(EconomyEnum.JunGongDay);
            int max = MyTitle.Model.dayGetMaxJungong; ;
            int left = max - curV;
            return left <= 0 ? 0 : left;
        }

        /// <summary>
        /// 同步服务器物品增加
        /// </summary>
        /// <param name="itemsChange"></param>
        public void SyncItemChange(List<ItemChange> itemsChange)
        {

            // Changes are applied one at a time in list order, so a later change to the same item
            // overwrites an earlier one.
            foreach (ItemChange change in itemsChange)
            {
                SyncItemChange(change);
            }
        }

        public void SyncItemChange(ItemChange itemChange)
        {
            // Only Goods and Player class changes are handled; other class ids are ignored.
            // finalNum is narrowed to int for goods, experience and level.
            switch (itemChange.classId)
            {
                case (int)DictClassEnum.Goods:
                    GoodsManager.Instance.UpdateGoodsNumCheck(itemChange.objId, (int)itemChange.finalNum, (int)itemChange.incrNum);
                    UserManager.Instance.GoodsUpdateFlag = true;
                    break;
                case (int)DictClassEnum.Player:
                    switch (itemChange.objId)
                    {
                        // Experience is stored directly even though PropIdToEconomyId also maps
                        // Exp, because this case matches before the economy default.
                        case (int)DictPropEnum.Exp:
                            m_levelExp = (int)itemChange.finalNum;
                            UserManager.Instance.LevelExpUpdateFlag = true;
                            break;
                        case (int)DictPropEnum.Level:
                            int oldLevel = m_level;
                            m_level = (int)itemChange.finalNum;
                            // Side effects run only on a real change. Resending the same level
                            // sets m_level but fires no flag, team update, level-up event, SDK
                            // report or questionnaire page.
                            if (oldLevel != m_level)
                            {
                                UserManager.Instance.LevelExpUpdateFlag = true;
                                #region  处理等级改变会导致vip改变
                                TeamManager.Instance.OnLevelOrVipChange();
                                #endregion
                                Game_Player_UpLevel ms = new Game_Player_UpLevel();
                                ms.oldLevel = oldLevel;
                                ms.newLevel = m_level;
                                ms.playerId = m_uid;
                                SceneEventManager.SendEvent(ms);
                                PlatformSDK.Instance.SubmitData_LevelUp();
                                BoxManager.intance.OpenHgQuestionnairePage(m_uid);
                            }
                            break;
                        default:
                            // All other player props go through the economy's checked update,
                            // which logs a mismatch but stores finalNum whether or not the check
                            // matches.
                            m_economy.UpdateValueCheck(itemChange.objId, itemChange.finalNum, itemChange.incrNum);
                            UserManager.Instance.EconmyUpdateFlag = true;
                            break;
                    }
                    break;
            }
        }

        public void SyncPlayerPower(InstPlayerPower playerPower)
        {
            // Replaces all power fields from the message and recomputes recovery through
            // PlayerPower.UpdateData.
            m_playerPower.UpdateData(playerPower);
        }

        public void SyncRideCustume(int rideCustumeId, List<InstRideCustumeInfo> instRideCustumeInfo)
        {
            // Requires InitRide to have stored a ride.
            MyRide.UpdateCustumes(rideCustumeId, instRideCustumeInfo);
        }

        public void SyncHeroFightPower(List<HeroFightPowerValue> heroFightPowerValues)
        {
            // Entries for heroes not in the roster are skipped, so only heroes already built by
            // InitPlayerHero receive fight power.
            if (Heros == null) return;
            for (int i = 0; i < heroFightPowerValues.Count; i++)
            {
                int heroId = heroFightPowerValues[i].heroId;
                if (Heros.ContainsKey(heroId))
                {
                    Heros[heroId].UpdateFightPower(heroFightPowerValues[i]);
                }
            }
        }

        public void SyncVipInfo(SCVipChangeMessage msg)
        {
            // Sets the VIP level, month card statuses and recharge ruby together; the economy must
            // already be initialized.
            m_vipLevel = msg.curVipLevel;

            this.SyncMouthCall(msg.month1Status, msg.month2Status);
            this.m_economy.SyncRechargeRuby(msg.preRechargeRuby, msg.curRechargeRuby);
        }

        public void SyncMouthCall(string c1, string c2)
        {
            m_mouthcard1Active = c1;
            m_mouthcard2Active = c2;
        }

        public void UpdateAllHeroAttribute()
        {
            // Requires the roster from InitPlayerHero, and recomputes the summed attributes of
            // every hero in it.
            foreach (Hero hero in m_heroDict.Values)
            {
                hero.UpdateSumAttribute(true);
            }
        }
        public void OnRenameSuccess(string newName)
        {
            this.m_name = newName;
        }

        public void UpdateUnionData(int unionId, int postId, string unionName)
        {
            this.m_UnionId = unionId;
            this.m_postId = (DictUnionPositionNameEnum)postId;
            this.m_unionName = unionName;

        }
        #endregion

    }
   
}
