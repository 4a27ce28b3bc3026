/*
 * Login page that asks for an account name: InitData fills the input and stores the callback, and
 * OnLoginBtn hands a non-empty entry to that callback or shows a pop-up when the entry is empty.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class UILoginAccount : UIPage
    {
        public UILabel m_loginWord;
        public UIInput m_input;
        private CallBack m_callBack;

        protected override void DoOpen()
        {
            base.DoOpen();
            this.m_loginWord.text = LanguageManager.Instance.GetText("login", "login");
            this.m_input.defaultText = string.Empty;
        }

        public void InitData(string defaultText, CallBack callBack)
        {
            this.m_input.value = defaultText;
            this.m_callBack = callBack;
        }

        public void OnLoginBtn()
        {
            // An empty entry never reaches the callback, and when no callback has been set a
            // non-empty entry does nothing.
            if (this.m_input.value.Length == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("login", "inputcannotbenull"));
            }
            else if (this.m_callBack != null)
            {
                this.m_callBack(this.m_input.value);
            }
        }

        public delegate void CallBack(string accountName);
    }
}
