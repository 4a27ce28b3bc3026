/*
 * Update prompt that reads its options on open. Force 1 shows a required app version update and
 * force 2 a required resource download with its size; either one hides cancel and centres confirm.
 * Any other force value keeps both buttons and leaves the content label unchanged. Callbacks come
 * from SetCallBack: confirm closes the page only when it is not forced, while cancel always closes
 * it.
 */
using System;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIUpdateVertionPage : UIPage
    {
        public UILabel m_title;
        public UILabel m_content;
        public UILabel m_confirmWord;
        public UILabel m_cancleWord;
        public GameObject m_confirmBtn;
        public GameObject m_cancleBtn;
        private bool m_isForce;
        private Void_Void m_confimCallBack, m_cancelCallBack;



        protected override void DoOpen()
        {
            m_title.text = LanguageManager.Instance.GetText("login", "downloadResTitle");
            m_confirmWord.text = LanguageManager.Instance.GetText("login", "confirm");
            m_cancleWord.text = LanguageManager.Instance.GetText("login", "cancel");

            if (GetOptionValue("force") == "1")
            {
                m_isForce = true;
                m_cancleBtn.SetActive(false);
                // Moving confirm to x 0 centres it once cancel is hidden.
                m_confirmBtn.transform.localPosition =
                    new Vector3(0, m_confirmBtn.transform.localPosition.y, m_confirmBtn.transform.localPosition.z);
                string version = GetOptionValue("version");
                m_content.text = string.Format(LanguageManager.Instance.GetText("login", "downloadForce"), version);
            }
            else if (GetOptionValue("force") == "2")
            {
                m_isForce = true;
                m_cancleBtn.SetActive(false);
                m_confirmBtn.transform.localPosition =
                    new Vector3(0, m_confirmBtn.transform.localPosition.y, m_confirmBtn.transform.localPosition.z);
                int size = Convert.ToInt(GetOptionValue("size"));
                m_content.text = string.Format(LanguageManager.Instance.GetText("login", "downloadResContent"),
                    GetDownloadSize(size));
            }

            base.DoOpen();
        }

        public void OnConfirmBtn()
        {
            if (m_confimCallBack != null)
            {
                m_confimCallBack();
            }
            if (!m_isForce)
            {
                Close();
            }
        }

        public void OnCancelBtn()
        {
            if (m_cancelCallBack != null)
            {
                m_cancelCallBack();
            }

            Close();
        }

        public void SetCallBack(Void_Void confimCallBack, Void_Void cancelCallBack)
        {
            m_confimCallBack = confimCallBack;
            m_cancelCallBack = cancelCallBack;
        }


        /// <summary>
        /// Uses steps of 1000, not 1024, so 2500 gives "2.50K" and 1000 stays "1000B". The second
        /// step works on the integer-divided size, so 1234567 becomes 1234 and prints "1.23M".
        /// </summary>
        public static string GetDownloadSize(long _size)
        {
            string dealsize = _size.ToString() + "B";
            if (_size > 1000)
            {
                float newSize = _size/1000.0f;
                dealsize = string.Format("{0:f2}", newSize) + "K";
                _size /= 1000;
            }
            if (_size > 1000)
            {
                float newSize = _size/1000.0f;
                dealsize = string.Format("{0:f2}", newSize) + "M";
            }
            return dealsize;

        }
    }
}
