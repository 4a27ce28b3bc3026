/*
 * Shows a cooldown countdown on the button each frame once KingCallManager has recorded a call. A
 * click shows a localized cooldown tip while cooling down, and otherwise asks KingCallManager to
 * check the call situation with no callbacks.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UII_KingsCallBtn : MonoBehaviour
    {
        public KingsCallBtnCrl m_ctrl;
        public GameObject m_sprite;
        public UILabel m_cdWord;

        void Update()
        {
            // A LastCallTime of zero or less skips the refresh, so the label keeps its existing
            // text until a call is recorded.
            if (KingCallManager.Instance.LastCallTime > 0)
            {
                m_cdWord.text = KingCallManager.Instance.CoolDownString;
            }
        }

        /// <summary>
        /// 打开页面
        /// </summary>
        public void OnOpen()
        {
            m_sprite.SetActive(true);
        }
        /// <summary>
        /// 关闭页面
        /// </summary>
        public void OnClose()
        {
        }

        /// <summary>
        /// 点击活动按钮
        /// </summary>
        public void OnBtnClick()
        {
            if (!KingCallManager.Instance.IsCoolDownFinish)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("KingsCall", "cooldowntip"));
                return;
            }
            KingCallManager.Instance.SendCheckKingCallSituation(null, null);
        }
    }
}
