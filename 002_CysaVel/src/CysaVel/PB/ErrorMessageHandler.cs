/*
 * Handles server error messages. It first releases yewai boss state and records the error code. It
 * then reacts by msgType: 1 shows a popup and forwards scOpcode, while 4 and 2 show a one-button
 * relogin box and close the socket. After that it runs cleanup keyed on opcode, logs the error and
 * returns 1.
 */
namespace CysaVel.PB
{
    public class ErrorMessageHandler : Ipacket
    {
        // Methods
        public ErrorMessageHandler()
        {
        }

        /// <summary>
        /// The packet is cast with as, so error is used exactly as delivered.
        /// </summary>
        public override uint Execute(object ipacket)
        {
            ErrorMessage error = ipacket as ErrorMessage;
            YeWaiBossManager.Instance.ReleaseYewaiBoss();
            NetStatFact.Instance.RecordErrorMsg(error.code);
            // Type 1 keeps the session and only shows the server text. Type 4 shows the server
            // text, and type 2 shows localized text with the code appended, for example "(1234)".
            // Any other type shows nothing.
            if (error.msgType == 1)
            {
                CysaVel.UI.BoxManager.intance.CreatPopMsgBox(error.msg);
                MainSocketController.Instance.HandleErrorMsg(error.scOpcode);
                NetStatFact.Instance.RecordSocketReceiveMsg(error.scOpcode);
            }
            else if (error.msgType == 4)
            {
                MonoInstance<CysaVel.UI.TipsMananger>.Instance.CreatOneButtonBox(LanguageManager.Instance.GetText("net", "netReLogin"), error.msg, LanguageManager.Instance.GetText("common", "notice"), new CysaVel.UI.BoxManager.BoxDel(this.OnBtnRelogin));
                MainSocketController.Instance.Close();
            }
            else if (error.msgType == 2)
            {
                UnityEngine.Debug.LogError("严重错误，重新登陆");
                MonoInstance<CysaVel.UI.TipsMananger>.Instance.CreatOneButtonBox(LanguageManager.Instance.GetText("net", "netReLogin"), LanguageManager.Instance.GetText("net", "netIsError") + "(" + error.code + ")", LanguageManager.Instance.GetText("common", "notice"), new CysaVel.UI.BoxManager.BoxDel(this.OnBtnRelogin));
                MainSocketController.Instance.Close();
            }
            // This switch depends only on opcode and runs after the msgType branch, even when the
            // socket was just closed. Opcodes that are not listed need no extra cleanup.
            switch (error.opcode)
            {
                case 70603:
                case 70605:
                case 70607:
                    MainSocketController.Instance.connectTips.CloseNetConnetingTip();
                    break;
                case 61016:
                    TeamManager.Instance.LeaveTeamLeader();
                    break;
                case 61017:
                    TeamManager.Instance.ResetMemberAnswerStatus(TeamConfirmAnswerType.None);
                    break;
                case 52801:
                case 52803:
                    SceneManager.Instance.ErrorHandle_CountryBattle(error);
                    break;
                case 63003:
                case 63016:
                    SceneManager.Instance.ErrorHandle_BloodBattle(error);
                    break;
                case 51125:
                    SceneManager.Instance.ErrorHandle_TeamCopy(error);
                    break;
                case 55601:
                case 55613:
                    SceneManager.Instance.ErrorHandle_WorldBoss(error);
                    break;
                case 72103:
                    // Drops the pending custom data stored under CSGetKuafuPromotionList before
                    // closing the tip.
                    SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.CSGetKuafuPromotionList);
                    MainSocketController.Instance.connectTips.CloseNetConnetingTip();
                    break;
                case 70812:
                    SceneManager.Instance.RequestBackToMmoSceneFromQieCuo(false);
                    break;
            }
            // msgType is cast to DictNetErrorTypeEnum so the log shows its name.
            UnityEngine.Debug.LogError("error:" + error.code + "msg: " + error.msg + " type:" + ((DictNetErrorTypeEnum) error.msgType));
            return 1;
        }

        /// <summary>
        /// The button result is ignored; any press relogs.
        /// </summary>
        private void OnBtnRelogin(bool ok)
        {
            ReloginTools.GameRelogin();
        }
    }
}
