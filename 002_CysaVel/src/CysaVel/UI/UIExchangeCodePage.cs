/*
 * Lets the player redeem a code. DoOpen fills the fixed captions, OnExchangeBtn sends the entered
 * code with the platform id over HTTP, and OnUseCDKeyCallback reports the server's answer in a
 * pop-up box.
 */
using CysaVel.PB;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIExchangeCodePage : UIPage
    {
        public List<UILabel> m_fixLabels;
        public UIInput m_input;

        protected override void DoOpen()
        {
            this.InitPage();
            base.DoOpen();
        }

        private void InitPage()
        {
            string[] labelKeys = new string[]
            {
                "inputExchangeCode",
                "exchangeRule",
                "return",
                "receive"
            };
            // labelKeys holds four keys, so m_fixLabels must not hold more than four labels.
            for (int i = 0; i < this.m_fixLabels.Count; i++)
            {
                UILabel label = this.m_fixLabels[i];
                label.text = LanguageManager.Instance.GetText("SetUp", labelKeys[i]);
            }
        }

        public void OnExchangeBtn()
        {
            // Only an empty string is refused here; any other text, including spaces, is sent.
            if (this.m_input.value != string.Empty)
            {
                CSUseCDKey request = new CSUseCDKey();
                request.cdkey = this.m_input.value;
                request.channel = PlatformSDK.Instance.PlatformId;
                NetManager.Instance.SendHttp(OpDefine.CSUseCDKey, request, new HttpHandler(this.OnUseCDKeyCallback), null, true, true, NetManager.SEND_TYR_COUNT);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("SetUp", "plsInputExCode"));
            }
        }

        private void OnUseCDKeyCallback(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The input clears on any reply that arrives, whether or not the code was
                // accepted.
                this.m_input.value = string.Empty;
                SCUseCDKey reply = (SCUseCDKey)receiveData.GetPacketBody(OpDefine.SCUseCDKey);
                if (reply.isSuccess)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("SetUp", "exchangeSuc"));
                }
                else
                {
                    // A rejected code shows the server's failCause text as it is.
                    BoxManager.intance.CreatPopMsgBox(reply.failCause);
                }
            }
            else
            {
                // Transport failures go to the shared network error handler along with the
                // request's custom data.
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
    }
}
