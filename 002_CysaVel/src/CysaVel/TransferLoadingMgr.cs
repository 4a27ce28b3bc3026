/*
 * Runs a timed transfer through one shared manager. It shows the general progress bar for a fixed
 * time, announces that transfer has started and tries to put the player hero on a mount. If the
 * bar completes, the stored execute callback runs. If a quit-loading-bar scene event arrives
 * first, a tip is shown, the end of transfer is announced and the interrupt callback runs instead.
 * StartTransferLoading must come first, because it stores the callbacks, registers the quit
 * listener and wires the bar's completion. Both ending paths unregister the listener and clear the
 * stored state.
 */
using System;
using CysaVel;
namespace CysaVel
{
    /************************************************************************
     * 传送载入管理类
     **********************************************************************/

    public class TransferLoadingMgr
    {

        /// <summary>
        /// Creates the shared instance on first read; after Release, the next read builds a fresh
        /// one.
        /// </summary>
        public static TransferLoadingMgr Inst
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new TransferLoadingMgr();
                }
                return s_instance;
            }
        }
        /// <summary>
        /// Lets the instance clean up through UnInit, then drops it so the next Inst read starts
        /// with no callbacks and no progress UI.
        /// </summary>
        public static void Release()
        {
            if (s_instance != null)
            {
                s_instance.UnInit();
            }
            s_instance = null;
        }
        //开始加载
        public void StartTransferLoading(Void_Void exeCB, Void_Void interruptCB = null)
        {
            // Callbacks from an earlier start are overwritten here. interruptCB may be null, in
            // which case an interruption still shows the tip and hides the bar but calls nothing.
            m_curCB = exeCB;
            m_interruptCB = interruptCB;
            RegisterEvent();
            // Announces the change from not transferring to transferring. OnQuitEvent sends the
            // reverse pair, while a completed bar sends no state event.
            SceneEvent_GrowTogic_TransferStateChange evt = new SceneEvent_GrowTogic_TransferStateChange();
            evt.oldIsTransfer = false;
            evt.newIsTransfer = true;
            SceneEventManager.SendEvent(evt);
            // Stopping the general progress UI first cuts off a bar that is already running before
            // it is reconfigured for this transfer.
            BattleUIMgr.Instance.StopBattleUIByType(BattleUIType.GeneralProgress);
            BattleUIGeneralProgress ui = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;
            // The bar runs for a time of 5 and then reports through m_callBack to
            // OnProgressFinish.
            ui.SetProgressTime(5);
            ui.SetDesc(LanguageManager.Instance.GetText("common", "chuansongzhong"));
            ui.m_callBack = OnProgressFinish;
            ui.Show();
            m_progUI = ui;
            // Mounting is tried after the bar is shown; ChangeToRide may do nothing, and that
            // never stops the transfer.
            ChangeToRide();
        }

        private void Init()
        {

        }
        private void RegisterEvent()
        {
            SceneEventManager.Register(SceneEvent.Type.SEvt_Quit_Loading_Bar, OnQuitEvent);
        }
        private void UnRegisterEvent()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Quit_Loading_Bar, OnQuitEvent);
        }

        /// <summary>
        /// The checks run in order. An attacking hero is only switched to idle and is not mounted.
        /// A hero in battle, one whose ride manager forbids riding, or one already riding is left
        /// alone. Any other hero gets ride state 1 exported by the battle view.
        /// </summary>
        private void ChangeToRide()
        {
            Battle.ViewActor player = SceneManager.Instance.m_battleView.PlayerObjCtrl;
            if (player.actorAI.GetCurrentStateType() == Battle.ActorState.ATTACKING)
            {
                player.OnSwitchIdle();
                return;
            }
            if (SceneManager.Instance.IsMainPlayerInBattling)
            {
                return;
            }
            if (!player.instHeroData.heroRideManager.IsCanRide)
            {
                return;
            }
            if (player.actorRide.IsRiding())
            {
                return;
            }
            SceneManager.Instance.m_battleView.ExportMainHeroRideState(1);
        }
        /// <summary>
        /// Completion path: the quit listener is removed before the execute callback runs, and all
        /// three fields are cleared only after that callback returns.
        /// </summary>
        private void OnProgressFinish(BattleUIBase uibase)
        {
            UnRegisterEvent();
            if (m_curCB != null)
            {
                m_curCB.Invoke();
            }
            //不要添加代码在这里
            m_curCB = null;
            m_interruptCB = null;
            m_progUI = null;
        }
        private void OnQuitEvent(SceneEvent evt)
        {
            TransferSceneEvent transferEvt = evt as TransferSceneEvent;
            CysaVel.UI.BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("tip", "transferTip"));
            SceneEvent_GrowTogic_TransferStateChange growTogic = new SceneEvent_GrowTogic_TransferStateChange();
            growTogic.oldIsTransfer = true;
            growTogic.newIsTransfer = false;
            SceneEventManager.SendEvent(growTogic);
            UnRegisterEvent();
            m_curCB = null;
            // The interrupt callback is copied and its field cleared before the call, so the
            // callback runs against a manager that no longer holds it.
            var curIntC = m_interruptCB;
            m_interruptCB = null;
            if (curIntC != null)
            {
                curIntC();
            }
            if (m_progUI != null)
            {
                m_progUI.Hide();
            }
            m_progUI = null;
        }
        private void UnInit()
        {

        }
        /*******************************datamenber***********************************/
        private static TransferLoadingMgr s_instance;
        /// <summary>
        /// Bar of the current transfer, kept so the interrupt path can hide it; it is null when no
        /// transfer is running.
        /// </summary>
        private BattleUIGeneralProgress m_progUI = null;
        private Void_Void m_curCB = null;//传送用回调
        private Void_Void m_interruptCB = null;//中断传送回调
    }
}
