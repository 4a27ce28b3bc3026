/*
 * Drives one red-dot GameObject from the state kept by TipRedManager. A caller picks an Init*
 * overload, which stores the ids the chosen TipRedShowType needs and then calls Init. Init removes
 * any earlier subscriptions, subscribes OnStateChange to the manager's lists for the new type, and
 * runs one evaluation straight away. Each later notification re-runs OnStateChange, which asks the
 * manager's getters for that type and switches m_redPoint on or off through ShowTip or HideTip.
 * OnDestroy, which Unity also calls when the component is destroyed, unsubscribes by the current
 * m_showType, so RegistCallback and OnDestroy must name the same lists for every type.
 */
using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// Holds one show type at a time. To reuse an instance for a different indicator, call another
    /// Init* overload; it replaces both the type and the subscriptions rather than adding to them.
    /// </summary>
    public class UIRedTip : MonoBehaviour
    {
        /// <summary>
        /// The dot that ShowTip and HideTip activate and deactivate. Being a public field on a
        /// MonoBehaviour, Unity serializes it, so it can be assigned in the inspector. While it is
        /// null, state is still evaluated but nothing is shown or hidden.
        /// </summary>
        public GameObject m_redPoint;
        /// <summary>
        /// Stays None until the first Init. No case in OnDestroy or RegistCallback handles None, so
        /// destroying a component that was never initialized unsubscribes nothing. In
        /// OnStateChange, None and any other unlisted type fall through with active false.
        /// </summary>
        TipRedShowType m_showType = TipRedShowType.None;
        /// <summary>
        /// Each Init* overload writes only the ids it takes, so values from an earlier Init on the
        /// same instance stay behind. For example, InitEquipTip(3, 2, ...) followed by
        /// InitHeroTip(5, ...) leaves m_equipPartId at 2. Only the OnStateChange cases that need an
        /// id read it: m_zhenyanId feeds ZhanduiZhenfaZhenyan, m_chapterId feeds CopyChapter and
        /// m_vipLv feeds VipBuy.
        /// </summary>
        int m_heroId, m_equipPartId, m_zhenfaId, m_zhenyanId, m_skillId, m_chapterId, m_vipLv;
        /// <summary>
        /// Read only by the PrivatePlayerChat case. It is a long, unlike the int ids above, and it
        /// stays 0 unless InitPrivateChat sets it.
        /// </summary>
        long m_playerId = 0;

        /// <summary>
        /// Read only by the ActivityTab case. ActivityAll ignores it and asks for the state of
        /// every activity.
        /// </summary>
        DictActivityTypeEnum m_activityType;

        /// <summary>
        /// 其他需要参数的情况
        /// 新诀：英雄Id，心诀Id
        /// </summary>
        List<object> m_params;

        /// <summary>
        /// For the Hero, HeroSummon, HeroLevelUp, HeroStarUp, HeroQualityUp and HeroEquipAll types,
        /// which key only on a hero. HeroEquip, HeroEquipLevelUp and HeroEquipStarUp also read
        /// m_equipPartId, so they go through InitEquipTip.
        /// </summary>
        public void InitHeroTip(int heroId, TipRedShowType type)
        {
            m_heroId = heroId;

            Init(type);
        }

        /// <summary>
        /// Both ids are read by HeroEquip, HeroEquipLevelUp and HeroEquipStarUp, which ask about
        /// one equipment part of one hero. HeroEquipAll reads only the hero id.
        /// </summary>
        public void InitEquipTip(int heroId, int partId, TipRedShowType type)
        {
            m_heroId = heroId;
            m_equipPartId = partId;

            Init(type);
        }

        /// <summary>
        /// Feeds the ZhanduiZhenfa case, which asks for the state of one formation by this id.
        /// </summary>
        public void InitZhenfaTip(int zhenfaId, TipRedShowType type)
        {
            m_zhenfaId = zhenfaId;

            Init(type);
        }

        /// <summary>
        /// Feeds the ZhanduiZhenfaZhenyan case, which calls GetZhenYanState with this id.
        /// </summary>
        public void InitZhenyanTip(int zhenyanId, TipRedShowType type)
        {
            m_zhenyanId = zhenyanId;

            Init(type);
        }

        /// <summary>
        /// Sets only the hero. It suits HeroAllSkill and HeroAllSkillAndXinJue, whose cases read
        /// m_heroId alone. m_skillId keeps whatever an earlier call left in it.
        /// </summary>
        public void InitHeroSkill(int heroId, TipRedShowType type)
        {
            m_heroId = heroId;

            Init(type);
        }

        /// <summary>
        /// Needed for HeroSkill, whose case passes both m_heroId and m_skillId to
        /// GetHeroSkillState.
        /// </summary>
        public void InitHeroSkill(int heroId, int skillId, TipRedShowType type)
        {
            m_heroId = heroId;
            m_skillId = skillId;

            Init(type);
        }

        /// <summary>
        /// Builds a fresh list, so index 0 always holds the hero id. Only XinJueHero reads no
        /// further than index 0. The int is boxed into an object here and unboxed by the (int)
        /// casts in OnStateChange.
        /// </summary>
        public void InitXinJue(int heroId, TipRedShowType type)
        {
            m_params = new List<object>();
            m_params.Add(heroId);

            Init(type);
        }

        /// <summary>
        /// Index 0 holds the hero and index 1 the xinjue id. XinJue, XinJuePractice and
        /// XinJueStarUp read both, so they need this overload. Given the two-argument one, the list
        /// has a single element and reading index 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public void InitXinJue(int heroId, int xinJueId, TipRedShowType type)
        {
            m_params = new List<object>();
            m_params.Add(heroId);
            m_params.Add(xinJueId);

            Init(type);
        }

        /// <summary>
        /// Feeds CopyChapter, which asks GetFubenChapterTipRedState about this one chapter.
        /// NormalCopy and EliteCopy ignore it.
        /// </summary>
        public void InitCopyChapter(int chapterId, TipRedShowType type)
        {
            m_chapterId = chapterId;

            Init(type);
        }

        /// <summary>
        /// Only VipBuy reads the level, pairing it with TipRedType.Vip_GiftGet. The plain Vip type
        /// ignores it.
        /// </summary>
        public void InitVip(int vipLv, TipRedShowType type)
        {
            m_vipLv = vipLv;

            Init(type);
        }

        /// <summary>
        /// Used with ActivityTab, so the dot reflects one activity type instead of all activities.
        /// </summary>
        public void InitActivityTab(DictActivityTypeEnum activityType, TipRedShowType type)
        {
            m_activityType = activityType;

            Init(type);
        }

        /// <summary>
        /// Used with PrivatePlayerChat, whose case passes this player id to
        /// GetPrivatePlayerChatState.
        /// </summary>
        public void InitPrivateChat(long playerId, TipRedShowType type)
        {
            m_playerId = playerId;

            Init(type);
        }

        /// <summary>
        /// Stores the hero read by the HelpFightLevelUp case of OnStateChange, which passes it to
        /// GetHelpFightLevelRedState.
        /// </summary>
        public void InitHelpFightLevelUp(int heroId, TipRedShowType type)
        {
            m_heroId = heroId;

            Init(type);
        }

        /// <summary>
        /// Every Init* overload stores its ids first and then calls this, because OnStateChange
        /// reads those ids straight away. The order matters: the type is set before subscribing,
        /// since RegistCallback switches on m_showType, and the first refresh runs at once instead
        /// of waiting for the first manager notification. Each call first drops the previous
        /// type's subscriptions before subscribing for the new type, so OnDestroy removes all that remain.
        /// </summary>
        public void Init(TipRedShowType type)
        {
            // Must run while m_showType still holds the old type, because OnDestroy picks which
            // lists to leave by that field. If it ran after the assignment, it would unsubscribe
            // from the new type's lists and leave the old ones still calling this component.
            // Re-initializing with the same type therefore unsubscribes first and then subscribes
            // again, rather than adding a second subscription.
            OnDestroy();
            m_showType = type;

            RegistCallback();

            OnStateChange();
        }

        /// <summary>
        /// Unity calls this when the component or its GameObject is destroyed, and Init calls it
        /// directly before every re-initialization. It does not reset m_showType, so a second call
        /// repeats the same Unregister calls. Each case must mirror the RegistCallback case for the
        /// same type. A list left out here would keep OnStateChange registered after the component
        /// is gone or reused.
        /// </summary>
        void OnDestroy()
        {
            switch (m_showType)
            {
                // All hero and hero-equipment types share the hero list, whether they watch one
                // hero, one part or all heroes. The finer choice is made only in OnStateChange.
                case TipRedShowType.HeroAll:
                case TipRedShowType.Hero:
                case TipRedShowType.HeroSummon:
                case TipRedShowType.HeroLevelUp:
                case TipRedShowType.HeroStarUp:
                case TipRedShowType.HeroQualityUp:
                case TipRedShowType.HeroEquipAll:
                case TipRedShowType.HeroEquip:
                case TipRedShowType.HeroEquipStarUp:
                case TipRedShowType.HeroEquipLevelUp:
                    TipRedManager.Instance.UnRegisterHero(OnStateChange);
                    break;
                // Zhandui combines formation and title state, so it leaves both lists, matching
                // the two getters its OnStateChange case chains.
                case TipRedShowType.Zhandui:
                    TipRedManager.Instance.UnRegisterZhenFa(OnStateChange);
                    TipRedManager.Instance.UnRegisterTitle(OnStateChange);
                    break;
                case TipRedShowType.ZhanduiTitle:
                case TipRedShowType.ZhanduiTitleLvUp:
                case TipRedShowType.ZhanduiTitleGetDayJunGong:
                    TipRedManager.Instance.UnRegisterTitle(OnStateChange);
                    break;
                case TipRedShowType.ZhanduiZhenfaAll:
                case TipRedShowType.ZhanduiZhenfa:
                case TipRedShowType.ZhanduiZhenfaZhenyan:
                    TipRedManager.Instance.UnRegisterZhenFa(OnStateChange);
                    break;
                case TipRedShowType.Wuxue:
                case TipRedShowType.AllHeroSkill:
                case TipRedShowType.HeroAllSkillAndXinJue:
                    TipRedManager.Instance.UnRegisterHeroSkill(OnStateChange);
                    TipRedManager.Instance.UnRegisterXinJue(OnStateChange);
                    break;
                case TipRedShowType.HeroAllSkill:
                case TipRedShowType.HeroSkill:
                    TipRedManager.Instance.UnRegisterHeroSkill(OnStateChange);
                    break;
                case TipRedShowType.Ride:
                case TipRedShowType.RideLevelUp:
                case TipRedShowType.RideQualityUp:
                    TipRedManager.Instance.UnRegisterRide(OnStateChange);
                    break;
                // The nine lists are exactly those whose getters the LeaderIcon evaluation reads.
                // The order here differs from RegistCallback, which does no harm because each list
                // is handled on its own.
                case TipRedShowType.LeaderIcon:
                    TipRedManager.Instance.UnRegisterRide(OnStateChange);
                    TipRedManager.Instance.UnRegisterHero(OnStateChange);
                    TipRedManager.Instance.UnRegisterZhenFa(OnStateChange);
                    TipRedManager.Instance.UnRegisterTitle(OnStateChange);
                    TipRedManager.Instance.UnRegisterMail(OnStateChange);
                    TipRedManager.Instance.UnRegisterHeroSkill(OnStateChange);
                    TipRedManager.Instance.UnRegisterFriends(OnStateChange);
                    TipRedManager.Instance.UnRegisterXinJue(OnStateChange);
                    TipRedManager.Instance.UnRegisterChengHao(OnStateChange);
                    break;
                case TipRedShowType.Mail:
                    TipRedManager.Instance.UnRegisterMail(OnStateChange);
                    break;
                case TipRedShowType.Lottery:
                    TipRedManager.Instance.UnRegisterZhaoMu(OnStateChange);
                    break;
                // Triangle depends on five unrelated lists: resource download, ZhaoMu, month sign,
                // team and ChengHao. All five must be left, as RegistCallback joins all five.
                case TipRedShowType.Triangle:
                    TipRedManager.Instance.UnRegisterResDownload(OnStateChange);
                    TipRedManager.Instance.UnRegisterZhaoMu(OnStateChange);
                    TipRedManager.Instance.UnRegisterMonthSign(OnStateChange);
                    TipRedManager.Instance.UnRegisterTeam(OnStateChange);
                    TipRedManager.Instance.UnRegisterChengHao(OnStateChange);
                    break;
                case TipRedShowType.PlayMethod:
                    TipRedManager.Instance.UnRegisterPlayMethod(OnStateChange);
                    break;
                // Copy reads both the team fuben state and the normal and elite fuben states, so
                // it leaves both fuben lists.
                case TipRedShowType.Copy:
                    TipRedManager.Instance.UnRegisterFuben(OnStateChange);
                    TipRedManager.Instance.UnRegisterTeamFuben(OnStateChange);
                    break;
                case TipRedShowType.TeamCopy:
                    TipRedManager.Instance.UnRegisterTeamFuben(OnStateChange);
                    break;
                case TipRedShowType.NormalCopy:
                case TipRedShowType.EliteCopy:
                case TipRedShowType.CopyChapter:
                    TipRedManager.Instance.UnRegisterFuben(OnStateChange);
                    break;
                case TipRedShowType.Arena:
                    break;
                case TipRedShowType.ArenaReward:
                    break;
                case TipRedShowType.ArenaPointReward:
                    break;
                case TipRedShowType.ArenaRankReward:
                    break;
                case TipRedShowType.FourHoles:
                    break;
                case TipRedShowType.FourHolesReward:
                    break;
                case TipRedShowType.Husongjunxu:
                    break;
                case TipRedShowType.Pohuaidiying:
                    break;
                case TipRedShowType.WorldBoss:
                    break;
                case TipRedShowType.CountryBattle:
                    break;
                case TipRedShowType.ResDownload:
                    TipRedManager.Instance.UnRegisterResDownload(OnStateChange);
                    break;
                case TipRedShowType.Vip:
                case TipRedShowType.VipBuy:
                    TipRedManager.Instance.UnRegisterVip(OnStateChange);
                    break;
                case TipRedShowType.ActivityAll:
                    TipRedManager.Instance.UnRegisterActivity(OnStateChange);
                    break;
                case TipRedShowType.ActivityTab:
                    TipRedManager.Instance.UnRegisterActivity(OnStateChange);
                    break;
                case TipRedShowType.LoginReward:
                    TipRedManager.Instance.UnRegisterLoginReward(OnStateChange);
                    break;
                case TipRedShowType.Task:
                case TipRedShowType.DailyTask:
                case TipRedShowType.AchieveTask:
                    TipRedManager.Instance.UnRegisterTask(OnStateChange);
                    break;
                case TipRedShowType.Pay:
                    TipRedManager.Instance.UnRegisterPay(OnStateChange);
                    break;
                case TipRedShowType.MonthSign:
                    TipRedManager.Instance.UnRegisterMonthSign(OnStateChange);
                    break;
                // Every chat variant, including the per-player one, uses the single chat list.
                // Which conversation counts is decided by the getter each OnStateChange case
                // calls.
                case TipRedShowType.ChatAll:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivateChat:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.TeamChat:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.UnionChat:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivateExtraChat:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivatePlayerChat:
                    TipRedManager.Instance.UnRegisterChat(OnStateChange);
                    break;
                case TipRedShowType.Friends:
                    TipRedManager.Instance.UnRegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.FriendsApply:
                    TipRedManager.Instance.UnRegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.FriendsPower:
                    TipRedManager.Instance.UnRegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.SevenDayActivity:
                    TipRedManager.Instance.UnRegisterSevenDayActivity(OnStateChange);
                    break;
                case TipRedShowType.XianshiHero:
                    TipRedManager.Instance.UnRegisterXianshiHeroActivity(OnStateChange);
                    break;
                case TipRedShowType.LuckDraw:
                    TipRedManager.Instance.UnRegisterLuckDrawActivity(OnStateChange);
                    break;
                case TipRedShowType.Country:
                case TipRedShowType.CountrySign:
                case TipRedShowType.CountryVote:
                    TipRedManager.Instance.UnRegisterCountry(OnStateChange);
                    break;
                case TipRedShowType.Team:
                case TipRedShowType.TeamRequest:
                case TipRedShowType.TeamInvite:
                    TipRedManager.Instance.UnRegisterTeam(OnStateChange);
                    break;
                case TipRedShowType.Union:
                case TipRedShowType.UnionCheck:
                    TipRedManager.Instance.UnRegisterUnion(OnStateChange);
                    break;
                // All four XinJue types share the xinjue list, whether they watch one hero or one
                // xinjue of a hero.
                case TipRedShowType.XinJueHero:
                case TipRedShowType.XinJue:
                case TipRedShowType.XinJuePractice:
                case TipRedShowType.XinJueStarUp:
                    TipRedManager.Instance.UnRegisterXinJue(OnStateChange);
                    break;
                case TipRedShowType.ChengHaoGet:
                    TipRedManager.Instance.UnRegisterChengHao(OnStateChange);
                    break;
            }
        }

        /// <summary>
        /// Subscribes OnStateChange to each manager list whose getters the matching OnStateChange
        /// case queries. For example, Zhandui reads formation and title state and so registers with
        /// both. Adding a getter to a case without registering its list here means the dot only
        /// picks up that state when some other subscribed list notifies.
        /// </summary>
        void RegistCallback()
        {
            switch(m_showType)
            {
                // A single hero subscription covers overall, per-hero, per-part and per-kind
                // queries. Any hero notification triggers a full re-evaluation for this type.
                case TipRedShowType.HeroAll:
                case TipRedShowType.Hero:
                case TipRedShowType.HeroSummon:
                case TipRedShowType.HeroLevelUp:
                case TipRedShowType.HeroStarUp:
                case TipRedShowType.HeroQualityUp:
                case TipRedShowType.HeroEquipAll:
                case TipRedShowType.HeroEquip:
                case TipRedShowType.HeroEquipStarUp:
                case TipRedShowType.HeroEquipLevelUp:
                    TipRedManager.Instance.RegisterHero(OnStateChange);
                    break;
                // Two lists, because the Zhandui case shows the dot when either formation or title
                // state is Show.
                case TipRedShowType.Zhandui:
                    TipRedManager.Instance.RegisterZhenFa(OnStateChange);
                    TipRedManager.Instance.RegisterTitle(OnStateChange);
                    break;
                case TipRedShowType.ZhanduiTitle:
                case TipRedShowType.ZhanduiTitleLvUp:
                case TipRedShowType.ZhanduiTitleGetDayJunGong:
                    TipRedManager.Instance.RegisterTitle(OnStateChange);
                    break;
                case TipRedShowType.ZhanduiZhenfaAll:
                case TipRedShowType.ZhanduiZhenfa:
                case TipRedShowType.ZhanduiZhenfaZhenyan:
                    TipRedManager.Instance.RegisterZhenFa(OnStateChange);
                    break;
                // These three types read both skill state and xinjue state in OnStateChange, so
                // they need both lists. HeroAllSkill and HeroSkill below read skill state only.
                case TipRedShowType.Wuxue:
                case TipRedShowType.AllHeroSkill:
                case TipRedShowType.HeroAllSkillAndXinJue:
                    TipRedManager.Instance.RegisterHeroSkill(OnStateChange);
                    TipRedManager.Instance.RegisterXinJue(OnStateChange);
                    break;
                case TipRedShowType.HeroAllSkill:
                case TipRedShowType.HeroSkill:
                    TipRedManager.Instance.RegisterHeroSkill(OnStateChange);
                    break;
                case TipRedShowType.Ride:
                case TipRedShowType.RideLevelUp:
                case TipRedShowType.RideQualityUp:
                    TipRedManager.Instance.RegisterRide(OnStateChange);
                    break;
                // The union of what the LeaderIcon case reads. A notification from any of the nine
                // lists re-runs the whole chained check.
                case TipRedShowType.LeaderIcon:
                    TipRedManager.Instance.RegisterHero(OnStateChange);
                    TipRedManager.Instance.RegisterZhenFa(OnStateChange);
                    TipRedManager.Instance.RegisterRide(OnStateChange);
                    TipRedManager.Instance.RegisterMail(OnStateChange);
                    TipRedManager.Instance.RegisterHeroSkill(OnStateChange);
                    TipRedManager.Instance.RegisterTitle(OnStateChange);
                    TipRedManager.Instance.RegisterFriends(OnStateChange);
                    TipRedManager.Instance.RegisterXinJue(OnStateChange);
                    TipRedManager.Instance.RegisterChengHao(OnStateChange);
                    break;
                case TipRedShowType.Mail:
                    TipRedManager.Instance.RegisterMail(OnStateChange);
                    break;
                case TipRedShowType.Lottery:
                    TipRedManager.Instance.RegisterZhaoMu(OnStateChange);
                    break;
                // Matches the five getters the Triangle case chains. Each of these lists is also
                // used by a dedicated type elsewhere in this switch.
                case TipRedShowType.Triangle:
                    TipRedManager.Instance.RegisterResDownload(OnStateChange);
                    TipRedManager.Instance.RegisterZhaoMu(OnStateChange);
                    TipRedManager.Instance.RegisterMonthSign(OnStateChange);
                    TipRedManager.Instance.RegisterTeam(OnStateChange);
                    TipRedManager.Instance.RegisterChengHao(OnStateChange);
                    break;
                case TipRedShowType.PlayMethod:
                    TipRedManager.Instance.RegisterPlayMethod(OnStateChange);
                    break;
                // Copy registers with both fuben lists because its evaluation mixes team fuben
                // state with the normal and elite chapter states.
                case TipRedShowType.Copy:
                    TipRedManager.Instance.RegisterFuben(OnStateChange);
                    TipRedManager.Instance.RegisterTeamFuben(OnStateChange);
                    break;
                case TipRedShowType.TeamCopy:
                    TipRedManager.Instance.RegisterTeamFuben(OnStateChange);
                    break;
                case TipRedShowType.NormalCopy:
                case TipRedShowType.EliteCopy:
                case TipRedShowType.CopyChapter:
                    TipRedManager.Instance.RegisterFuben(OnStateChange);
                    break;
                case TipRedShowType.Arena:
                    break;
                case TipRedShowType.ArenaReward:
                    break;
                case TipRedShowType.ArenaPointReward:
                    break;
                case TipRedShowType.ArenaRankReward:
                    break;
                case TipRedShowType.FourHoles:
                    break;
                case TipRedShowType.FourHolesReward:
                    break;
                case TipRedShowType.Husongjunxu:
                    break;
                case TipRedShowType.Pohuaidiying:
                    break;
                case TipRedShowType.WorldBoss:
                    break;
                case TipRedShowType.CountryBattle:
                    break;
                case TipRedShowType.ResDownload:
                    TipRedManager.Instance.RegisterResDownload(OnStateChange);
                    break;
                case TipRedShowType.Vip:
                case TipRedShowType.VipBuy:
                    TipRedManager.Instance.RegisterVip(OnStateChange);
                    break;
                case TipRedShowType.ActivityAll:
                    TipRedManager.Instance.RegisterActivity(OnStateChange);
                    break;
                case TipRedShowType.ActivityTab:
                    TipRedManager.Instance.RegisterActivity(OnStateChange);
                    break;
                case TipRedShowType.LoginReward:
                    TipRedManager.Instance.RegisterLoginReward(OnStateChange);
                    break;
                case TipRedShowType.Task:
                case TipRedShowType.DailyTask:
                case TipRedShowType.AchieveTask:
                    TipRedManager.Instance.RegisterTask(OnStateChange);
                    break;
                case TipRedShowType.Pay:
                    TipRedManager.Instance.RegisterPay(OnStateChange);
                    break;
                case TipRedShowType.MonthSign:
                    TipRedManager.Instance.RegisterMonthSign(OnStateChange);
                    break;
                // The chat variants differ only in which getter OnStateChange calls; they all wait
                // on the same chat notification.
                case TipRedShowType.ChatAll:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivateChat:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.TeamChat:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.UnionChat:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivateExtraChat:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.PrivatePlayerChat:
                    TipRedManager.Instance.RegisterChat(OnStateChange);
                    break;
                case TipRedShowType.Friends:
                    TipRedManager.Instance.RegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.FriendsApply:
                    TipRedManager.Instance.RegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.FriendsPower:
                    TipRedManager.Instance.RegisterFriends(OnStateChange);
                    break;
                case TipRedShowType.SevenDayActivity:
                    TipRedManager.Instance.RegisterSevenDayActivity(OnStateChange);
                    break;
                case TipRedShowType.XianshiHero:
                    TipRedManager.Instance.RegisterXianshiHeroActivity(OnStateChange);
                    break;
                case TipRedShowType.LuckDraw:
                    TipRedManager.Instance.RegisterLuckDrawActivity(OnStateChange);
                    break;
                // Country, CountrySign and CountryVote all listen on one list and differ only in
                // their getter.
                case TipRedShowType.Country:
                case TipRedShowType.CountrySign:
                case TipRedShowType.CountryVote:
                    TipRedManager.Instance.RegisterCountry(OnStateChange);
                    break;
                case TipRedShowType.Team:
                case TipRedShowType.TeamRequest:
                case TipRedShowType.TeamInvite:
                    TipRedManager.Instance.RegisterTeam(OnStateChange);
                    break;
                case TipRedShowType.Union:
                case TipRedShowType.UnionCheck:
                    TipRedManager.Instance.RegisterUnion(OnStateChange);
                    break;
                // Same list for all XinJue types; the ids they need come from m_params, filled in
                // by InitXinJue.
                case TipRedShowType.XinJueHero:
                case TipRedShowType.XinJue:
                case TipRedShowType.XinJuePractice:
                case TipRedShowType.XinJueStarUp:
                    TipRedManager.Instance.RegisterXinJue(OnStateChange);
                    break;
                case TipRedShowType.ChengHaoGet:
                    TipRedManager.Instance.RegisterChengHao(OnStateChange);
                    break;
            }
        }

        /// <summary>
        /// Runs once from Init and then each time a list it subscribed to notifies. It takes no
        /// arguments: it re-reads the manager's state using the ids stored by the last Init* call.
        /// A state counts only when it equals TipRedState.Show; every other TipRedState value
        /// counts as hidden.
        /// </summary>
        void OnStateChange()
        {
            bool active = false;
            switch (m_showType)
            {
                // The chained checks stop at the first Show, so later getters are not called. For
                // example, if hero state is not Show but formation state is, active becomes true
                // at the second check and ride, title, skill, xinjue, mail, friends and ChengHao
                // are never queried. Reordering changes only which getters run, not the result.
                case TipRedShowType.LeaderIcon:
                    active = TipRedManager.Instance.GetAllHeroState() == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetAllZhenFaState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetRideTipRedState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetTitleTipRedState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetAllHeroSkillState() == TipRedState.Show;
                    }
                    if(!active)
                    {
                        active = TipRedManager.Instance.GetAllXinJueState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetMailTipRedState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        // The friends part counts either applications or power. The || skips the
                        // power getter when applications already show.
                        active = TipRedManager.Instance.GetFriendsApplyTipRedState() == TipRedState.Show || TipRedManager.Instance.GetFriendsPowerTipRedState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetChengHaoTipRedState() == TipRedState.Show;
                    }
                    break;
                case TipRedShowType.HeroAll:
                    active = TipRedManager.Instance.GetAllHeroState() == TipRedState.Show;
                    break;
                case TipRedShowType.Hero:
                    // Hero uses the overload without a TipRedType. The Hero* subtypes below pass
                    // Hero_Summon, Hero_StarUp, Hero_LevelUp or Hero_QualityUp to ask about that
                    // kind only.
                    active = TipRedManager.Instance.GetHeroState(m_heroId) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroSummon:
                    active = TipRedManager.Instance.GetHeroState(m_heroId, TipRedType.Hero_Summon) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroStarUp:
                    active = TipRedManager.Instance.GetHeroState(m_heroId, TipRedType.Hero_StarUp) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroLevelUp:
                    active = TipRedManager.Instance.GetHeroState(m_heroId, TipRedType.Hero_LevelUp) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroQualityUp:
                    active = TipRedManager.Instance.GetHeroState(m_heroId, TipRedType.Hero_QualityUp) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroEquipAll:
                    // HeroEquipAll passes only the hero, while the three cases after it add
                    // m_equipPartId, and two of them also add a TipRedType, narrowing to one part
                    // and one kind.
                    active = TipRedManager.Instance.GetHeroEquipState(m_heroId) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroEquip:
                    active = TipRedManager.Instance.GetHeroEquipState(m_heroId, m_equipPartId) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroEquipLevelUp:
                    active = TipRedManager.Instance.GetHeroEquipState(m_heroId, m_equipPartId, TipRedType.HeroEquip_LevelUp) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroEquipStarUp:
                    active = TipRedManager.Instance.GetHeroEquipState(m_heroId, m_equipPartId, TipRedType.HeroEquip_StarUp) == TipRedState.Show;
                    break;
                case TipRedShowType.Zhandui:
                    // Zhandui shows when any formation is Show or, failing that, when title state
                    // is Show.
                    active = TipRedManager.Instance.GetAllZhenFaState() == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetTitleTipRedState() == TipRedState.Show;
                    }
                    break;
                case TipRedShowType.ZhanduiTitle:
                    active = TipRedManager.Instance.GetTitleTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.ZhanduiTitleLvUp:
                    active = TipRedManager.Instance.GetTitleTipRedState(TipRedType.Title_LevelUp) == TipRedState.Show;
                    break;
                case TipRedShowType.ZhanduiTitleGetDayJunGong:
                    active = TipRedManager.Instance.GetTitleTipRedState(TipRedType.Title_DayJunGong) == TipRedState.Show;
                    break;
                case TipRedShowType.ZhanduiZhenfaAll:
                    active = TipRedManager.Instance.GetAllZhenFaState() == TipRedState.Show;
                    break;
                case TipRedShowType.ZhanduiZhenfa:
                    active = TipRedManager.Instance.GetZhenFaState(m_zhenfaId) == TipRedState.Show;
                    break;
                case TipRedShowType.ZhanduiZhenfaZhenyan:
                    active = TipRedManager.Instance.GetZhenYanState(m_zhenyanId) == TipRedState.Show;
                    break;
                // Wuxue and AllHeroSkill share one body: all heroes' skills first, then all
                // heroes' xinjue.
                case TipRedShowType.Wuxue:
                case TipRedShowType.AllHeroSkill:
                    active = TipRedManager.Instance.GetAllHeroSkillState() == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetAllXinJueState() == TipRedState.Show;
                    }
                    break;
                // Same two checks as above but scoped to m_heroId, so only this hero's skills and
                // xinjue can light the dot.
                case TipRedShowType.HeroAllSkillAndXinJue:
                    active = TipRedManager.Instance.GetHeroSkillState(m_heroId) == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetXinJueState(m_heroId) == TipRedState.Show;
                    }
                    break;
                case TipRedShowType.HeroAllSkill:
                    active = TipRedManager.Instance.GetHeroSkillState(m_heroId) == TipRedState.Show;
                    break;
                case TipRedShowType.HeroSkill:
                    active = TipRedManager.Instance.GetHeroSkillState(m_heroId, m_skillId) == TipRedState.Show;
                    break;
                case TipRedShowType.Ride:
                    active = TipRedManager.Instance.GetRideTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.RideLevelUp:
                    active = TipRedManager.Instance.GetRideTipRedState(TipRedType.Ride_LevelUp) == TipRedState.Show;
                    break;
                case TipRedShowType.RideQualityUp:
                    active = TipRedManager.Instance.GetRideTipRedState(TipRedType.Ride_QualityUp) == TipRedState.Show;
                    break;
                case TipRedShowType.Mail:
                    active = TipRedManager.Instance.GetMailTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.Lottery:
                    active = TipRedManager.Instance.GetZhaoMuTipRedState() == TipRedState.Show;
                    break;
                // Checks in order resource download, ZhaoMu, month sign, team and ChengHao, and
                // stops at the first Show.
                case TipRedShowType.Triangle:
                    active = TipRedManager.Instance.GetResDownloadTipRedState() == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetZhaoMuTipRedState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetMonthSignState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetTeamState() == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetChengHaoTipRedState() == TipRedState.Show;
                    }
                    break;
                case TipRedShowType.PlayMethod:
                    active = TipRedManager.Instance.GetPlayMethodTipRedState() == TipRedState.Show;
                    break;
                // Team fuben is checked first, then the NORMAL and ELITER chapter kinds. Any one
                // of the three being Show lights the dot.
                case TipRedShowType.Copy:
                    active = TipRedManager.Instance.GetTeamFubenTipRedState() == TipRedState.Show;
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetFubenTipRedState(FubenChapterEnum.NORMAL) == TipRedState.Show;
                    }
                    if (!active)
                    {
                        active = TipRedManager.Instance.GetFubenTipRedState(FubenChapterEnum.ELITER) == TipRedState.Show;
                    }
                    break;
                case TipRedShowType.TeamCopy:
                    active = TipRedManager.Instance.GetTeamFubenTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.NormalCopy:
                    active = TipRedManager.Instance.GetFubenTipRedState(FubenChapterEnum.NORMAL) == TipRedState.Show;
                    break;
                case TipRedShowType.EliteCopy:
                    active = TipRedManager.Instance.GetFubenTipRedState(FubenChapterEnum.ELITER) == TipRedState.Show;
                    break;
                case TipRedShowType.CopyChapter:
                    active = TipRedManager.Instance.GetFubenChapterTipRedState(m_chapterId) == TipRedState.Show;
                    break;
                case TipRedShowType.Arena:
                    break;
                case TipRedShowType.ArenaReward:
                    break;
                case TipRedShowType.ArenaPointReward:
                    break;
                case TipRedShowType.ArenaRankReward:
                    break;
                case TipRedShowType.FourHoles:
                    break;
                case TipRedShowType.FourHolesReward:
                    break;
                case TipRedShowType.Husongjunxu:
                    break;
                case TipRedShowType.Pohuaidiying:
                    break;
                case TipRedShowType.WorldBoss:
                    break;
                case TipRedShowType.CountryBattle:
                    break;
                case TipRedShowType.ResDownload:
                    active = TipRedManager.Instance.GetResDownloadTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.Vip:
                    active = TipRedManager.Instance.GetVipState() == TipRedState.Show;
                    break;
                case TipRedShowType.VipBuy:
                    // VipBuy asks about TipRedType.Vip_GiftGet at m_vipLv only, so a separate
                    // instance is needed for each VIP level shown.
                    active = TipRedManager.Instance.GetVipState(TipRedType.Vip_GiftGet, m_vipLv) == TipRedState.Show;
                    break;
                case TipRedShowType.ActivityAll:
                    active = TipRedManager.Instance.GetActivityState() == TipRedState.Show;
                    break;
                case TipRedShowType.ActivityTab:
                    active = TipRedManager.Instance.GetActivityState(m_activityType) == TipRedState.Show;
                    break;
                case TipRedShowType.LoginReward:
                    active = TipRedManager.Instance.GetLoginRewardState() == TipRedState.Show;
                    break;
                case TipRedShowType.Task:
                    active = TipRedManager.Instance.GetTaskState() == TipRedState.Show;
                    break;
                case TipRedShowType.DailyTask:
                    // DailyTask and AchieveTask pass a TaskInfo.TaskType to narrow the query.
                    // Task, above, passes none.
                    active = TipRedManager.Instance.GetTaskState(TaskInfo.TaskType.DAILY) == TipRedState.Show;
                    break;
                case TipRedShowType.AchieveTask:
                    active = TipRedManager.Instance.GetTaskState(TaskInfo.TaskType.ACHIEVEMENT) == TipRedState.Show;
                    break;
                case TipRedShowType.Pay:
                    active = TipRedManager.Instance.GetPayState() == TipRedState.Show;
                    break;
                case TipRedShowType.MonthSign:
                    active = TipRedManager.Instance.GetMonthSignState() == TipRedState.Show;
                    break;
                case TipRedShowType.ChatAll:
                    active = TipRedManager.Instance.GetChatState() == TipRedState.Show;
                    break;
                case TipRedShowType.PrivateChat:
                    active = TipRedManager.Instance.GetPrivateChatState() == TipRedState.Show;
                    break;
                case TipRedShowType.TeamChat:
                    active = TipRedManager.Instance.GetTeamChatState() == TipRedState.Show;
                    break;
                case TipRedShowType.UnionChat:
                    active = TipRedManager.Instance.GetUnionChatState() == TipRedState.Show;
                    break;
                case TipRedShowType.PrivateExtraChat:
                    active = TipRedManager.Instance.GetPrivateExtraChatState() == TipRedState.Show;
                    break;
                case TipRedShowType.PrivatePlayerChat:
                    // Uses m_playerId as set by InitPrivateChat. If that overload never ran, the
                    // query is made for player 0.
                    active = TipRedManager.Instance.GetPrivatePlayerChatState(m_playerId) == TipRedState.Show;
                    break;
                case TipRedShowType.Friends:
                    // Same either-of-two test as the friends step of LeaderIcon. FriendsApply and
                    // FriendsPower each check one half.
                    active = TipRedManager.Instance.GetFriendsApplyTipRedState() == TipRedState.Show || TipRedManager.Instance.GetFriendsPowerTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.FriendsApply:
                    active = TipRedManager.Instance.GetFriendsApplyTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.FriendsPower:
                    active = TipRedManager.Instance.GetFriendsPowerTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.SevenDayActivity:
                    active = TipRedManager.Instance.GetSevenDayActivityState() == TipRedState.Show;
                    break;
                case TipRedShowType.XianshiHero:
                    active = TipRedManager.Instance.GetXianshiHeroActivityState() == TipRedState.Show;
                    break;
                case TipRedShowType.LuckDraw:
                    active = TipRedManager.Instance.GetLuckDrawActivityState() == TipRedState.Show;
                    break;
                case TipRedShowType.Country:
                    active = TipRedManager.Instance.GetCountryState() == TipRedState.Show;
                    break;
                case TipRedShowType.CountrySign:
                    active = TipRedManager.Instance.GetCountrySignState() == TipRedState.Show;
                    break;
                case TipRedShowType.CountryVote:
                    active = TipRedManager.Instance.GetCountryVoteState() == TipRedState.Show;
                    break;
                case TipRedShowType.Team:
                    active = TipRedManager.Instance.GetTeamState() == TipRedState.Show;
                    break;
                case TipRedShowType.TeamRequest:
                    active = TipRedManager.Instance.GetTeamRequestState() == TipRedState.Show;
                    break;
                case TipRedShowType.TeamInvite:
                    active = TipRedManager.Instance.GetTeamInviteState() == TipRedState.Show;
                    break;
                case TipRedShowType.Union:
                    active = TipRedManager.Instance.GetUnionTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.UnionCheck:
                    active = TipRedManager.Instance.GetUnionCheckTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.XinJueHero:
                    // Unboxes m_params[0], which works only because InitXinJue stored a boxed int
                    // there. m_params stays null unless some InitXinJue overload has run, so
                    // reaching this case after a plain Init throws NullReferenceException.
                    int heroId = (int)m_params[0];
                    active = TipRedManager.Instance.GetXinJueState(heroId) == TipRedState.Show;
                    break;
                case TipRedShowType.XinJue:
                    // The locals carry distinct names because all case sections of one switch
                    // share a single declaration space in C#. Reusing heroId here would not
                    // compile.
                    int heroId1 = (int)m_params[0];
                    int xinJueId = (int)m_params[1];
                    active = TipRedManager.Instance.GetXinJueState(heroId1, xinJueId) == TipRedState.Show;
                    break;
                case TipRedShowType.XinJuePractice:
                    int heroId2 = (int)m_params[0];
                    int xinJueId2 = (int)m_params[1];
                    active = TipRedManager.Instance.GetXinJueState(heroId2, xinJueId2, TipRedType.XinJue_Practice) == TipRedState.Show;
                    break;
                case TipRedShowType.XinJueStarUp:
                    int heroId3 = (int)m_params[0];
                    int xinJueId3 = (int)m_params[1];
                    active = TipRedManager.Instance.GetXinJueState(heroId3, xinJueId3, TipRedType.XinJue_StarUp) == TipRedState.Show;
                    break;
                case TipRedShowType.ChengHaoGet:
                    active = TipRedManager.Instance.GetChengHaoTipRedState() == TipRedState.Show;
                    break;
                case TipRedShowType.HelpFightLevelUp:
                    // Reads the hero stored by InitHelpFightLevelUp and asks
                    // GetHelpFightLevelRedState about it.
                    active = TipRedManager.Instance.GetHelpFightLevelRedState(m_heroId) == TipRedState.Show;
                    break;
            }
            // Applies the result on every call, even when it has not changed since the last
            // evaluation.
            if(active)
            {
                ShowTip();
            }
            else
            {
                HideTip();
            }        
        }

        /// <summary>
        /// Public, so other code can force the dot on. The next OnStateChange overwrites that with
        /// the computed state.
        /// </summary>
        public void ShowTip()
        {
            if (m_redPoint != null)
            {
                m_redPoint.SetActive(true);
            }
        }

        /// <summary>
        /// Public counterpart of ShowTip. A forced hide likewise lasts only until the next
        /// notification re-evaluates the state.
        /// </summary>
        public void HideTip()
        {
            if (m_redPoint != null)
            {
                m_redPoint.SetActive(false);
            }
        }
    }
}
