/*
 * Decides on entry whether to play the first tutorial battle, using an int saved in PlayerPrefs
 * under PRE_BATTLE_FLAG. If the flag is 1, or the client language type is _HG, it skips straight
 * to AccountLogin. Otherwise it switches to the new-guide battle stage and saves 1, so later
 * launches skip it. OnEndPreBattle returns to the login stage and makes AccountLogin the default
 * state.
 */
using Battle;
using UnityEngine;
using CysaVel.PB;


namespace CysaVel
{
    /// <summary>
    /// 战斗第一关
    /// </summary>
    public class LoginState_PreBattle : LoginState
    {
        private const string PRE_BATTLE_FLAG = "PRE_BATTLE_FLAG";

        public static bool m_editorForceEnter = false;

        public LoginState_PreBattle()
        {
            m_stateId = (int)LoginStateEnum.PreBattle;
        }

        static LoginState_PreBattle()
        {
            
        }
        
        public override void Enter()
        {
            base.Enter();
            // Marks the PreBattle task as started on the loading page before the branch is chosen.
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.PreBattle);

            int flag = GetEnterFlag();

            
            if (flag == 1 || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))  
            {
                //已经进去过一次战斗,直接跳转
                GoToNextState();
            }
            else
            {
                //还没有进去过战斗，进入战斗
                EnterPreBattle();
            }
        }

        /// <summary>
        /// Marks the loading tasks as ended and moves on to account login.
        /// </summary>
        private void GoToNextState()
        {
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.End);
            LoginManager.Instance.ChangeState(LoginStateEnum.AccountLogin);
        }

        private void EnterPreBattle()
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageNewGuideBattle, false);
            // The flag is saved as soon as the battle stage starts, not when it ends. So leaving
            // during the battle still skips it on the next launch.
            SaveEnterFlag(1);
        }

        /// <summary>
        /// Public entry for the end of the battle. It goes back to the login stage, sets
        /// AccountLogin as default, and reports the tutorial as complete to the platform SDK.
        /// </summary>
        public void OnEndPreBattle()
        {
            StageMgr.Inst().ChangeStage(EStageType.eStageLogin);
            LoginManager.Instance.SetDefaultState(LoginStateEnum.AccountLogin);
            PlatformSDK.Instance.SubmitData_YNCompleteTutorial("1", "1");
        }

        public override void Exit()
        {
            base.Exit();
        }

        public int GetEnterFlag()
        {
            // Returns 0 when the key was never saved, which the Enter branch treats as not yet
            // played.
            return PlayerPrefs.GetInt(PRE_BATTLE_FLAG, 0);
        }

        public void SaveEnterFlag(int flag)
        {
            PlayerPrefs.SetInt(PRE_BATTLE_FLAG, flag);
        }
    }
}
