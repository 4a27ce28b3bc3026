/*
 * Privacy-policy text page whose OK button runs a registered callback only when the page was
 * opened with the openNotice option set to 1.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
    public class UISecretDesPage : UIPage
    {
        public UILabel m_desLb;
        public UILabel m_okLb;

        private int m_openNotice;
        private Void_Void m_callBack;

        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.Count != 0)
            {
                // A value that fails to parse sets m_openNotice to 0, so the callback is skipped.
                int.TryParse(m_options["openNotice"], out m_openNotice);
            }
            Init();
        }

        public void RegisterCallBack(Void_Void a_callBack)
        {
            m_callBack = a_callBack;
        }

        public void OnClickBtnOK()
        {
            if (m_openNotice == 1 && m_callBack != null)
            {
                m_callBack();
            }
            Close();
        }

        public override void Close()
        {
            // Clears the flag and callback so the next opening starts without them.
            m_openNotice = 0;
            m_callBack = null;
            base.Close();
        }
        private void Init()
        {
            m_desLb.text = LanguageManager.Instance.GetText("login", "secretDes");
            m_okLb.text = LanguageManager.Instance.GetText("common", "OK");
        }
    }
}
