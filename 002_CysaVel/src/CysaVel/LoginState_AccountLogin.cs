/*
 * Runs the account-login screen. On entry it builds the login page, may show a first-launch page
 * and the platform notice, and then starts an SDK login. The enter-game button starts login again
 * through the same DoLogin path. The flow leaves this state when LoginManager.OnAccountLoginSuc
 * finds it current and calls HandleLoginRet, which switches to SelectServer.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 账号登录状态
    /// </summary>
    public class LoginState_AccountLogin:LoginState
    {
        public LoginState_AccountLogin()
        {
            m_stateId = (int)LoginStateEnum.AccountLogin;
        }


  
        // 进入状态
        public override void Enter()
        {
            base.Enter();

            //播放背景音乐
            GameAudioMgr.Inst.PlayBGM(5001);

            // 初始化登陆页 
            UILoginPage loginPage = LoginUIManager.Instance.CreateLoginPage();
            loginPage.SetEnterGameBtnState(true);
            loginPage.SetServerState(false); // 服务器信息按钮 改为状态游戏内显示，测试阶段现在先不显示，在开发中显示又测试的版本请打开
            loginPage.SetNoticeState(false); // 公告没确认，都先不显示
            loginPage.SetEnterGameCallBack(OnEnterGameBtn);

            // The first-launch page opens only on the two listed platform ids and only while the
            // flag reads 1. The flag is cleared to 0 before the page opens, so the page shows
            // once, and closing it continues into ShowPlatformNotice.
            if (GetFirstEnterFlag() == 1 &&
                (PlatformSDK.Instance.IsPlatformId("AND3002") || PlatformSDK.Instance.IsPlatformId("EDT0000")))
            {
                SetFirstEnterFlag(0);
                UISecretDesPage page = CysaVel.UI.UIPageManager.Instance.OpenPage("Login/UISecretDesPage", "openNotice=1", true) as UISecretDesPage;
                page.RegisterCallBack(ShowPlatformNotice);
            }
            else
            {
                ShowPlatformNotice();
            }

        }

        /// 显示平台公告
        private void ShowPlatformNotice()
        {
            if(LoginManager.Instance.IsShowPlatformNotice)
            {
                LoginUIManager.Instance.ShowPlatformNotice(OnCloseNotice);
            }
            else
            {
                DoLogin();
            }
        }

        private void OnCloseNotice()
        {
            // If the SDK already reports a logged-in state, closing the notice does not start a
            // second login.
            if(!PlatformSDK.Instance.IsLoginState())
            {
                DoLogin();
            }
        }

        // 登陆按钮点击事件
        private void OnEnterGameBtn()
        {
            DoLogin();
        }

        private void DoLogin()
        {
            // Nothing happens while the SDK is not initialized; the enter-game button can call
            // this again later.
            if (PlatformSDK.Instance.IsInitSuc)
            {
                if(PlatformSDK.Instance.IsSwitchAccount)
                {
                    // A pending account switch is finished from the stored switch info without a
                    // new SDK login. Because this state is current, OnAccountLoginSuc moves the
                    // flow to SelectServer.
                    LoginManager.Instance.OnAccountLoginSuc(PlatformSDK.Instance.SwitchAccountInfo);
                    // The switch is cleared after use so that a later DoLogin goes through
                    // PlatformSDK.Login.
                    PlatformSDK.Instance.ResetSwitchAccountState();
                }
                else
                {
                    PlatformSDK.Instance.Login();
                }
                
            }
         
        }

        /// 帐号登录返回
        public void HandleLoginRet()
        {
            // change state
            GoNextState();
        }

        // 转到下个状态
        private void GoNextState()
        {
            //选服
            LoginManager.Instance.ChangeState(LoginStateEnum.SelectServer);
        }

        private int GetFirstEnterFlag()
        {
            // Returns 1 when the key has never been written, which is what marks a first launch.
            return PlayerPrefs.GetInt(FIRST_ENTER_FLAG, 1);
        }

        private void SetFirstEnterFlag(int flag)
        {
            PlayerPrefs.SetInt(FIRST_ENTER_FLAG, flag);
        }

        private const string FIRST_ENTER_FLAG = "FIRST_ENTER_FLAG";

        //登录页
        private CysaVel.UI.UILoginAccount m_loginAccountPage = null;
    }
}
