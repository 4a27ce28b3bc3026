/*
 * Tears down per-account game state so a different account can log in again from the login stage
 * without restarting the process, unless the platform SDK asks for a full app restart instead.
 * GameRelogin prepares the platform SDK and calls Relogin. Relogin runs three phases in order:
 * ReleaseBeforeChangeStage, then the switch to the login stage, then ReleaseAfterChangeStage. Each
 * phase has its own try/catch, so a failure in one is only logged and the next phase still runs.
 * The order of Release calls inside the first phase matters, because nothing inside that method
 * catches exceptions.
 */
using System;
using UnityEngine;
using CysaVel;
using CysaVel.UI;

using AssetLoad;

namespace CysaVel
{
    /// <summary>
    ///为了支持多账号登录自动从登录阶段开始。暂时不重启游戏了。
    /// </summary>
    public class ReloginTools
    {
        /// <summary>
        /// Every member is static, so this constructor is never needed to use the class.
        /// </summary>
        public ReloginTools()
        {

        }

        /// <summary>
        /// Entry point for switching accounts. It clears the SDK side first, and only then clears
        /// the game side through Relogin.
        /// </summary>
        public static void GameRelogin()
        {
            //隐藏悬浮按钮
            if(PlatformSDK.Instance.IsSupported("hideFloatButton"))
            {
                // Hiding is only attempted when the SDK reports "hideFloatButton" as supported, so
                // platforms without a floating button skip the call.
                PlatformSDK.Instance.HideFloatButton();
            }
            // The platform login state is reset before any game state is released, so the login
            // stage that Relogin opens starts with no SDK session.
            PlatformSDK.Instance.ResetLoginState();
            Relogin();
            return;
        }

        /// <summary>
        /// 重登逻辑，主要为rein-login,但重启之前请先处理游戏环境的释放
        /// </summary>
        public static void Relogin()
        {
            // This entry log is written unconditionally, while the release steps below only log
            // when Debug.logger.logEnabled is set.
            LogFact.Inst().LogMsg("Relogin()");
            // When the SDK prefers an app restart, the process is restarted and the method returns
            // at once, so none of the in-process release steps run.
            if (PlatformSDK.Instance.IsUseAppRestar())
            {
                PlatformSDK.Instance.RestarApp();
                return;
            }
            // Release phase one. If any Release call inside it throws, all the calls after it in
            // that method are skipped, but the stage change below still runs.
            try
            {
                ReleaseBeforeChangeStage();
            }
            catch (System.Exception ex)
            {
                // Exceptions are swallowed here; with logging disabled a failed release leaves no
                // trace at all.
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("ReleaseBeforeChangeStage exception: " + ex.ToString());
            }

            // Release phase two switches to the login stage. It runs after the managers are
            // cleared, so the login stage starts from empty state.
            try
            {
                LogFact.Inst().LogMsg("ChangeStage.eStageLogin");
                StageMgr.Inst().ChangeStage(EStageType.eStageLogin, true);
            }
            catch (System.Exception ex)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("ChangeStage.eStageLogin exception: " + ex.ToString());
            }

            // Release phase three runs after the stage change, for systems that the stage switch
            // itself still needs.
            try
            {
                ReleaseAfterChangeStage();
            }
            catch (System.Exception ex)
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("ReleaseAfterChangeStage exception: " + ex.ToString());
            }

        }

        /// <summary>
        /// Releases the systems in a fixed order: network first, then scene and UI, then feature
        /// managers, memory caches, core player data, login data, timers and coroutines. Nothing in
        /// this method catches exceptions, so a throw stops every step after it and the error goes
        /// to the catch in Relogin.
        /// </summary>
        public static void ReleaseBeforeChangeStage()
        {
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ReleaseBeforeChangeStage");
            // An in-progress transition-gate scene is destroyed before SceneManager itself is
            // released a few steps later.
            if (SceneManager.Instance.transGateHandler.IsTransBegin)
            {
                SceneManager.Instance.transGateHandler.DestoryTransGateScene(true);
            }

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ReleaseBeforeChangeStage");

            //*********网络相关
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("NetManager.Release()");
            // All network channels (NetManager, HTTPManager, MainSocketController) are released
            // before any data manager.
            NetManager.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("HTTPManager.Release()");
            HTTPManager.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("MainSocketController.Release()");
            //网络需要。
            MainSocketController.isShowNetTip = true;
            // isShowNetTip is set to true just before this release. It therefore holds true for
            // the next session unless Release itself changes it.
            MainSocketController.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("SceneManager.Instance.Release()");
            // Scene and battle UI are released before the UIManager and the gameplay managers
            // below.
            SceneManager.Instance.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("BattleUIMgr.Release()");
            BattleUIMgr.Release();

            ///TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("UIManager.Release()");
            UIManager.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("UIPageNeedOpenManager.Release()");
            UIPageNeedOpenManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("FubenManager.Release()");
            FubenManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ArenaManager.Release()");
            ArenaManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("BreakThroughManager.Release()");
            BreakThroughManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("GuoZhanMgr.Release()");
            GuoZhanMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("WorldBossManager.Release()");
            WorldBossManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TruckManager.Release()");
            TruckManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("DamageManager.Release()");
            DamageManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                Debug.Log("ChampionsManager.Release()");
            ChampionsManager.Release();
            // 胜利 失败条件 释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("WinCondiMgr.Release()");
            WinCondiMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("LotteryManager.Release()");
            LotteryManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ServerLineManager.Release()");
            ServerLineManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("AnnouceMgr.Release()");
            AnnouceMgr.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("BubbleManager.Release()");
            //TONGYONG
            BubbleManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ChatManager.Release()");
            ChatManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("EmailManager.Release()");
            EmailManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("FriendsManager.Release()");
            FriendsManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("BuffManager.Release()");
            BuffManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ModuleManager.Release()");
            ModuleManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("PlayMethodManager.Release()");
            PlayMethodManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("RankManager.Release()");
            RankManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ShopManager.Release()");
            ShopManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("PaymentManager.Release()");
            PaymentManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("VipManager.Release()");
            VipManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("GetBackManager.Release()");

            GetBackManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("PushPayManager.Release()");
            PushPayManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TipRedManager.Release()");
            TipRedManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("DialogManager.Release()");
            DialogManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TeamFubenInviteMgr.Release()");
            TeamFubenInviteMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ShowBtnMgr.Release()");
            ShowBtnMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("NoForceGuideMgr.Release()");
            NoForceGuideMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("AutoBattleMgr.Release()");
            AutoBattleMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TaskManager.Release()");
            TaskManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("RouteManager.Release()");
            RouteManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("LongConnSendCtrl.Release()");
            LongConnSendCtrl.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("NpcVisibleMgr.Release()");
            NpcVisibleMgr.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("AudioManager.Release()");
            //TONGYONG
            AudioManager.Release();

            //*************释放内存相关
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("Texture2DManager.Release()");
            Texture2DManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("IconManager.Release()");
            IconManager.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("SocketNetCustomDic.Release()");
            SocketNetCustomDic.Release();
            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("AssetExpandUpdateManager.Release()");

            // Unlike its neighbours, this manager is released through its Instance rather than a
            // static Release method.
            AssetExpandUpdateManager.Instance.Release();

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ChannelTitleManager.Release()");
            ChannelTitleManager.Release();

            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("PlayerPowerManager.Release()");
            // The core player-data managers from here through TeamManager are released after the
            // feature and cache managers above.
            PlayerPowerManager.Release();



            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("SkillPointManager.Release()");
            SkillPointManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("HeroManager.Release()");
            HeroManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("EquipManager.Release()");
            EquipManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("SkillManager.Release()");
            SkillManager.Release();



            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ChongXueManager.Release()");
            ChongXueManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("ZhenFaManager.Release()");
            ZhenFaManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("RideManager.Release()");
            RideManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("HeroGatherManager.Release()");
            HeroGatherManager.Release();

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("XinJueManager.Release()");
            XinJueManager.Release();

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("CountryManager.Release()");
            CountryManager.Release();

            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("BagManager.Release()");
            BagManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("GoodsManager.Release()");
            GoodsManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TitleManager.Release()");
            TitleManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("UserManager.Release()");
            UserManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TeamManager.Release()");
            TeamManager.Release();


            //TONGYONG
            //====== 游戏核心必须释放
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("LoginManager.Release()");
            // LoginManager is released before LoginUIManager. The existing comment marks clearing
            // the login UI data as essential for the next login to start fresh.
            LoginManager.Release();

            //TONGYONG
            //====== 清空游戏内部的登录界面数据，很关键啊！
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("LoginUIManager.Release()");
            LoginUIManager.Release();

            //TONGYONG
            //=== 定时器，主逻辑，协程管理器
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TimerFactory.Release()");
            // Timers and both coroutine runners are released only after the managers above, which
            // lets those managers' own Release calls run while timers still exist.
            TimerFactory.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("LogicRunCoroutine.Release()");
            LogicRunCoroutine.Release();
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("RunCoroutine.Release()");
            RunCoroutine.Release();

            //TONGYONG
            //===== 称号过期；在userinfo之前
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("UITitleManager.Release()");
            UITitleManager.Release();

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TalismanManager.Release()");
            TalismanManager.Release();

            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("TongXuanManager.Release()");
            TongXuanManager.Release();

            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("QieCuoDataManager.Release()");
            //重登释放数据
            QieCuoDataManager.Release();

            //TONGYONG
            if (Debug.logger.logEnabled)
                LogFact.Inst().LogMsg("NetStatFact.Release()");
            // NetStatFact is the last release in this phase.
            NetStatFact.Release();
        }

        private static void ReleaseAfterChangeStage()
        {
            // SceneEventManager is released only here, after ChangeStage, so the event system
            // stays available while the login stage is entered.
            LogFact.Inst().LogMsg("ReleaseAfterChangeStage");
            //TONGYONG
            //====== 释放游戏的事件系统
            SceneEventManager.Release();

        }
    }
}
