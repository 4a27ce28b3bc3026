/*
 * Login state that, on entry, asks the HTTP gateway-info endpoint for the TCP socket address. On
 * success it opens the login mask page, initializes MainSocketController with the returned ip and
 * port, records the target home scene and starts the scene asset download. On failure it shows a
 * one-button box whose callback sends the same request again, so the state keeps retrying until a
 * request succeeds.
 */
namespace CysaVel
{
    /// <summary>
    /// 连接服务器tcp
    /// </summary>
    public class LoginState_TcpLogin : LoginState
    {
        public LoginState_TcpLogin()
            : base()
        {
            m_stateId = 9;
        }

        public override void Enter()
        {
            base.Enter();

            GetSocketAdress();
        }

        private void GetSocketAdress()
        {
            CysaVel.PB.CSGetGatewayInfo mGetGatewayInfo = new CysaVel.PB.CSGetGatewayInfo();
            // The response goes to the (ReceivedPacket, bool) overload of OnGetSocketAdress, not
            // the bool-only overload used by the retry box.
            NetManager.Instance.SendHttp(PB.OpDefine.CSGetGatewayInfo, mGetGatewayInfo, OnGetSocketAdress, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnGetSocketAdress(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                // The body is cast with as, so a body of any other type becomes null here.
                CysaVel.PB.SCGetGatewayInfo response = receiveData.GetPacket(PB.OpDefine.SCGetGatewayInfo).kBody as CysaVel.PB.SCGetGatewayInfo;

                //创建loginmask层,主要用于超时强制更新
                LoginUIManager.Instance.OpenLoginMaskPage();

                //服务器地址
                MainSocketController.Instance.Init(response.retGatewayInfo.ip, response.retGatewayInfo.port);

                if (UnityEngine.Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogWarning("adress:" + response.retGatewayInfo.ip + ":" + response.retGatewayInfo.port);
                }

                //切换的HomeSceneId  默认是100，GM指令取值库里存在的值
                int targetId = AssetExpandUpdateManager.Instance.GetValidSceneId(response.targetSceneType) ? response.targetSceneType : 100;
                SceneManager.Instance.SetLastSceneId(targetId);

                //进入场景的AB资源下载
                AssetExpandUpdateManager.Instance.OnSceneEnterDownAsset();
            }
            else
            {
                if (UnityEngine.Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogError("get address error");
                }
                SocketAddressGetFailed();
            }
        }

        /// <summary>
        /// The box's button callback is the bool overload below, which ignores its argument and
        /// reissues GetSocketAdress.
        /// </summary>
        private void SocketAddressGetFailed()
        {
            MonoInstance<UI.TipsMananger>.Instance.CreatOneButtonBox(LanguageManager.Instance.GetText("net", "netReLogin"),
                                                LanguageManager.Instance.GetText("net", "netIsNotStable") + LanguageManager.Instance.GetText("net", "getAddressError"),
                                                LanguageManager.Instance.GetText("common", "notice"),
                                                OnGetSocketAdress);
        }

        private void OnGetSocketAdress(bool ok)
        {
            GetSocketAdress();
        }
    }
}
