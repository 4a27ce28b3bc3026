/*
 * Keeps the red-dot hint state for the client's UI features and tells subscribed views when a dot
 * may have changed. Each feature has a multicast Void_Void callback that views add to and remove
 * from through Register/UnRegister pairs; a DoUpdate method fires it, and Get methods answer
 * whether a dot should show. Hero, skill, xinjue, zhenfa, title and ride dots are recomputed on
 * the game objects themselves and read back from them, while mail, recruit, pay, activity, chat,
 * friends and similar dots are cached in TipRedState fields here. Those fields are filled from
 * SCRedHintUpdate, either handed to ReceviedTipRedUpdateMsg directly or fetched through
 * SendHttpTipRedUpdate; a REMAIN value leaves a field untouched and a locked module forces Hide.
 * Item changes and a timer tick drive recomputation and re-requests, and ReadRedType reports a
 * viewed dot to the server and applies the state the server sends back.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// Singleton holding all red-dot state; it is created lazily by Instance and thrown away by
    /// Release, so every cached state and subscriber list lives only as long as one instance.
    /// </summary>
    public class TipRedManager
    {
        //主界面红点状态更新的频率
        private readonly int m_checkTime = 10000;
        //请求状态更新过时的时间
        private readonly int m_checkMaxTime = 60000;

        /// <summary>
        /// Backing field for Instance; null before the first access and again after Release.
        /// </summary>
        private static TipRedManager m_instance = null;
        /// <summary>
        /// Builds the manager on first access and runs Init once on that new object. After Release,
        /// the next access builds a fresh instance whose cached states are back to Unkown and whose
        /// callback lists are empty, so views must register again.
        /// </summary>
        public static TipRedManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TipRedManager();
                    // Init runs after the field is assigned, so anything reached from Init that
                    // reads Instance gets this same object rather than building a second one.
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Tears down the current instance, if there is one, and clears the reference; calling it
        /// when nothing was created just leaves the field null.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                // Destory calls RemoveTimer before the reference is dropped.
                m_instance.Destory();
            }
            m_instance = null;
        }

        //Hero
        private Void_Void m_heroCallBack;
        //HeroSkill
        private Void_Void m_heroSkillCallBack;
        //XinJue
        private Void_Void m_xinJueCallBack;
        //ZhenFa
        private Void_Void m_zhenFaCallBack;
        //Title
        private Void_Void m_titleCallBack;
        //Ride
        private Void_Void m_rideCallBack;
        //Mail
        private TipRedState m_tipRed_mail = TipRedState.Unkown;
        /// <summary>
        /// Fired by DoUpdateMailTipRedState, which runs after SetMailTipRedState or a server hint
        /// has stored m_tipRed_mail.
        /// </summary>
        private Void_Void m_mailCallBack;
        //PlayMethod
        private TipRedState m_tipRed_playMethod = TipRedState.Unkown;
        private Void_Void m_playMethodCallBack;
        //Fuben
        private Void_Void m_fubenCallBack;
        //TeamFuben
        private TipRedState m_tipRed_fubenTeam = TipRedState.Unkown;
        /// <summary>
        /// Team fuben listeners are notified after SetTeamFubenTipRedState or a server hint changes
        /// m_tipRed_fubenTeam.
        /// </summary>
        private Void_Void m_teamFubenCallBack;
        //ZhaoMu 招募
        private TipRedState m_tipRed_zhaoMu = TipRedState.Unkown;
        private Void_Void m_zhaoMuCallBack;
        //ResDownload
        private TipRedState m_tipRed_ResDownload = TipRedState.Unkown;
        /// <summary>
        /// The resource-download dot is written only by SetResDownloadTipRedState; the server hint
        /// message has no field for it.
        /// </summary>
        private Void_Void m_resDownloadCallBack;
        //重连恢复游戏后 客户端发送红点请求的时间
        private long m_preCheckTime = 0;
        //Vip
        private Void_Void m_vipCallBack;
        //DayJunGong 每日军功
        private TipRedState m_tipRed_dayJunGong = TipRedState.Unkown;
        //Pay 充值
        private TipRedState m_tipRed_pay = TipRedState.Unkown;
        private Void_Void m_payCallBack;
        //LoginReward 登录有礼
        private TipRedState m_tipRed_loginReward = TipRedState.Unkown;
        private Void_Void m_loginRewardCallBack;
        //Activity
        private TipRedState m_tipRed_activity = TipRedState.Unkown;
        private Void_Void m_activityCallBack;
        //SevenDayActivity 七日活动
        private TipRedState m_tipRed_sevenDayActivity = TipRedState.Unkown;
        private Void_Void m_sevenDayActivityCallBack;
        //XianshiHeroActivity 限时神将活动
        private TipRedState m_tipRed_xianshiHero = TipRedState.Unkown;
        private Void_Void m_xianshiHeroCallBack; 
        //Task 我的任务
        private TipRedState m_tipRed_task = TipRedState.Unkown;
        private Void_Void m_taskCallBack;
        //MonthSign 月签到
        private TipRedState m_tipRed_monthSign = TipRedState.Unkown;
        private Void_Void m_monthSignCallBack;
        //Chat 聊天
        private TipRedState m_tipRed_chat = TipRedState.Unkown;
        /// <summary>
        /// Derived value: GetChatState rewrites it from the private, team and union flags each time
        /// it is read, so assigning it elsewhere would be overwritten on the next read.
        /// </summary>
        private TipRedState m_tipRed_privateChat = TipRedState.Unkown;
        private TipRedState m_tipRed_teamChat = TipRedState.Unkown;
        private TipRedState m_tipRed_unionChat = TipRedState.Unkown;
        /// <summary>
        /// Stored and returned on its own through GetPrivateExtraChatState; GetChatState does not
        /// read it when building the combined chat dot.
        /// </summary>
        private TipRedState m_tipRed_privateExtraChat = TipRedState.Unkown;
        private Void_Void m_chatCallBack;
        //Friends 好友
        private TipRedState m_tipRed_friendsApply = TipRedState.Unkown;
        /// <summary>
        /// The friend-apply and friend-power dots share one callback, m_friendsCallBack, so friends
        /// listeners cannot tell which of the two changed.
        /// </summary>
        private TipRedState m_tipRed_friendsPower = TipRedState.Unkown;
        private Void_Void m_friendsCallBack;
        //LuckDraw 幸运抽奖
        private TipRedState m_tipRed_luckDraw = TipRedState.Unkown;
        private Void_Void m_luckDrawCallBack;
        //Country 国墙
        private TipRedState m_tipRed_country = TipRedState.Unkown;
        private Void_Void m_countryCallBack;
        //Team 组队
        private Void_Void m_teamCallBack;
        //工会
        private TipRedState m_tipRed_union = TipRedState.Unkown;
        /// <summary>
        /// Union application dot; it shares m_unionCallBack with m_tipRed_union.
        /// </summary>
        private TipRedState m_tipRed_unioncheck = TipRedState.Unkown;
        private Void_Void m_unionCallBack;
        //称号
        private TipRedState m_tipRed_ChengHao = TipRedState.Unkown;
        private Void_Void m_chengHaoCallBack;
        /// <summary>
        /// Called exactly once per instance, by the Instance getter right after construction.
        /// </summary>
        private void Init()
        {
            CreateTimer();
        }

        /// <summary>
        /// Called only by Release, just before the instance reference is cleared.
        /// </summary>
        private void Destory()
        {
            RemoveTimer();
        }

        #region ItemChange 物品改变
        /// <summary>
        /// Reacts to a server item-change message by running ForceDoUpdateTipRed, but only when the
        /// message carries at least one change, the current stage is eStageMMoBattle and the main
        /// player is not in battle; every other case returns without touching any dot.
        /// </summary>
        public void ItemChangeToUpdate(CysaVel.PB.SCItemChangeMessage msg)
        {
            // A null message or an empty change list returns before the stage is even checked.
            if (msg == null || msg.itemChange.Count == 0)
                return;

            if (StageMgr.Inst().GetCurStageType() != EStageType.eStageMMoBattle)
            {
                return;
            }

            // While the main player is fighting, recomputation is skipped; those dots stay as they
            // were until a later item change or a direct ForceDoUpdateTipRed call.
            if (SceneManager.Instance.IsMainPlayerInBattling)
            {
                return;
            }

            ForceDoUpdateTipRed();
        }

        /// <summary>
        /// 强制更新
        /// </summary>
        public void ForceDoUpdateTipRed()
        {
            // Recomputes only the dots derived from local objects: hero, zhenfa, ride, hero skill,
            // title, vip and xinjue. Each call fires its own feature callbacks, so a view
            // subscribed to several of these features is called once per feature. Server-cached
            // dots such as mail, pay or activity are not touched.
            DoUpdateHeroTipRed();
            DoUpdateZhenFaTipRed();
            DoUpdateRideTipRed();
            // Skill recomputation itself is skipped unless skill points are full, but the skill
            // callback still fires in either case.
            DoUpdateHeroSkillTipRed();
            DoUpdateTitleTipRed();
            DoUpdateVipTipRed();
            // XinJue runs last and returns early while its module is locked, in which case xinjue
            // listeners are not called at all.
            DoUpdateXinJueTipRed();
        }

        #endregion

        #region UI_Hero 英雄界面
        /// <summary>
        /// Adds a listener to the hero multicast; adding the same delegate twice makes it run twice
        /// per update.
        /// </summary>
        public void RegisterHero(Void_Void callBack)
        {
            m_heroCallBack += callBack;
        }

        /// <summary>
        /// Removes one occurrence of the delegate; removing one that was never added leaves the
        /// list unchanged.
        /// </summary>
        public void UnRegisterHero(Void_Void callBack)
        {
            m_heroCallBack -= callBack;
        }

        /// <summary>
        /// Asks every hero from HeroManager to recompute its own dot state, then notifies hero
        /// listeners unconditionally, even when no hero's state changed.
        /// </summary>
        public void DoUpdateHeroTipRed()
        {
            // Update Hero State
            using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Hero hero = itor.Current;
                    hero.UpdateTipRedState();
                }
            }

            // A multicast with no listeners is null, so invoking it without this check would throw
            // NullReferenceException; every DoUpdate method below uses the same guard.
            if (m_heroCallBack != null)
            {
                m_heroCallBack();
            }
        }

        //Hero
        public TipRedState GetAllHeroState()
        {
            using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Hero hero = itor.Current;
                    if (GetHeroState(hero.Id) == TipRedState.Show)
                    {
                        return TipRedState.Show;
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Reads the hero's cached overall dot without recomputing it. The state is taken straight
        /// from the object GetHero returns, so heroId must name a hero that exists.
        /// </summary>
        public TipRedState GetHeroState(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            return hero.GetTipRedState();
        }

        /// <summary>
        /// Per-aspect dot for one hero, read from the hero's cached states. A missing hero and a
        /// type outside the four hero types both give Unkown, unlike the missing-object cases
        /// elsewhere, which give Hide.
        /// </summary>
        public TipRedState GetHeroState(int heroId, TipRedType type)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero == null)
            {
                return TipRedState.Unkown;
            }
            switch (type)
            {
                case TipRedType.Hero_Summon:
                    return hero.GetTipRedSummonState();

                case TipRedType.Hero_LevelUp:
                    return hero.GetTipRedLevelUpState();

                case TipRedType.Hero_StarUp:
                    return hero.GetTipRedStarUpState();

                case TipRedType.Hero_QualityUp:
                    return hero.GetTipRedQualityUpState();
            }
            return TipRedState.Unkown;
        }

        //Equip
        public TipRedState GetHeroEquipState(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            using (Dictionary<int, Equip>.ValueCollection.Enumerator itor = hero.Equips.Values.GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Equip equip = itor.Current;
                    if (equip.GetTipRedState() == TipRedState.Show)
                    {
                        return TipRedState.Show;
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Looks up the single item in one equipment slot through EquipManager; an empty slot gives
        /// Hide.
        /// </summary>
        public TipRedState GetHeroEquipState(int heroId, int partId)
        {
            Equip equip = EquipManager.Instance.GetEquipForPartId(heroId, partId);
            if (equip != null)
            {
                return equip.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// One aspect of one equipped item, either star-up or level-up; any other type gives
        /// Unkown, while an empty slot gives Hide.
        /// </summary>
        public TipRedState GetHeroEquipState(int heroId, int partId, TipRedType type)
        {
            Equip equip = EquipManager.Instance.GetEquipForPartId(heroId, partId);
            if (equip != null)
            {
                switch (type)
                {
                    case TipRedType.HeroEquip_StarUp:
                        return equip.GetTipRedStarUpState();

                    case TipRedType.HeroEquip_LevelUp:
                        return equip.GetTipRedLevelUpState();

                    default:
                        return TipRedState.Unkown;
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_HeroSkill 英雄天赋界面
        /// <summary>
        /// Same register pattern as the hero pair: delegate combine on the per-feature multicast,
        /// with duplicates invoked once per registration.
        /// </summary>
        public void RegisterHeroSkill(Void_Void callBack)
        {
            m_heroSkillCallBack += callBack;
        }

        public void UnRegisterHeroSkill(Void_Void callBack)
        {
            m_heroSkillCallBack -= callBack;
        }

        /// <summary>
        /// Recomputes every skill of every hero, but only while the current player's skill points
        /// are full. The callback fires either way; when points are not full, the Get methods below
        /// report Hide regardless of each skill's cached state.
        /// </summary>
        public void DoUpdateHeroSkillTipRed()
        {
            // Update Skill State
            if (SkillPointManager.Instance.CurPlayerSkillPoint.IsPointFull)
            {
                using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
                {
                    while (itor.MoveNext())
                    {
                        Hero hero = itor.Current;
                        // Heroes without a skill dictionary are skipped rather than treated as
                        // having no dot.
                        if (hero.Skills != null)
                        {
                            using (Dictionary<int, Skill>.ValueCollection.Enumerator kvItor = hero.Skills.Values.GetEnumerator())
                            {
                                while (kvItor.MoveNext())
                                {
                                    Skill skill = kvItor.Current;
                                    skill.UpdateTipRedState();
                                }
                            }
                        }
                    }
                }
            }

            if (m_heroSkillCallBack != null)
            {
                m_heroSkillCallBack();
            }
        }

        //HeroSkill
        public TipRedState GetAllHeroSkillState()
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.SKILL))
            {
                return TipRedState.Hide;
            }
            using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Hero hero = itor.Current;
                    if (GetHeroSkillState(hero.Id) == TipRedState.Show)
                    {
                        return TipRedState.Show;
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Every per-hero skill query first requires full skill points, so a cached Show on a skill
        /// is reported as Hide whenever points are not full. After that, any skill of the hero with
        /// Show gives Show. The hero must exist, since its Skills are read directly.
        /// </summary>
        public TipRedState GetHeroSkillState(int heroId)
        {
            if (!SkillPointManager.Instance.CurPlayerSkillPoint.IsPointFull)
            {
                return TipRedState.Hide;
            }
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero.Skills != null)
            {
                using (Dictionary<int, Skill>.ValueCollection.Enumerator itor = hero.Skills.Values.GetEnumerator())
                {
                    while (itor.MoveNext())
                    {
                        Skill skill = itor.Current;
                        if (skill.GetTipRedState() == TipRedState.Show)
                        {
                            return TipRedState.Show;
                        }
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Looks the skill up through SkillManager by hero id and skill id; points not full or a
        /// missing skill gives Hide.
        /// </summary>
        public TipRedState GetHeroSkillState(int heroId, int skillId)
        {
            if (!SkillPointManager.Instance.CurPlayerSkillPoint.IsPointFull)
            {
                return TipRedState.Hide;
            }
            Skill skill = SkillManager.Instance.GetSkillByHeroId(heroId, skillId);
            if (skill != null)
            {
                return skill.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Only HeroSkill_LevelUp maps to a skill aspect; when the skill exists, any other type
        /// gives Unkown. Points not full, or no such skill, give Hide.
        /// </summary>
        public TipRedState GetHeroSkillState(int heroId, int skillId, TipRedType type)
        {
            if (!SkillPointManager.Instance.CurPlayerSkillPoint.IsPointFull)
            {
                return TipRedState.Hide;
            }
            Skill skill = SkillManager.Instance.GetSkillByHeroId(heroId, skillId);
            if (skill != null)
            {
                switch (type)
                {
                    case TipRedType.HeroSkill_LevelUp:
                        return skill.GetTipRedLevelUpState();
                }
                return TipRedState.Unkown;
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_HeroXinJue 英雄心诀
        /// <summary>
        /// Registers a listener for xinjue updates. It is called only when the XINJUE module is
        /// unlocked at update time.
        /// </summary>
        public void RegisterXinJue(Void_Void callBack)
        {
            m_xinJueCallBack += callBack;
        }

        public void UnRegisterXinJue(Void_Void callBack)
        {
            m_xinJueCallBack -= callBack;
        }

        /// <summary>
        /// Recomputes every xinjue of every hero while the XINJUE module is unlocked. When it is
        /// locked, the method returns before the callback, so subscribers are not told.
        /// </summary>
        public void DoUpdateXinJueTipRed()
        {
            if(!ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE))
            {
                return;
            }
            using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Hero hero = itor.Current;
                    // Heroes without a xinjue dictionary are skipped.
                    if (hero.XinJues != null)
                    {
                        using (Dictionary<int, XinJue>.ValueCollection.Enumerator kvItor = hero.XinJues.Values.GetEnumerator())
                        {
                            while (kvItor.MoveNext())
                            {
                                XinJue xinJue = kvItor.Current;
                                xinJue.UpdateTipRedState();
                            }
                        }
                    }
                }
            }

            if (m_xinJueCallBack != null)
            {
                m_xinJueCallBack();
            }
        }

        /// <summary>
        /// Hide while XINJUE is locked; otherwise Show as soon as any hero's GetXinJueState is
        /// Show. The same module check is repeated inside GetXinJueState for each hero.
        /// </summary>
        public TipRedState GetAllXinJueState()
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE))
            {
                return TipRedState.Hide;
            }
            using (List<Hero>.Enumerator itor = HeroManager.Instance.GetHeros().GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    Hero hero = itor.Current;
                    if (GetXinJueState(hero.Id) == TipRedState.Show)
                    {
                        return TipRedState.Show;
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Walks the hero's own XinJues dictionary but reads each state back through XinJueManager
        /// by hero id and xinjue id, so the answer follows the manager's lookup for that pair. The
        /// hero must exist, since its XinJues are read directly.
        /// </summary>
        public TipRedState GetXinJueState(int heroId)
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.XINJUE))
            {
                return TipRedState.Hide;
            }
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero.XinJues != null)
            {
                using (Dictionary<int, XinJue>.ValueCollection.Enumerator itor = hero.XinJues.Values.GetEnumerator())
                {
                    while (itor.MoveNext())
                    {
                        XinJue xinJue = itor.Current;
                        if (GetXinJueState(heroId, xinJue.Id) == TipRedState.Show)
                        {
                            return TipRedState.Show;
                        }
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Reads one xinjue's cached dot without any module check; a xinjue that cannot be found
        /// gives Hide.
        /// </summary>
        public TipRedState GetXinJueState(int heroId, int xinJueId)
        {
            XinJue xinJue = XinJueManager.Instance.GetXinJue(heroId, xinJueId);
            if (xinJue != null)
            {
                return xinJue.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Answers the practice and star-up aspects. An unmatched type falls out of the switch to
        /// Hide, not Unkown as in the hero and equipment versions, so callers cannot tell it apart
        /// from a missing xinjue.
        /// </summary>
        public TipRedState GetXinJueState(int heroId, int xinJueId, TipRedType type)
        {
            XinJue xinJue = XinJueManager.Instance.GetXinJue(heroId, xinJueId);
            if (xinJue != null)
            {
                switch (type)
                {
                    case TipRedType.XinJue_Practice:
                        return xinJue.GetTipRedPracticeState();

                    case TipRedType.XinJue_StarUp:
                        return xinJue.GetTipRedStarUpState();
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_ZhenFa 阵法
        public void RegisterZhenFa(Void_Void callBack)
        {
            m_zhenFaCallBack += callBack;
        }

        public void UnRegisterZhenFa(Void_Void callBack)
        {
            m_zhenFaCallBack -= callBack;
        }

        /// <summary>
        /// Recomputes every zhenfa the player holds, taken from ZhenFaManager.CurPlayerZhenFas, and
        /// then always fires the zhenfa callback.
        /// </summary>
        public void DoUpdateZhenFaTipRed()
        {
            // Update Zhen Fa State
            using (Dictionary<int, ZhenFa>.ValueCollection.Enumerator itor = ZhenFaManager.Instance.CurPlayerZhenFas.Values.GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    ZhenFa zhenFa = itor.Current;
                    zhenFa.UpdateTipRedState();
                }
            }

            if (m_zhenFaCallBack != null)
            {
                m_zhenFaCallBack();
            }
        }

        /// <summary>
        /// Shows when any of the player's zhenfas reports Show; an empty collection gives Hide.
        /// </summary>
        public TipRedState GetAllZhenFaState()
        {
            using (Dictionary<int, ZhenFa>.ValueCollection.Enumerator itor = ZhenFaManager.Instance.CurPlayerZhenFas.Values.GetEnumerator())
            {
                while (itor.MoveNext())
                {
                    ZhenFa zhenFa = itor.Current;
                    if (zhenFa.GetTipRedState() == TipRedState.Show)
                    {
                        return TipRedState.Show;
                    }
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Looks the zhenfa up by id through ZhenFaManager; an unknown id gives Hide.
        /// </summary>
        public TipRedState GetZhenFaState(int zhenFaId)
        {
            ZhenFa zhenFa = ZhenFaManager.Instance.GetZhenFa(zhenFaId);
            if (zhenFa != null)
            {
                return zhenFa.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Zhenyan dots are looked up by zhenyan id through ZhenFaManager, separately from zhenfa
        /// ids; an unknown id gives Hide.
        /// </summary>
        public TipRedState GetZhenYanState(int zhenYanId)
        {
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(zhenYanId);
            if (zhenYan != null)
            {
                return zhenYan.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Only ZhenFa_LevelUp is answered, from the zhenyan's level-up state; other types give
        /// Unkown, and a missing zhenyan gives Hide.
        /// </summary>
        public TipRedState GetZhenYanState(int zhenYanId,TipRedType type)
        {
            ZhenYan zhenYan = ZhenFaManager.Instance.GetZhenYan(zhenYanId);
            if (zhenYan != null)
            {
                switch (type)
                {
                    case TipRedType.ZhenFa_LevelUp:
                        return zhenYan.GetTipRedLevelUpState();
                }
                return TipRedState.Unkown;
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_Title 称号
        public void RegisterTitle(Void_Void callBack)
        {
            m_titleCallBack += callBack;
        }

        public void UnRegisterTitle(Void_Void callBack)
        {
            m_titleCallBack -= callBack;
        }

        /// <summary>
        /// Recomputes the current player's title, if there is one, and fires the title callback
        /// even when there is no title.
        /// </summary>
        public void DoUpdateTitleTipRed()
        {
            Title title = UserManager.Instance.CurPlayer.MyTitle;
            if (title != null)
            {
                title.UpdateTipRedState();
            }

            if (m_titleCallBack != null)
            {
                m_titleCallBack();
            }
        }

        /// <summary>
        /// Stores the DayJunGong flag (true becomes Show, false becomes Hide) and then runs the
        /// full title update, so title listeners refresh and the title is recomputed as well.
        /// </summary>
        public void UpdateDayJunGongTipRed(bool canRecived)
        {
            m_tipRed_dayJunGong = canRecived ? TipRedState.Show : TipRedState.Hide;
            DoUpdateTitleTipRed();
        }

        /// <summary>
        /// A DayJunGong Show takes precedence and shows the title dot even when the player has no
        /// title. Otherwise the title's own cached state is used, or Hide when there is no title.
        /// </summary>
        public TipRedState GetTitleTipRedState()
        {
            if (m_tipRed_dayJunGong == TipRedState.Show)
            {
                return TipRedState.Show;
            }
            Title title = UserManager.Instance.CurPlayer.MyTitle;
            if (title != null)
            {
                return title.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// The DayJunGong aspect is only reachable when a title exists; with no title, every type
        /// gives Hide, even if m_tipRed_dayJunGong is Show.
        /// </summary>
        public TipRedState GetTitleTipRedState(TipRedType type)
        {
            Title title = UserManager.Instance.CurPlayer.MyTitle;
            if (title != null)
            {
                switch (type)
                {
                    case TipRedType.Title_LevelUp:
                        return title.GetTipRedLevelUpState();

                    case TipRedType.Title_DayJunGong:
                        return m_tipRed_dayJunGong;

                    default:
                        return TipRedState.Unkown;
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_Ride 坐骑
        public void RegisterRide(Void_Void callBack)
        {
            m_rideCallBack += callBack;
        }

        public void UnRegisterRide(Void_Void callBack)
        {
            m_rideCallBack -= callBack;
        }

        /// <summary>
        /// Same shape as the title update: the player's ride is recomputed if present, then ride
        /// listeners are always notified.
        /// </summary>
        public void DoUpdateRideTipRed()
        {
            Ride ride = UserManager.Instance.CurPlayer.MyRide;
            if (ride != null)
            {
                ride.UpdateTipRedState();
            }

            if (m_rideCallBack != null)
            {
                m_rideCallBack();
            }
        }

        /// <summary>
        /// The ride's cached overall state, or Hide when the player has no ride.
        /// </summary>
        public TipRedState GetRideTipRedState()
        {
            Ride ride = UserManager.Instance.CurPlayer.MyRide;
            if (ride != null)
            {
                return ride.GetTipRedState();
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Level-up and quality-up aspects of the player's ride; other types give Unkown, and no
        /// ride gives Hide.
        /// </summary>
        public TipRedState GetRideTipRedState(TipRedType type)
        {
            Ride ride = UserManager.Instance.CurPlayer.MyRide;
            if (ride != null)
            {
                switch (type)
                {
                    case TipRedType.Ride_LevelUp:
                        return ride.GetTipRedLevelUpState();

                    case TipRedType.Ride_QualityUp:
                        return ride.GetTipRedQualityUpState();

                    default:
                        return TipRedState.Unkown;
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_Mail 邮件
        public void RegisterMail(Void_Void callBack)
        {
            m_mailCallBack += callBack;
        }

        public void UnRegisterMail(Void_Void callBack)
        {
            m_mailCallBack -= callBack;
        }

        /// <summary>
        /// Only notifies listeners; the mail state itself is changed by SetMailTipRedState or by a
        /// server hint.
        /// </summary>
        public void DoUpdateMailTipRedState()
        {
            if (m_mailCallBack != null)
            {
                m_mailCallBack();
            }
        }

        /// <summary>
        /// Returns Unkown until the server or a setter has provided a value.
        /// </summary>
        public TipRedState GetMailTipRedState()
        {
            return m_tipRed_mail;
        }

        /// <summary>
        /// Stores without comparing and always notifies, so setting the same value again still
        /// triggers listeners. It does not apply the MAIL module lock that the server path applies.
        /// </summary>
        public void SetMailTipRedState(TipRedState state)
        {
            m_tipRed_mail = state;
            DoUpdateMailTipRedState();
        }
        #endregion

        #region UI_PlayMethodMgr 玩法管理
        public void RegisterPlayMethod(Void_Void callBack)
        {
            m_playMethodCallBack += callBack;
        }

        public void UnRegisterPlayMethod(Void_Void callBack)
        {
            m_playMethodCallBack -= callBack;
        }

        public void DoUpdatePlayMethodTipRedState()
        {
            if (m_playMethodCallBack != null)
            {
                m_playMethodCallBack();
            }
        }

        public TipRedState GetPlayMethodTipRedState()
        {
            return m_tipRed_playMethod;
        }

        /// <summary>
        /// Stores and always notifies; the PLAY_METHOD lock is applied only on the server hint
        /// path.
        /// </summary>
        public void SetPlayMethodTipRedState(TipRedState state)
        {
            m_tipRed_playMethod = state;
            DoUpdatePlayMethodTipRedState();
        }
        #endregion

        #region UI_MainFuben 副本界面
        public void RegisterFuben(Void_Void callBack)
        {
            m_fubenCallBack += callBack;
        }

        public void UnRegisterFuben(Void_Void callBack)
        {
            m_fubenCallBack -= callBack;
        }

        /// <summary>
        /// Recomputes one chapter and fires fuben listeners only when its state differs from
        /// before. For example, Hide then Show fires them, while Show then Show does not. An
        /// unknown chapter id returns silently.
        /// </summary>
        public void DoUpdateFubenTipRedState(int chapterId)
        {
            FubenChapter chapter = FubenManager.Instance.GetFubenChapter(chapterId);
            if (chapter == null)
            {
                return;
            }
            // Captured before UpdateTipRedState so that a change can be detected afterwards.
            TipRedState preState = chapter.GetTipRedState();
            chapter.UpdateTipRedState();
            if (preState != chapter.GetTipRedState())
            {
                if (m_fubenCallBack != null)
                {
                    m_fubenCallBack();
                }
            }
        }

        /// <summary>
        /// Shows when any chapter that FubenManager lists for display under this chapter type has a
        /// dot; an empty list gives Hide.
        /// </summary>
        public TipRedState GetFubenTipRedState(FubenChapterEnum type)
        {
            List<FubenChapter> chapters = FubenManager.Instance.GetShowChapters(type);
            for (int i = 0; i < chapters.Count; i++)
            {
                if (GetFubenChapterTipRedState(chapters[i].Id) == TipRedState.Show)
                {
                    return TipRedState.Show;
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// A chapter's cached dot, or Hide for an unknown chapter id; nothing is recomputed here.
        /// </summary>
        public TipRedState GetFubenChapterTipRedState(int chapterId)
        {
            FubenChapter chapter = FubenManager.Instance.GetFubenChapter(chapterId);
            if (chapter != null)
            {
                return chapter.GetTipRedState();
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_TeamFuben 组队副本
        public void RegisterTeamFuben(Void_Void callBack)
        {
            m_teamFubenCallBack += callBack;
        }

        public void UnRegisterTeamFuben(Void_Void callBack)
        {
            m_teamFubenCallBack -= callBack;
        }

        public void DoUpdateTeamFubenTipRedState()
        {
            if (m_teamFubenCallBack != null)
            {
                m_teamFubenCallBack();
            }
        }

        public TipRedState GetTeamFubenTipRedState()
        {
            return m_tipRed_fubenTeam;
        }

        /// <summary>
        /// Stores and always notifies; the Team_Copy lock is applied only on the server hint path.
        /// </summary>
        public void SetTeamFubenTipRedState(TipRedState state)
        {
            m_tipRed_fubenTeam = state;
            DoUpdateTeamFubenTipRedState();
        }
        #endregion

        #region UI_ZhaoMu 招募
        public void RegisterZhaoMu(Void_Void callBack)
        {
            m_zhaoMuCallBack += callBack;
        }

        public void UnRegisterZhaoMu(Void_Void callBack)
        {
            m_zhaoMuCallBack -= callBack;
        }

        public void DoUpdateZhaoMuTipRedState()
        {
            if (m_zhaoMuCallBack != null)
            {
                m_zhaoMuCallBack();
            }
        }

        public TipRedState GetZhaoMuTipRedState()
        {
            return m_tipRed_zhaoMu;
        }

        /// <summary>
        /// Stores and always notifies; the LOTTERY lock is applied only on the server hint path.
        /// </summary>
        public void SetZhaoMuTipRedState(TipRedState state)
        {
            m_tipRed_zhaoMu = state;
            DoUpdateZhaoMuTipRedState();
        }
        #endregion

        #region UI_ResDownload 资源下载
        public void RegisterResDownload(Void_Void callBack)
        {
            m_resDownloadCallBack += callBack;
        }

        public void UnRegisterResDownload(Void_Void callBack)
        {
            m_resDownloadCallBack -= callBack;
        }

        public void DoUpdateResDownloadTipRedState()
        {
            if (m_resDownloadCallBack != null)
            {
                m_resDownloadCallBack();
            }
        }

        public TipRedState GetResDownloadTipRedState()
        {
            return m_tipRed_ResDownload;
        }

        /// <summary>
        /// Stores and always notifies. This is the only writer of the resource-download dot.
        /// </summary>
        public void SetResDownloadTipRedState(TipRedState state)
        {
            m_tipRed_ResDownload = state;
            DoUpdateResDownloadTipRedState();
        }
        #endregion

        #region Msg
        /// <summary>
        /// Applies a server hint message field by field. A REMAIN field leaves its cached state and
        /// listeners untouched; any other value is converted by ToTipRedType, stored, and announced
        /// through that feature's DoUpdate method. Fields whose module is locked are forced to Hide
        /// before the announcement.
        /// </summary>
        public void ReceviedTipRedUpdateMsg(SCRedHintUpdate msg)
        {
            // For example, mail YES with MAIL unlocked stores Show, mail YES with MAIL locked
            // stores Hide, and mail REMAIN skips the whole block.
            if (msg.mail != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_mail = ToTipRedType(msg.mail);
                if(!ModuleManager.Instance.IsUnlock(DictModuleEnum.MAIL))
                {
                    m_tipRed_mail = TipRedState.Hide;
                }
                DoUpdateMailTipRedState();
            }

            if (msg.zhaomu != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_zhaoMu = ToTipRedType(msg.zhaomu);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.LOTTERY))
                {
                    m_tipRed_zhaoMu = TipRedState.Hide;
                }
                DoUpdateZhaoMuTipRedState();
            }

            if (msg.playMethod != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_playMethod = ToTipRedType(msg.playMethod);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.PLAY_METHOD))
                {
                    m_tipRed_playMethod = TipRedState.Hide;
                }
                DoUpdatePlayMethodTipRedState();
            }

            if (msg.teamFuben != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_fubenTeam = ToTipRedType(msg.teamFuben);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.Team_Copy))
                {
                    m_tipRed_fubenTeam = TipRedState.Hide;
                }
                DoUpdateTeamFubenTipRedState();
            }

            // The DayJunGong value is announced through the title update, which also recomputes
            // the player's title.
            if (msg.jungong != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_dayJunGong = ToTipRedType(msg.jungong);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.GRADE))
                {
                    m_tipRed_dayJunGong = TipRedState.Hide;
                }
                DoUpdateTitleTipRed();
            }

            // Pay, login reward, activity, seven-day target, limited hero, luck draw, country,
            // union, union apply and ChengHao are stored here without any module check.
            if (msg.pay != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_pay = ToTipRedType(msg.pay);
                DoUpdatePayTipRed();
            }

            if (msg.loginGetReward != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_loginReward = ToTipRedType(msg.loginGetReward);
                DoUpdateLoginReward();
            }

            // Written straight to the field and followed by the notification that SetActivityState
            // itself does not send.
            if (msg.activity != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_activity = ToTipRedType(msg.activity);
                DoUpdateActivityState();
            }

            // Both friend fields check the TALK module and fire the same friends callback, so a
            // message that changes both notifies friends listeners twice.
            if (msg.friendApply != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_friendsApply = ToTipRedType(msg.friendApply);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.TALK))
                {
                    m_tipRed_friendsApply = TipRedState.Hide;
                }
                DoUpdateFriendsTipRedState();
            }

            if (msg.friendSendPower != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_friendsPower = ToTipRedType(msg.friendSendPower);
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.TALK))
                {
                    m_tipRed_friendsPower = TipRedState.Hide;
                }
                DoUpdateFriendsTipRedState();
            }

            if (msg.sevenTarget != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_sevenDayActivity = ToTipRedType(msg.sevenTarget);
                DoUpdateSevenDayActivityState();
            }

            if (msg.limitHero != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_xianshiHero = ToTipRedType(msg.limitHero);
                DoUpdateXianshiHeroActivityState();
            }

            if (msg.luckDrwa != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_luckDraw = ToTipRedType(msg.luckDrwa);
                DoUpdateLuckDrawActivityState();
            }

            // Stored as received; GetCountryState applies the COUNTRY lock when the value is read.
            if (msg.country != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_country = ToTipRedType(msg.country);
                DoUpdateCountryState();
            }

            // Union listeners are notified first. Then, when GROUP passes IsUnlockAttention, union
            // info is fetched and the reply is handled in GetInfoCallBack.
            if (msg.union != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_union = ToTipRedType(msg.union);
                DoUpdateUnionTipRedState();
                if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.GROUP))
                {
                    UnionManager.Instance.GetUnionInfo(GetInfoCallBack);
                }
            }

            // The union application dot notifies the same union listeners as the union dot.
            if (msg.unionApply != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_unioncheck = ToTipRedType(msg.unionApply);
                DoUpdateUnionTipRedState();
            }
            // ChengHao listeners are notified for YES and NO alike, but the title list is fetched
            // only for YES, and UpdateChengHaoData handles the reply.
            if (msg.chengHao != SCRedHintUpdate.RedType.REMAIN)
            {
                m_tipRed_ChengHao = ToTipRedType(msg.chengHao);
                DoUpdateChengHaoTipRedState();
                if (msg.chengHao == SCRedHintUpdate.RedType.YES)
                {
                    UITitleManager.Instance.GetTitleList(true, UpdateChengHaoData);
                }
            }
        }

        /// <summary>
        /// Requests the current hint set with an empty CSRedHintUpdate. The time is stamped before
        /// sending, so OnTimerCheckUpdate measures from the request whether or not it later
        /// succeeds.
        /// </summary>
        public void SendHttpTipRedUpdate()
        {
            m_preCheckTime = ServerTimerTool.ServerUtcNow;
            CSRedHintUpdate tmpSend = new CSRedHintUpdate();
            NetManager.Instance.SendHttp(OpDefine.CSRedHintUpdate, tmpSend, OnSendHttpTipRedUpdate);
        }

        /// <summary>
        /// A failed request changes nothing. Because m_preCheckTime was already reset on sending,
        /// the next request goes out only after another full m_checkMaxTime.
        /// </summary>
        private void OnSendHttpTipRedUpdate(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                // On success, the decoded body goes into the same handler used for messages handed
                // in directly.
                SCRedHintUpdate val = (SCRedHintUpdate)receiveData.GetPacketBody(OpDefine.SCRedHintUpdate);
                ReceviedTipRedUpdateMsg(val);
            }
        }

        /// <summary>
        /// Maps the wire enum to TipRedState: REMAIN to NotChange, YES to Show, NO to Hide, and
        /// anything else to Unkown. ReceviedTipRedUpdateMsg filters out REMAIN before calling it,
        /// so NotChange only appears through the read-reply path.
        /// </summary>
        public TipRedState ToTipRedType(SCRedHintUpdate.RedType type)
        {
            switch (type)
            {
                case SCRedHintUpdate.RedType.REMAIN:
                    return TipRedState.NotChange;

                case SCRedHintUpdate.RedType.YES:
                    return TipRedState.Show;

                case SCRedHintUpdate.RedType.NO:
                    return TipRedState.Hide;

                default:
                    return TipRedState.Unkown;
            }
        }
        #endregion

        #region Timer
        public void CreateTimer()
        {
        }

        private void RemoveTimer()
        {
        }

        /// <summary>
        /// Periodic check, active only in the MMO battle stage. The first such call records the
        /// current server time as a baseline; later calls send a new hint request once more than
        /// m_checkMaxTime has passed since the baseline or the last request.
        /// </summary>
        public void OnTimerCheckUpdate(string str)
        {
            if (StageMgr.Inst().GetCurStageType() != EStageType.eStageMMoBattle)
            {
                return;
            }
            // With no baseline yet, the first qualifying tick only seeds it and does not send.
            if (m_preCheckTime == 0)
            {
                m_preCheckTime = ServerTimerTool.ServerUtcNow;
                return;
            }
            long currentTime = ServerTimerTool.ServerUtcNow;
            // For example, a baseline of 1,000,000 and now 1,060,001 give 60,001, which is above
            // 60,000, so a request is sent and the baseline moves to now. At exactly 60,000
            // nothing is sent.
            long offTime = currentTime - m_preCheckTime;
            if (offTime > m_checkMaxTime)
            {
                SendHttpTipRedUpdate();
            }
        }
        #endregion

        #region HelpFight
        /// <summary>
        /// Help-fight level dot for one hero: Hide for a missing or not-owned hero, Show when its
        /// help-fight level can be raised, and Hide otherwise.
        /// </summary>
        public TipRedState GetHelpFightLevelRedState(int m_heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(m_heroId);
            if (hero == null)
            {
                return TipRedState.Hide;
            }

            if (!hero.IsOwn)
            {
                return TipRedState.Hide;
            }
            if (hero.HelpFight.Level.isCanLevelUp())
            {
                return TipRedState.Show;
            }


            return TipRedState.Hide;
        }
        #endregion

        #region Read
        /// <summary>
        /// Tells the server a dot was viewed. For Pay and the four activity-backed types, the
        /// request is sent only when that dot currently shows; any other type is always sent.
        /// </summary>
        public void ReadRedType(CSRedHaveRead.Type type)
        {
            bool needRead = true;
            switch (type)
            {
                case CSRedHaveRead.Type.Pay:
                    // Pay is checked against the cached server pay state; the other four cases ask
                    // ActivityManager's list data about the matching DictActivityTypeEnum.
                    if (GetPayState() != TipRedState.Show)
                    {
                        needRead = false;
                        break;
                    }
                    break;

                case CSRedHaveRead.Type.MonthCard:
                    if (GetActivityState(DictActivityTypeEnum.CHARGE_WELFARE) != TipRedState.Show)
                    {
                        needRead = false;
                        break;
                    }
                    break;

                case CSRedHaveRead.Type.GrowthPlan:
                    if (GetActivityState(DictActivityTypeEnum.GROW_PLAN) != TipRedState.Show)
                    {
                        needRead = false;
                        break;
                    }
                    break;

                case CSRedHaveRead.Type.CostToGetReward:
                    if (GetActivityState(DictActivityTypeEnum.CONSUME_GIFT) != TipRedState.Show)
                    {
                        needRead = false;
                        break;
                    }
                    break;

                case CSRedHaveRead.Type.PayToGetReward:
                    if (GetActivityState(DictActivityTypeEnum.CHARGE_GIFT_ONCE) != TipRedState.Show)
                    {
                        needRead = false;
                        break;
                    }
                    break;
            }
            if (needRead)
            {
                SendHttpReadRedType(type);
            }
        }

        /// <summary>
        /// The read type travels as the request's custom data, so the reply handler knows which dot
        /// the answer belongs to.
        /// </summary>
        private void SendHttpReadRedType(CSRedHaveRead.Type type)
        {
            CSRedHaveRead tmpSend = new CSRedHaveRead();
            tmpSend.type = type;
            NetManager.Instance.SendHttp(OpDefine.CSRedHaveRead, tmpSend, OnSendHttpReadRedType, type);
        }

        /// <summary>
        /// Recovers the read type from userCustomData before checking success. On success, the
        /// server's redType is converted as a hint value and applied either to pay or to the
        /// matching activity.
        /// </summary>
        private void OnSendHttpReadRedType(ReceivedPacket receiveData, bool bSuccess)
        {
            CSRedHaveRead.Type targetReadType = (CSRedHaveRead.Type)((int)receiveData.userCustomData);
            if (bSuccess)
            {
                SCRedHaveRead val = (SCRedHaveRead)receiveData.GetPacketBody(OpDefine.SCRedHaveRead);
                // A REMAIN reply becomes NotChange. For Pay, that NotChange is stored as is; for
                // activities, anything other than Show is passed on as false.
                TipRedState state = ToTipRedType((SCRedHintUpdate.RedType)val.redType);
                CSRedHaveRead.Type type = targetReadType;
                switch (type)
                {
                    case CSRedHaveRead.Type.Pay:
                        m_tipRed_pay = state;
                        DoUpdatePayTipRed();
                        break;

                    case CSRedHaveRead.Type.MonthCard:
                        // Activity replies are written through ActivityManager.SetActvityTipRed
                        // using the DictActivityEnum _Active ids, which differ from the
                        // DictActivityTypeEnum values checked in ReadRedType.
                        ActivityManager.Instance.SetActvityTipRed((int)DictActivityEnum.CHARGE_WELFARE_Active, state == TipRedState.Show);
                        break;

                    case CSRedHaveRead.Type.GrowthPlan:
                        ActivityManager.Instance.SetActvityTipRed((int)DictActivityEnum.GROW_PLAN_Active, state == TipRedState.Show);
                        break;

                    case CSRedHaveRead.Type.CostToGetReward:
                        ActivityManager.Instance.SetActvityTipRed((int)DictActivityEnum.CONSUME_GIFT_Active, state == TipRedState.Show);
                        break;

                    case CSRedHaveRead.Type.PayToGetReward:
                        ActivityManager.Instance.SetActvityTipRed((int)DictActivityEnum.CHARGE_GIFT_ONCE_Active, state == TipRedState.Show);
                        break;
                }
            }
        }
        #endregion



        #region UI_VipUpgrade Vip升级
        public void RegisterVip(Void_Void callBack)
        {
            m_vipCallBack += callBack;
        }

        public void UnRegisterVip(Void_Void callBack)
        {
            m_vipCallBack -= callBack;
        }

        /// <summary>
        /// Nothing is recomputed here; listeners re-read GetVipState, which queries VipManager on
        /// every call.
        /// </summary>
        public void DoUpdateVipTipRed()
        {
            if (m_vipCallBack != null)
            {
                m_vipCallBack();
            }
        }

        /// <summary>
        /// The overall vip dot is exactly the gift-get aspect.
        /// </summary>
        public TipRedState GetVipState()
        {
            if (GetVipState(TipRedType.Vip_GiftGet) == TipRedState.Show)
            {
                return TipRedState.Show;
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Show when VipManager reports a gift that can be bought; other types give Unkown.
        /// </summary>
        public TipRedState GetVipState(TipRedType type)
        {
            switch (type)
            {
                case TipRedType.Vip_GiftGet:
                    if (VipManager.Instance.IsHaveGiftCanBuy())
                    {
                        return TipRedState.Show;
                    }
                    else
                    {
                        return TipRedState.Hide;
                    }
            }
            return TipRedState.Unkown;
        }

        /// <summary>
        /// Same gift test, restricted to the given vip level.
        /// </summary>
        public TipRedState GetVipState(TipRedType type, int vipLv)
        {
            switch (type)
            {
                case TipRedType.Vip_GiftGet:
                    if (VipManager.Instance.IsHaveGiftCanBuy(vipLv))
                    {
                        return TipRedState.Show;
                    }
                    else
                    {
                        return TipRedState.Hide;
                    }
            }
            return TipRedState.Unkown;
        }

        #endregion

        #region UI_Pay 首界面-充值
        public void RegisterPay(Void_Void callBack)
        {
            m_payCallBack += callBack;
        }

        public void UnRegisterPay(Void_Void callBack)
        {
            m_payCallBack -= callBack;
        }

        public void DoUpdatePayTipRed()
        {
            if (m_payCallBack != null)
            {
                m_payCallBack();
            }
        }

        /// <summary>
        /// Cached server value, changed only by hint messages and by Pay read replies.
        /// </summary>
        public TipRedState GetPayState()
        {
            return m_tipRed_pay;
        }
        #endregion

        #region UI_LoginReward 首界面-登录有礼
        public void RegisterLoginReward(Void_Void callBack)
        {
            m_loginRewardCallBack += callBack;
        }

        public void UnRegisterLoginReward(Void_Void callBack)
        {
            m_loginRewardCallBack -= callBack;
        }

        public void DoUpdateLoginReward()
        {
            if (m_loginRewardCallBack != null)
            {
                m_loginRewardCallBack();
            }
        }

        /// <summary>
        /// Compares first, so passing the current value again sends no notification.
        /// </summary>
        public void SetLoginReward(TipRedState state)
        {
            if (m_tipRed_loginReward != state)
            {
                m_tipRed_loginReward = state;
                DoUpdateLoginReward();
            }
        }

        public TipRedState GetLoginRewardState()
        {
            return m_tipRed_loginReward;
        }
        #endregion

        #region UI_Activity 首界面-活动
        public void RegisterActivity(Void_Void callBack)
        {
            m_activityCallBack += callBack;
        }

        public void UnRegisterActivity(Void_Void callBack)
        {
            m_activityCallBack -= callBack;
        }

        public void DoUpdateActivityState()
        {
            if (m_activityCallBack != null)
            {
                m_activityCallBack();
            }
        }

        /// <summary>
        /// Stores a changed value without notifying. Subscribers see it only on the next
        /// DoUpdateActivityState, for instance from a server activity hint.
        /// </summary>
        public void SetActivityState(TipRedState state)
        {
            if (m_tipRed_activity != state)
            {
                m_tipRed_activity = state;
            }
        }

        public TipRedState GetActivityState()
        {
            return m_tipRed_activity;
        }

        /// <summary>
        /// Independent of m_tipRed_activity: it asks ActivityManager's list data whether this
        /// activity type has a dot.
        /// </summary>
        public TipRedState GetActivityState(DictActivityTypeEnum type)
        {
            bool isHaveRed = ActivityManager.Instance.ActivityListData.IsHaveRedState((int)type);
            return isHaveRed ? TipRedState.Show : TipRedState.Hide;
        }
        #endregion

        #region UI_SevenDayActivity 七天活动
        public void RegisterSevenDayActivity(Void_Void callBack)
        {
            m_sevenDayActivityCallBack += callBack;
        }

        public void UnRegisterSevenDayActivity(Void_Void callBack)
        {
            m_sevenDayActivityCallBack -= callBack;
        }

        public void DoUpdateSevenDayActivityState()
        {
            if (m_sevenDayActivityCallBack != null)
            {
                m_sevenDayActivityCallBack();
            }
        }

        /// <summary>
        /// Compare-then-notify, like SetLoginReward; an unchanged value triggers nothing.
        /// </summary>
        public void SetSevenDayActivityState(TipRedState state)
        {
            if (m_tipRed_sevenDayActivity != state)
            {
                m_tipRed_sevenDayActivity = state;
                DoUpdateSevenDayActivityState();
            }
        }

        public TipRedState GetSevenDayActivityState()
        {
            return m_tipRed_sevenDayActivity;
        }
        #endregion

        #region UI_XianshiHeroActivity 限时神将
        public void RegisterXianshiHeroActivity(Void_Void callBack)
        {
            m_xianshiHeroCallBack += callBack;
        }

        public void UnRegisterXianshiHeroActivity(Void_Void callBack)
        {
            m_xianshiHeroCallBack -= callBack;
        }

        public void DoUpdateXianshiHeroActivityState()
        {
            if (m_xianshiHeroCallBack != null)
            {
                m_xianshiHeroCallBack();
            }
        }

        /// <summary>
        /// Compare-then-notify; the server path writes the field directly and notifies on every
        /// non-REMAIN value.
        /// </summary>
        public void SetXianshiHeroActivityState(TipRedState state)
        {
            if (m_tipRed_xianshiHero != state)
            {
                m_tipRed_xianshiHero = state;
                DoUpdateXianshiHeroActivityState();
            }
        }

        public TipRedState GetXianshiHeroActivityState()
        {
            return m_tipRed_xianshiHero;
        }
        #endregion

        #region UI_Task 任务界面
        public void RegisterTask(Void_Void callBack)
        {
            m_taskCallBack += callBack;
        }

        public void UnRegisterTask(Void_Void callBack)
        {
            m_taskCallBack -= callBack;
        }

        public void DoUpdateTaskState()
        {
            if (m_taskCallBack != null)
            {
                m_taskCallBack();
            }
        }

        /// <summary>
        /// Always notifies, even when the value is unchanged.
        /// </summary>
        public void SetTaskState(TipRedState state)
        {
            m_tipRed_task = state;
            DoUpdateTaskState();
        }

        public TipRedState GetTaskState()
        {
            return m_tipRed_task;
        }

        /// <summary>
        /// Show when any task of this type is in the OK state; the cached m_tipRed_task is not
        /// consulted.
        /// </summary>
        public TipRedState GetTaskState(TaskInfo.TaskType type)
        {
            List<TaskInfo> taskInfos = TaskManager.Instance().GetTasksForType((int)type);
            foreach (var taskInfo in taskInfos)
            {
                if (taskInfo.state == TaskInfo.TaskState.OK)
                {
                    return TipRedState.Show;
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_MonthSign
        public void RegisterMonthSign(Void_Void callBack)
        {
            m_monthSignCallBack += callBack;
        }

        public void UnRegisterMonthSign(Void_Void callBack)
        {
            m_monthSignCallBack -= callBack;
        }

        public void DoUpdateMonthSignState()
        {
            if (m_monthSignCallBack != null)
            {
                m_monthSignCallBack();
            }
        }

        /// <summary>
        /// Compare-then-notify. The month-sign dot is written only through this setter.
        /// </summary>
        public void SetMonthSignState(TipRedState state)
        {
            if (m_tipRed_monthSign != state)
            {
                m_tipRed_monthSign = state;
                DoUpdateMonthSignState();
            }
        }

        public TipRedState GetMonthSignState()
        {
            return m_tipRed_monthSign;
        }
        #endregion

        #region UI_Chat 聊天界面
        public void RegisterChat(Void_Void callBack)
        {
            m_chatCallBack += callBack;
        }

        public void UnRegisterChat(Void_Void callBack)
        {
            m_chatCallBack -= callBack;
        }

        public void DoUpdateChatState()
        {
            if (m_chatCallBack != null)
            {
                m_chatCallBack();
            }
        }

        /// <summary>
        /// Rebuilds the combined chat dot on every call: Show if the private, team or union flag is
        /// Show, otherwise Hide. For example, private Hide, team Show and union Hide give Show. The
        /// result is also kept in m_tipRed_chat.
        /// </summary>
        public TipRedState GetChatState()
        {
            m_tipRed_chat = TipRedState.Hide;
            if (m_tipRed_privateChat == TipRedState.Show || m_tipRed_teamChat == TipRedState.Show || m_tipRed_unionChat == TipRedState.Show)
            {
                m_tipRed_chat = TipRedState.Show;
            }
            return m_tipRed_chat;
        }

        /// <summary>
        /// Each chat setter notifies only on change, and all of them share m_chatCallBack.
        /// </summary>
        public void SetPrivateChatState(TipRedState state)
        {
            if (m_tipRed_privateChat != state)
            {
                m_tipRed_privateChat = state;
                DoUpdateChatState();
            }
        }

        public TipRedState GetPrivateChatState()
        {
            return m_tipRed_privateChat;
        }

        public void SetPrivateExtraChatState(TipRedState state)
        {
            if (m_tipRed_privateExtraChat != state)
            {
                m_tipRed_privateExtraChat = state;
                DoUpdateChatState();
            }
        }

        public TipRedState GetPrivateExtraChatState()
        {
            return m_tipRed_privateExtraChat;
        }

        /// <summary>
        /// Per-conversation dot taken from ChatManager's new-message flag; an unknown player gives
        /// Hide.
        /// </summary>
        public TipRedState GetPrivatePlayerChatState(long playerId)
        {
            ChatPrivateObj chatObj = ChatManager.Instance.GetChatPrivateObj(playerId);
            if (chatObj != null)
            {
                return chatObj.isHasNewMsg ? TipRedState.Show : TipRedState.Hide;
            }
            return TipRedState.Hide;
        }

        public void SetTeamChatState(TipRedState state)
        {
            if (m_tipRed_teamChat != state)
            {
                m_tipRed_teamChat = state;
                DoUpdateChatState();
            }
        }

        public TipRedState GetTeamChatState()
        {
            return m_tipRed_teamChat;
        }

        public void SetUnionChatState(TipRedState state)
        {
            if (m_tipRed_unionChat != state)
            {
                m_tipRed_unionChat = state;
                DoUpdateChatState();
            }
        }

        public TipRedState GetUnionChatState()
        {
            return TipRedState.Hide;
        }
        #endregion

        #region UI_Friends 好友界面
        public void RegisterFriends(Void_Void callBack)
        {
            m_friendsCallBack += callBack;
        }

        public void UnRegisterFriends(Void_Void callBack)
        {
            m_friendsCallBack -= callBack;
        }

        public void DoUpdateFriendsTipRedState()
        {
            if (m_friendsCallBack != null)
            {
                m_friendsCallBack();
            }
        }

        public TipRedState GetFriendsApplyTipRedState()
        {
            return m_tipRed_friendsApply;
        }

        public TipRedState GetFriendsPowerTipRedState()
        {
            return m_tipRed_friendsPower;
        }

        /// <summary>
        /// Friend setters always notify and skip the TALK lock that the server path applies.
        /// </summary>
        public void SetFriendsApplyTipRedState(TipRedState state)
        {
            m_tipRed_friendsApply = state;
            DoUpdateFriendsTipRedState();
        }

        public void SetFriendsPowerTipRedState(TipRedState state)
        {
            m_tipRed_friendsPower = state;
            DoUpdateFriendsTipRedState();
        }
        #endregion

        #region UI_LuckDraw 幸运抽奖
        public void RegisterLuckDrawActivity(Void_Void callBack)
        {
            m_luckDrawCallBack += callBack;
        }

        public void UnRegisterLuckDrawActivity(Void_Void callBack)
        {
            m_luckDrawCallBack -= callBack;
        }

        public void DoUpdateLuckDrawActivityState()
        {
            if (m_luckDrawCallBack != null)
            {
                m_luckDrawCallBack();
            }
        }

        public void SetLuckDrawActivityState(TipRedState state)
        {
            if (m_tipRed_luckDraw != state)
            {
                m_tipRed_luckDraw = state;
                DoUpdateLuckDrawActivityState();
            }
        }

        public TipRedState GetLuckDrawActivityState()
        {
            return m_tipRed_luckDraw;
        }
        #endregion

        #region UI_Country 国墙
        public void RegisterCountry(Void_Void callBack)
        {
            m_countryCallBack += callBack;
        }

        public void UnRegisterCountry(Void_Void callBack)
        {
            m_countryCallBack -= callBack;
        }

        public void DoUpdateCountryState()
        {
            if (m_countryCallBack != null)
            {
                m_countryCallBack();
            }
        }

        /// <summary>
        /// Applies the COUNTRY lock at write time, storing Hide while the module is locked, and
        /// always notifies.
        /// </summary>
        public void SetCountryState(TipRedState state)
        {
            if (ModuleManager.Instance.IsUnlock(DictModuleEnum.COUNTRY))
            {
                m_tipRed_country = state;
            }
            else
            {
                m_tipRed_country = TipRedState.Hide;
            }
            DoUpdateCountryState();
        }

        /// <summary>
        /// Reads apply the lock again, which also covers values the server path stored without a
        /// check.
        /// </summary>
        public TipRedState GetCountryState()
        {
            if(!ModuleManager.Instance.IsUnlock(DictModuleEnum.COUNTRY))
            {
                return TipRedState.Hide;
            }
            return m_tipRed_country;
        }

        /// <summary>
        /// The vote dot comes from CountryManager only when the current country state is a
        /// CountryState_Participant; a missing or different state gives Hide.
        /// </summary>
        public TipRedState GetCountryVoteState()
        {
            if (CountryManager.Instance.CurCountryInfo.CurCountryState != null)
            {
                CountryState_Participant state = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Participant;
                if (state != null)
                {
                    return CountryManager.Instance.GetTipRedCountryVoteState();
                }
            }
            return TipRedState.Hide;
        }

        /// <summary>
        /// Same participant test as the vote dot, for the sign dot.
        /// </summary>
        public TipRedState GetCountrySignState()
        {
            if (CountryManager.Instance.CurCountryInfo.CurCountryState != null)
            {
                CountryState_Participant state = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Participant;
                if (state != null)
                {
                    return CountryManager.Instance.GetTipRedCountrySignState();
                }
            }
            return TipRedState.Hide;
        }
        #endregion

        #region UI_Team 组队
        public void RegisterTeam(Void_Void callBack)
        {
            m_teamCallBack += callBack;
        }

        public void UnRegisterTeam(Void_Void callBack)
        {
            m_teamCallBack -= callBack;
        }

        public void DoUpdateTeamState()
        {
            if (m_teamCallBack != null)
            {
                m_teamCallBack();
            }
        }

        /// <summary>
        /// Live query on TeamManager with no cached state: Show when there is a new request or a
        /// new invite.
        /// </summary>
        public TipRedState GetTeamState()
        {
            if (TeamManager.Instance.HasNewRequest || TeamManager.Instance.HasNewInvite)
            {
                return TipRedState.Show;
            }
            return TipRedState.Hide;
        }

        public TipRedState GetTeamRequestState()
        {
            if (TeamManager.Instance.HasNewRequest)
            {
                return TipRedState.Show;
            }
            return TipRedState.Hide;
        }

        public TipRedState GetTeamInviteState()
        {
            if (TeamManager.Instance.HasNewInvite)
            {
                return TipRedState.Show;
            }
            return TipRedState.Hide;
        }

        #endregion

        #region UI_Union 联盟
        public void RegisterUnion(Void_Void callBack)
        {
            m_unionCallBack += callBack;
        }

        public void UnRegisterUnion(Void_Void callBack)
        {
            m_unionCallBack -= callBack;
        }

        public void DoUpdateUnionTipRedState()
        {
            if (m_unionCallBack != null)
            {
                m_unionCallBack();
            }
        }

        /// <summary>
        /// Compare-then-notify for the union dot; the server path writes it directly instead.
        /// </summary>
        public void SetUnionTipRedState(TipRedState state)
        {
            if (m_tipRed_union != state)
            {
                m_tipRed_union = state;
                DoUpdateUnionTipRedState();
            }
        }

        /// <summary>
        /// Compare-then-notify for the union application dot.
        /// </summary>
        public void SetUnionCheckRedState(TipRedState state)
        {
            if (m_tipRed_unioncheck != state)
            {
                m_tipRed_unioncheck = state;
                DoUpdateUnionTipRedState();
            }
        }

        public TipRedState GetUnionTipRedState()
        {
            return m_tipRed_union;
        }

        public TipRedState GetUnionCheckTipRedState()
        {
            return m_tipRed_unioncheck;
        }
        /// <summary>
        /// Handles the reply to the union info fetch made in ReceviedTipRedUpdateMsg. On errorCode
        /// 0 it records the player's old union name and post, writes the new union id, type and
        /// name, and sends name-change and post-change events carrying the old and new values. It
        /// then refreshes all union data. Nonzero codes change nothing.
        /// </summary>
        void GetInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                {
                    // Read before UpdateUnionData so that the events can carry the values from
                    // before the update.
                    string unionName = UserManager.Instance.CurPlayer.UnionName;
                    int guildPost = (int)UserManager.Instance.CurPlayer.PostId;
                    UnionBaseInfoList data = extraObj as UnionBaseInfoList; 
                    UserManager.Instance.CurPlayer.UpdateUnionData(
                        data.unionId,
                        (int)data.type,
                        data.unionName
                        );
                    SceneEvent_GrowTogic_GuildNameChange sceneEvent = new SceneEvent_GrowTogic_GuildNameChange();
                    sceneEvent.newGuildName = data.unionName;
                    sceneEvent.oldGuildName = unionName;
                    SceneEventManager.SendEvent(sceneEvent);
                    SceneEvent_GrowTogic_GuildPostChange sceneEvent2 = new SceneEvent_GrowTogic_GuildPostChange();
                    // The union type from the reply is used as the new post, the same cast that is
                    // passed to UpdateUnionData.
                    sceneEvent2.newGuildPost = (int)data.type;
                    sceneEvent2.oldGuildPost = guildPost;
                    SceneEventManager.SendEvent(sceneEvent2);
                    // The refresh runs after both events have been sent.
                    UnionManager.Instance.RefreshAllUnionData();
                }
            }
        }
        #endregion

        #region UI_ChengHao 称号
        public void RegisterChengHao(Void_Void callBack)
        {
            m_chengHaoCallBack += callBack;
        }

        public void UnRegisterChengHao(Void_Void callBack)
        {
            m_chengHaoCallBack -= callBack;
        }

        public void DoUpdateChengHaoTipRedState()
        {
            if (m_chengHaoCallBack != null)
            {
                m_chengHaoCallBack();
            }
        }

        public TipRedState GetChengHaoTipRedState()
        {
            return m_tipRed_ChengHao;
        }

        /// <summary>
        /// Always stores and notifies; unlike the server YES path, it does not fetch the title
        /// list.
        /// </summary>
        public void SetChengaoTipRedState(TipRedState state)
        {
            m_tipRed_ChengHao = state;
            DoUpdateChengHaoTipRedState();
        }

        /// <summary>
        /// Handles the title list fetch. On errorCode 0 it passes the list to the player's
        /// UpdateChengHao and then refreshes UITitleManager's properties; other codes change
        /// nothing.
        /// </summary>
        public void UpdateChengHaoData(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<TitleInfo> datalist = new List<TitleInfo>();
                datalist = extraObj as List<TitleInfo>;

                UserManager.Instance.CurPlayer.UpdateChengHao(datalist);
                UITitleManager.Instance.RefreshProp();
            }
        }

        #endregion
    }
}
