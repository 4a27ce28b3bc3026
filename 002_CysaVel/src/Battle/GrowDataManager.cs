/*
 * Routes growth-side scene events to the battle engine's main player hero and to the scene view.
 * StartRunning subscribes one handler per event type with SceneEventManager, and Release removes
 * the same type/handler pairs through Stop and UnRegister. Most handlers cast the event to its
 * concrete type and store the new value on the main player hero, its player or one of its
 * sub-managers. They then redraw the matching part of the main player's head UI and send the
 * change through m_netReceiveManger. Ride and equip handlers send only when the visible resource
 * id changed, and many handlers ignore events for heroes other than the main player hero.
 */
using UnityEngine;
using CysaVel;
using Battle.Engine;

namespace Battle
{
    /// <summary>
    /// 玩家成长数据管理
    /// </summary>
    public class GrowDataManager
    {
        /// <summary>
        /// Does no work and holds no fields; all state is read from SceneManager.Instance, and no
        /// event arrives until StartRunning is called.
        /// </summary>
        public GrowDataManager()
        {
        }

        /// <summary>
        /// 开启数据管理器
        /// </summary>
        public void StartRunning()
        {
            // A manager that has been constructed but not started receives no growth events.
            Register();
        }

        /// <summary>
        /// 释放数据管理器
        /// </summary>
        public void Release()
        {
            // Ends in UnRegister through Stop, removing the subscriptions that Register made;
            // StartRunning can subscribe them again afterwards.
            Stop();
        }

        /// <summary>
        /// 停止数据管理器
        /// </summary>
        private void Stop()
        {
            UnRegister();
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public void Register()
        {
            // Each event type is paired with one handler. Every pair here has a matching
            // UnRegister call below with the same handler, so a new event must be added to both
            // lists or its subscription is left in place after Release.
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowToLogic_SkillPoschange, ChangeSkillPosCallBack);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_SkillChange, ChangeSkillCallBack);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowToLogic_HeroUp, HeroLvUpCallBack);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowToLogic_HeroAttribute, HeroAtrChangeCallBack);
            // A player event rather than a growth event; its handler expects a Game_Player_UpLevel
            // payload.
            SceneEventManager.Register(SceneEvent.Type.Player_UpLevel, PlayerLvUpCallBack);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_ZhenYanSkillChange, ZhenyanSkillChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_XinjueSkillChange, XinjueSkillChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_ChongxueSkillChange, ChongxueSkillChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_RideSkillChange, RideSkillChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_RideCanUse,PlayerRideCanUse);
			SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_IsShowRideCustom,PlayerShowRideCustom);
			SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowToLogic_RideCustomChange,RideCustomChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_CountryChange, CountryChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TitleChange, TitleChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_OfficeChange, OfficeChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_NameChange, NameChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_VipChange, VipChange);
            // A view-side event type is handled here because its handler updates both the view
            // actor and the engine's ride flag.
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_ViewToRide_Data, RideStageChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_EquipChange, EquipChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_RideQultiyChange, RideQultiyChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TalismanChange, HeroTalismanChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TeamMemberChange, TeamMemberChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TeamStatusChange, TeamStatusChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_FriendChange, FriendChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_FOIChange, FOIChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_TransferStateChange, TransferStateChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_PlayerTypeChange, PlayerTypeChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_GuildNameChange, PlayerGuildNameChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_GuildPostChange, PlayerGuildPostChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_ChengHaoChange, PlayerChengHaoChange);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_GrowTogic_HelpFightChange, HelpFightChange);

        }
        /// <summary>
        /// 取消事件/监听
        /// </summary>
        public void UnRegister()
        {
            // Removes the same 31 type/handler pairs as Register, listed in a different order.
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TeamStatusChange, TeamStatusChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TeamMemberChange, TeamMemberChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_FriendChange, FriendChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_FOIChange, FOIChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowToLogic_SkillPoschange, ChangeSkillPosCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_SkillChange, ChangeSkillCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowToLogic_HeroUp, HeroLvUpCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowToLogic_HeroAttribute, HeroAtrChangeCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.Player_UpLevel, PlayerLvUpCallBack);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_ZhenYanSkillChange, ZhenyanSkillChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_ChongxueSkillChange, ChongxueSkillChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_XinjueSkillChange, XinjueSkillChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_RideSkillChange, RideSkillChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_RideCanUse, PlayerRideCanUse);    
			SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_IsShowRideCustom, PlayerShowRideCustom);	
			SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowToLogic_RideCustomChange, RideCustomChange);	
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_CountryChange, CountryChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TitleChange, TitleChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_OfficeChange, OfficeChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_NameChange, NameChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_VipChange, VipChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_ViewToRide_Data, RideStageChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_EquipChange, EquipChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_RideQultiyChange, RideQultiyChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TalismanChange, HeroTalismanChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_TransferStateChange, TransferStateChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_PlayerTypeChange, PlayerTypeChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_GuildNameChange, PlayerGuildNameChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_GuildPostChange, PlayerGuildPostChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_ChengHaoChange, PlayerChengHaoChange);
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_GrowTogic_HelpFightChange, HelpFightChange);
        }

        #region 处理朋友和情侣改变
        private void FOIChange(CysaVel.SceneEvent sceneEvent)
        {
        }
        private void FriendChange(CysaVel.SceneEvent sceneEvent)
        {
        }
        #endregion

        #region 处理组队状态
        private void TeamMemberChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_TeamMemberChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_TeamMemberChange;
            // A payload that is not a team-member event is logged and dropped before the member
            // list or any UI is touched.
            if (scenEvent == null)
            {
                LogFact.Inst().LogError("TeamMemberChange-> SceneEvent_GrowTogic_TeamMemberChange is null。 ");
                return;
            }
            // The new member id list is written to the main player before the head UI refresh, so
            // the refresh runs after membership is updated.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.SetTeamMembers(scenEvent.newMemberPlayerIDs);

            RefreshNearTeamHeadInfo();
        }

        /// <summary>
        /// A status change stores no data here; it only redraws the team title and team flag on
        /// every player's head UI.
        /// </summary>
        void TeamStatusChange(CysaVel.SceneEvent sceneEvent)
        {
            RefreshNearTeamHeadInfo();
        }

        void RefreshNearTeamHeadInfo()
        {
            // Walks every player in the view, not only team members; entries that are null or
            // whose actorUI is not a PlayerUI are skipped.
            foreach (var player in SceneManager.Instance.m_battleView.Players.Values)
            {
                if (player != null)
                {
                    PlayerUI player_info = player.actorUI as PlayerUI;
                    if (player_info != null)
                    {
                        player_info.RefreshTeamTitle();
                        player_info.RefreshZuduiQizi();
                    }
                }

            }
        }
        #endregion

        #region 处理国家改变
        private void CountryChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_CountryChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_CountryChange;
            // newCountryType is cast straight to CampType, so the country and camp enums must
            // share numeric values for the camp to match.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeCampType(((Battle.Engine.CampType)scenEvent.newCountryType));
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshName();
            // This request takes the new country first and the old one second; the ride and equip
            // requests further down take the old value first instead.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageCountryData((int)scenEvent.newCountryType, (int)scenEvent.oldCountryType);
        }
        #endregion

        #region 处理等级改变
        // 回调新的技能位置

        private void ChangeSkillPosCallBack(object obj)
        {
            CysaVel.SceneEvent_GrowToLogic_SkillPoschange scenEvent = obj as CysaVel.SceneEvent_GrowToLogic_SkillPoschange;

            Battle.Engine.EngineHero engineHero = SceneManager.Instance.m_battleEngine.GetPVEOwnerHeroByHeroId(scenEvent.heroid);
            // Takes object rather than SceneEvent and casts it; only an event for the main player
            // hero changes skill positions, and events for other heroes have no effect.
            if (scenEvent.heroid == SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId)
            {
                SceneManager.Instance.m_battleEngine.mainPlayerHero.HeroSkillPosChanged(scenEvent.allUsingSkill);
                return;
            }
        }

        private void ChangeSkillCallBack(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_SkillChange skiilLvPoint = msg as CysaVel.SceneEvent_GrowTogic_SkillChange;
            // Events for heroes other than the main player hero are ignored.
            if (skiilLvPoint.heroid == SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId)
            {
                SceneManager.Instance.m_battleEngine.mainPlayerHero.HeroSkillChange(skiilLvPoint.skills);
                return;
            }
        }

        /// <summary>
        /// 英雄升级处理
        /// </summary>
        private void HeroLvUpCallBack(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowToLogic_HeroUp heroUpLv = msg as CysaVel.SceneEvent_GrowToLogic_HeroUp;
            // heroLv is passed on as is, while PlayerLvUpCallBack passes a level difference.
            if (heroUpLv.heroId == SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId)
            {
                SceneManager.Instance.m_battleEngine.mainPlayerHero.HeroLevelUp(heroUpLv.heroLv);
                return;
            }
        }
        /// <summary>
        /// 英雄属性改变处理
        /// </summary>
        private void HeroAtrChangeCallBack(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowToLogic_HeroAttribute heroAter = msg as CysaVel.SceneEvent_GrowToLogic_HeroAttribute;
            // First case: the changed hero is the main player hero, so its data is fetched from
            // HeroManager and applied to the engine hero.
            if (heroAter.heroid == SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId)
            {
                CysaVel.Hero hero = CysaVel.HeroManager.Instance.GetHero(heroAter.heroid);
                SceneManager.Instance.m_battleEngine.mainPlayerHero.HeroAttributeChanged(hero);
            }

            // Second case, checked independently of the first: the changed hero is the one set as
            // the main hero's helper. Example: main hero 100 with HelpFight.EquipHeroId 205; an
            // event for 205 skips the first branch and runs this one.
            Hero mainHero = HeroManager.Instance.GetHero(SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId);
            if (mainHero != null && mainHero.IsOwn
                && mainHero.HelpFight.EquipHeroId == heroAter.heroid)
            {
                // The summed attributes are recomputed before HeroAttributeChanged, so the engine
                // hero receives the updated totals.
                mainHero.UpdateSumAttribute(false);
                SceneManager.Instance.m_battleEngine.mainPlayerHero.HeroAttributeChanged(mainHero);
            }
        }

        /// <summary>
        /// 玩家升级处理
        /// </summary>
        private void PlayerLvUpCallBack(CysaVel.SceneEvent msg)
        {
            CysaVel.Game_Player_UpLevel playUpLv = msg as CysaVel.Game_Player_UpLevel;
            // Passes the number of levels gained, not the new level: old 10 and new 12 give
            // PlayerLevelUp(2), so a jump of several levels arrives as one call.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.PlayerLevelUp(playUpLv.newLevel - playUpLv.oldLevel);
        }
        #endregion

        #region 处理镇炎传下来的技能改变 
        private void ZhenyanSkillChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_ZhenYanSkillChange skillZhenYan = msg as CysaVel.SceneEvent_GrowTogic_ZhenYanSkillChange;

            // No hero id is checked; the skill list always goes to the main player hero's zhenyan
            // manager.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.herozhenyanManager.RefreshZhenyanSkillData(skillZhenYan.skills);
        }
        #endregion
        #region 处理心决下来的技能改变 
        private void XinjueSkillChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_XinjueSkillChange skillXinjue = msg as CysaVel.SceneEvent_GrowTogic_XinjueSkillChange;

            // As with zhenyan skills, no hero id is checked and the list always goes to the main
            // player hero.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroxinjueManager.RefreshXinjueSkill(skillXinjue.skills);
        }
        #endregion

        #region 处理冲穴技能改变
        private void ChongxueSkillChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_ChongxueSkillChange skillChongxue = msg as CysaVel.SceneEvent_GrowTogic_ChongxueSkillChange;

            // Only the main player hero's event is applied, and its hero id is passed along with
            // the skills.
            if (SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId == skillChongxue.heroID)
            {
                SceneManager.Instance.m_battleEngine.mainPlayerHero.heroChongxueSkillManager.RefreshChongxueSkillData(skillChongxue.heroID, skillChongxue.skills);
            }

        }
        #endregion
        #region 处理骑乘
        private void RideStageChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_ViewToRide_Data rideData = msg as CysaVel.SceneEvent_ViewToRide_Data;
            // The view actor is found by the event's hero GUID, and its ride state and the request
            // below use that actor.
            ViewActor actor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(rideData.heroGUID);
             actor.actorRide.RefreshState(rideData.rideOrNot);

            // Only a rideOrNot of 1 means riding; 0 or any other value means not riding. The
            // engine flag set here is always the main player hero's.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.IsRide = rideData.rideOrNot == 1 ? true : false;
            SceneNetSendManager.SendCSHeroRideOperation(actor.instHeroData, rideData.rideOrNot == 1 ? true : false);
        }
        #endregion
        #region 处理骑乘技能改变    
        private void RideSkillChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_RideSkillChange skillRide = msg as CysaVel.SceneEvent_GrowTogic_RideSkillChange;

            // Normal and custom ride skills are replaced together in one call.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.RefreshRideSkill(skillRide.norSkills, skillRide.CusSkills);
        }
        #endregion
        #region 处理玩家是否有骑乘
        private void RideCustomChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowToLogic_RideCustomChange playerRideChang = msg as CysaVel.SceneEvent_GrowToLogic_RideCustomChange;

            // ResId is read before CustomId is set and RefreshRideSpeed runs, so a change made by
            // them can be detected. Example: 101 before and 102 after reloads the model with 102
            // and sends (101, 102); equal ids skip both.
            int PreResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.CustomId = playerRideChang.customId;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.RefreshRideSpeed();

            int NewResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;
            if (PreResId != NewResId)
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorRide.RefreshRideModel(NewResId);
                // Sends the old resource id first and the new one second.
                SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageRideResData(PreResId, NewResId);
            }
        }

        private void PlayerRideCanUse(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_RideCanUse playerRideChang = msg as CysaVel.SceneEvent_GrowTogic_RideCanUse;

			SceneManager.Instance.m_battleEngine.mainPlayerHero.PlayerCanUseRide(playerRideChang.isCan);
            // The engine is always told whether riding is allowed; the view export is skipped
            // while the main player is in battle.
            if (!SceneManager.Instance.IsMainPlayerInBattling) {
                // The allowed flag reaches the view as 1 or 0.
                SceneManager.Instance.m_battleView.ExportMainHeroRideState(playerRideChang.isCan ? 1 : 0);
            }
        }
        private void PlayerShowRideCustom(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_IsShowRideCustom playerRideChang = msg as CysaVel.SceneEvent_GrowTogic_IsShowRideCustom;
            int PreResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;

            int NewResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;
            if (PreResId != NewResId)
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorRide.RefreshRideModel(NewResId);
                SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageRideResData(PreResId, NewResId);
            }
        }
        private void RideQultiyChange(CysaVel.SceneEvent msg)
        {
            CysaVel.SceneEvent_GrowTogic_RideQultiyChange playerQultiyId = msg as CysaVel.SceneEvent_GrowTogic_RideQultiyChange;

            // Same before/after comparison as RideCustomChange, driven by the quality id instead
            // of the custom id.
            int PreResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.QulityID = playerQultiyId.qulityId;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.RefreshRideSpeed();

            int NewResId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroRideManager.ResId;
            if (PreResId != NewResId)
            {
                SceneManager.Instance.m_battleView.PlayerObjCtrl.actorRide.RefreshRideModel(NewResId);
                SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageRideResData(PreResId, NewResId);
            }
        }
        #endregion
        #region 处理称号改变
        private void TitleChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_TitleChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_TitleChange;
            // Both the new title id and its show flag are stored.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeTitle(scenEvent.newTitleId,scenEvent.newIsShow);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshTitle();
            // The whole event object is handed to the request rather than selected fields.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageTitleShowData(scenEvent);
        }
        #endregion
        #region 处理官衔数据改变
        private void OfficeChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_OfficeChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_OfficeChange;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeOffice(scenEvent.newOfficeId);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshTitle();
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageOfficeData(scenEvent.newOfficeId, scenEvent.oldOfficeId);
        }
        #endregion
        #region 请求改变主玩家名字
        private void NameChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_NameChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_NameChange;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeName(scenEvent.newName);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshName();
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageNameData(scenEvent.newName,scenEvent.oldName);
        }
        #endregion
        #region 处理VIP改变
        private void VipChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_VipChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_VipChange;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeVip(scenEvent.newVip);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshName();
            // New VIP value first, old second.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageVipData(scenEvent.newVip, scenEvent.oldVip);
        }
        #endregion
        #region 处理装备改变
        private void EquipChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_EquipChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_EquipChange;
            // Equipment on heroes other than the main player hero is ignored, and so is any change
            // that IsImageChange does not report as altering the model.
            if (SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId == scenEvent.heroid)
            {
                if (IsImageChange(scenEvent.oldEquipId, scenEvent.newEquipId))
                {
                    SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangePlayerHeroEquipId(SceneManager.Instance.m_battleEngine.mainPlayerHero, scenEvent.oldEquipId, scenEvent.newEquipId);
					
					// Old id first and new id second, with a trailing 1f that the other image
					// requests do not carry.
					SceneManager.Instance.m_netReceiveManger.SendCSRefreshImageEquipData(scenEvent.oldEquipId,scenEvent.newEquipId, 1f);
                }
            }
        }

        private bool IsImageChange(int _oldEquipId, int _newEquipId)
        {
            bool ret = false;
            // Both ids are looked up in dictPartUnit, and only the resId of each model is
            // compared.
            DictPartUnit.Model _oldModel = DictDataManager.Instance.dictPartUnit.GetModel(_oldEquipId);
            DictPartUnit.Model _newModel = DictDataManager.Instance.dictPartUnit.GetModel(_newEquipId);
            // True only when the new part has a resource id above zero that differs from the old
            // one. Examples: old 3 and new 5 give true, old 3 and new 3 give false, and old 3 and
            // new 0 give false, so a new part without a model never counts as a change.
            if (_newModel.resId > 0 && _oldModel.resId != _newModel.resId)
            {
                ret = true;
            }
            return ret;
        }
        #endregion
        #region 处理离别状态改变
        private void TransferStateChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_TransferStateChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_TransferStateChange;
            // No head UI is redrawn for this change; only the stored state is updated and the
            // request sent.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangeTransferState(scenEvent.newIsTransfer);

            // Like TitleChange, the whole event is passed to the request.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshTransferStateData(scenEvent);
        }

        //处理玩家类型（封测、普通、金牌）改变
        private void PlayerTypeChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_PlayerTypeChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_PlayerTypeChange;
            // The type is stored before RefreshFengCe redraws the head UI; ChengHao changes use
            // the same redraw call.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangePlayerType(scenEvent.newPlayerType);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshFengCe();
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshPlayerTypeData(scenEvent.newPlayerType, scenEvent.oldPlayerType);
        }

        //处理帮会名字改变
        private void PlayerGuildNameChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_GuildNameChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_GuildNameChange;
            // Guild name and guild post changes both redraw through RefreshGuildName.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangePlayerGuildName(scenEvent.newGuildName);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshGuildName();
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshPlayerGuildNameData(scenEvent.newGuildName, scenEvent.oldGuildName);
        }

        //处理帮会职务改变
        private void PlayerGuildPostChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_GuildPostChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_GuildPostChange;
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangePlayerGuildPost(scenEvent.newGuildPost);
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshGuildName();
            // New post first, old post second.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshPlayerGuildPostData(scenEvent.newGuildPost, scenEvent.oldGuildPost);
        }

        //处理称号改变
        private void PlayerChengHaoChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowTogic_ChengHaoChange scenEvent = sceneEvent as CysaVel.SceneEvent_GrowTogic_ChengHaoChange;
            // All four new ChengHao values are stored.
            SceneManager.Instance.m_battleEngine.mainPlayerHero.player.ExchangePlayerChengHao(scenEvent.newChengHaoName, scenEvent.NewchengHaoLevel, scenEvent.NewchengHaoPic,scenEvent.NewchengHaoIcon );
            (SceneManager.Instance.m_battleView.PlayerObjCtrl.actorUI as PlayerUI).RefreshFengCe();
            // The request carries the old name beside the four new values, but no other old value.
            SceneManager.Instance.m_netReceiveManger.SendCSRefreshPlayerChengHaoData(scenEvent.newChengHaoName, scenEvent.oldChengHaoName, scenEvent.NewchengHaoLevel, scenEvent.NewchengHaoPic, scenEvent.NewchengHaoIcon);
        }
        #endregion

        private void HeroTalismanChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowToLogin_TalismanChange talismanChange = sceneEvent as CysaVel.SceneEvent_GrowToLogin_TalismanChange;
            // Only the main player hero's talisman change is applied.
            if (SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId == talismanChange.herdID)
            {
                SceneManager.Instance.m_battleEngine.mainPlayerHero.herotalismanManager.ChangeTailsmanSkillData(talismanChange.herdID, talismanChange.talismanData);
                // Called with 0 here and with 2 in HelpFightChange.
                CysaVel.LogicSenceConnectNotice.SendRefreshScenePlayerDataByType(0);
                // Fallback values for when talismanData is null: skin 0, scale 1 and an empty
                // score skin id.
                int skinId = 0;
                float scale = 1;
                string scoreSkinId = string.Empty;
                if (talismanChange.talismanData != null) {
                    skinId = talismanChange.talismanData.SkinId;
                    // scale is read from the event itself, not from talismanData, but only when
                    // talismanData is present.
                    scale = talismanChange.scale;
                    scoreSkinId = talismanChange.talismanData.ScoreSkinId;
                }
                // Sends only if the skin id or score skin id differs from the old one, so a change
                // in scale alone sends nothing. Example: oldSkinId 7 and a new SkinId of 9 sends
                // (9, scoreSkinId, scale).
                if (talismanChange.oldSkinId != skinId || talismanChange.oldScoreSkinId != scoreSkinId)
                {
                    SceneManager.Instance.m_netReceiveManger.SendCSRefreshPlayerTalisman(skinId, scoreSkinId, scale);
                }
            }
        }

        //数据改变，驻地伙伴更新
        private void HelpFightChange(CysaVel.SceneEvent sceneEvent)
        {
            CysaVel.SceneEvent_GrowToLogin_HelpFightChange helpChode = sceneEvent as CysaVel.SceneEvent_GrowToLogin_HelpFightChange;
            // Changes no engine state; any event of this type triggers the scene player refresh
            // with type 2.
            CysaVel.LogicSenceConnectNotice.SendRefreshScenePlayerDataByType(2);
        }

    }
}
