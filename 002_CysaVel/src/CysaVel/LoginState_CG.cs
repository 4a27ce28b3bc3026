/*
 * Plays the opening video once and then moves to ResPrepare. On entry it skips straight to
 * ResPrepare when the language type is _VN or when the "play_cg" preference is already 1.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 播放CG状态
    /// </summary>
    public class LoginState_CG : LoginState
    {
        public LoginState_CG()
        {
            m_stateId = (int)LoginStateEnum.CG;
        }

        // 进入状态
        public override void Enter()
        {
            base.Enter();

            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                LoginManager.Instance.ChangeState(LoginStateEnum.ResPrepare);
                return;
            }

            if(PlayerPrefs.GetInt(playerprefsKey,0) == 1)
            {
                LoginManager.Instance.ChangeState(LoginStateEnum.ResPrepare);
                return;
            }
            RunCoroutine.Run(PlayVideo());
        }

        public override void Exit()
        {
            base.Exit();
        }

        System.Collections.IEnumerator PlayVideo()
        {
            // The flag is written before playback starts, so later entries skip the video even if
            // this play is cancelled by input.
            PlayerPrefs.SetInt(playerprefsKey,1);
            if (Debug.logger.logEnabled == true)
            {
                LogFact.Inst().LogMsg("Start PlayVideo: " + videoPath + ", " + Time.realtimeSinceStartup);
            }
            // Waiting for the end of the frame lets the current frame render before the movie
            // starts. Handheld.PlayFullScreenMovie pauses Unity until the movie ends or, with
            // CancelOnInput, until the player taps.
            yield return new WaitForEndOfFrame();
            Handheld.PlayFullScreenMovie(videoPath, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
            if (Debug.logger.logEnabled == true)
            {
                LogFact.Inst().LogMsg("Finish PlayVideo: " + videoPath + ", " + Time.realtimeSinceStartup);
            }
            yield return new WaitForEndOfFrame();

            // change state
            LoginManager.Instance.ChangeState(LoginStateEnum.ResPrepare);
        }
        const string playerprefsKey = "play_cg";
        string videoPath = "cg/badman_cg.mp4";
    }
}
