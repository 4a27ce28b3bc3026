/*
 * Prepares client resources before login. Enter creates the loading page and starts a coroutine
 * that initializes asset bundles, dictionary data, the main server network and the platform SDK in
 * order, marking loading tasks as it goes. It then switches to CheckVersion. Exit stops the
 * coroutine if the state is left early.
 */
using UnityEngine;
using System.Collections;
using CysaVel;

namespace CysaVel
{
    /// <summary>
    /// 客户端资源准备阶段
    /// </summary>
    public class LoginState_ResPrepare : LoginState
    {
        /// <summary>
        /// Handle of the running init coroutine, kept so that Exit can stop it.
        /// </summary>
        private Coroutine crt;

        public LoginState_ResPrepare()
        {
            m_stateId = (int)LoginStateEnum.ResPrepare;
        }

        public override void Enter()
        {
            base.Enter();
            LoginUIManager.Instance.CreateLoginLoadingPage();
            crt = RunCoroutine.Run(DoInit());
        }

        public override void Exit()
        {
            base.Exit();

            // crt is null only if Enter never ran, so Exit skips the stop in that case.
            if (crt != null)
            {
                RunCoroutine.Stop(crt);
            }
        }

        private IEnumerator DoInit()
        {
            // Initialization may complete over several frames, so the loop below polls
            // IsInitialized once per frame.
            AssetLoad.AssetBundleManager.Instance.Initialize();
            while (!AssetLoad.AssetBundleManager.Instance.IsInitialized)
            {
                // Unity treats a yielded int as a plain value and waits one frame, so 1, 2 and 3
                // here all mean a single frame.
                yield return 1;
            }
            
            //dict
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.DictInit);
            yield return 1;

            DictDataManager.Instance.PreInit();
            yield return 1;

            //net
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.NetInit);
            yield return 2;

            NetManager.Instance.InitMainServerNet();
            yield return 2;
            //SDK
            LoginUIManager.Instance.SetTaskBegin(LoginLoadingTask.TaskEnum.SDKInit);
            yield return 3;

            // Polls every frame until the platform SDK reports success. There is no timeout, so
            // the state waits here as long as the SDK is not ready.
            while (true)
            {
                if (PlatformSDK.Instance.IsInitSuc)
                {
                    break;
                }
                yield return 3;
            }

            

            LoginManager.Instance.ChangeState(LoginStateEnum.CheckVersion);
        }
    }
}
