/*
 * Drives the battle view's closing phase. Entering slows the scene, switches to the result camera,
 * closes the battle page and starts a fallback timer, then asks living actors to play their result
 * state. Each Update checks whether every counted actor is dead or in its result state. The first
 * time that holds, or when the timer fires first, IsAllActroPlayAni is set on the battle finish
 * manager. Leave cancels the timer and clears the flag, so a later entry starts over.
 */
namespace Battle.ViewController
{
	using UnityEngine;
	using CysaVel;
	using CysaVel.UI;

    /// <summary>
    /// 这个状态用戏结算完成的状态
    /// </summary>
    public class ExitState : BaseViewState
    {
        private bool m_isShowResultPage;//是否打开战斗结算页面
        /// <summary>
        /// Id of the fallback timer; -1 means none is pending, which RemoveTimeId relies on so it
        /// never removes the same timer twice.
        /// </summary>
        private int m_timeId = -1;

	    public ExitState(ViewState state, ViewFSMController controller) : base(state, controller)
	    {
	    }

        public override void Enter()
        {
            base.Enter();

            var sceneSlow = new Camera_Slow();
            sceneSlow.continueTime = 1500;
            SceneEventManager.SendEvent(sceneSlow);
            //切战斗结算视角
            SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattleResult);

            var page = UIPageManager.Instance.GetPage("UIBattlePage") as UIBattlePage;
            if (page != null)
            {
                page.Close();
            }

            // This is the fallback: if some actor never reaches its result state, OnTimeEndCall
            // still sets the same finish flag that Update would have set.
            m_timeId = TimerFactory.GetInstance().CreateAndStart(8000, OnTimeEndCall, false, true, true);
            CheckSwitchResult();
        }

        private void CheckSwitchResult()
	    {
	        foreach (var item in manager.Players.Values)
	        {
	            // Attacking actors are skipped and not switched here; Update keeps waiting on them
	            // until they report IsResult or the timer fires.
	            if (!item.IsDead && item.actorAI.GetCurrentStateType() != ActorState.ATTACKING )
	            {
	                item.OnSwitchResult();
	            }
	        }
            foreach (var item in manager.Enemys.Values)
            {

                if (!item.IsDead && item.actorAI.GetCurrentStateType() != ActorState.ATTACKING)
                {
                    item.OnSwitchResult();
                }
            }
	    }

	    public override void Update()
	    {
            base.Update();
            #region 进入结算，结算界面
            // m_isShowResultPage makes the flag assignment below happen only once per entry into
            // this state.
            if (IsAllActorResultState() && !m_isShowResultPage)
            {
                m_isShowResultPage = true;
                SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;

            }
            #endregion
	    }

        private bool IsAllActorResultState()
        {
            if(manager == null)
            {
                LogFact.Inst().LogError("Battle.ViewController.ExitState.IsAllActorResultState (),  manager is null.");
                return false;
            }

            if(manager.Players == null)
            {
                LogFact.Inst().LogError("Battle.ViewController.ExitState.IsAllActorResultState (),  manager.Players is null.  MainHeroGUID =" + manager.MainHeroGUID);
                return false;
            }
            foreach (ViewActor item in manager.Players.Values)
            {
                if (item != null && !item.IsDead && !item.IsResult)
                {
                    return false;
                }
            }
            foreach (ViewActor item in manager.Enemys.Values)
            {
                // Only enemies whose copyEnemyData.friend_type is 0 are waited on; enemies lacking
                // that data, or with any other friend_type, never block the result.
                if (item != null && item.instHeroData != null && item.instHeroData.copyEnemyData != null && item.instHeroData.copyEnemyData.friend_type == 0)
                {
                    if (!item.IsDead && !item.IsResult)
                    {
                        return false;
                    }
                }

            }

            return true;
        }

	    /// <summary>
	    /// Clears the stored timer id first, so Leave does not try to remove a timer that has
	    /// already fired.
	    /// </summary>
	    private void OnTimeEndCall(string str = "")
        {
            RemoveTimeId();
            m_isShowResultPage = true;
            SceneManager.Instance.m_battleFinishManager.IsAllActroPlayAni = true;
        }

        private void RemoveTimeId()
        {
            if (m_timeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }
        }

	    public override void Leave()
        {
            base.Leave();
            RemoveTimeId();
            m_isShowResultPage = false;
        }
    }
}
