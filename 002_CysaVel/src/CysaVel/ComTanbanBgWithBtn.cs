/*
 * Dialog frame with either a Cancel and OK pair or a single OK button, each click routed to a
 * callback registered by the caller. SetBtnType chooses which buttons are active and fills their
 * localized labels, so call it before showing the dialog. Until then the buttons keep whatever
 * active state and text they already had. Both OK buttons invoke the same OK callback; close and
 * cancel each have their own.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel
{
    public class ComTanbanBgWithBtn : MonoBehaviour {
        public UIWidget m_root;
        public UILabel m_labTitle;

        private Void_Void m_closeBtnCB;
        private Void_Void m_OKBtnCB;
        private Void_Void m_CancelBtnCB;

        public GameObject m_btnCancel;
        public GameObject m_btnOK;
        public GameObject m_btnOKOnly;
        public UILabel m_labCancel;
        public UILabel m_labOK;
        public UILabel m_labOKOnly;
        private BTN_TYPE m_btnTYpe = BTN_TYPE.TWO_BTN;

        public void SetSize(int width,int height)
        {
            m_root.width = width;
            m_root.height = height;
        }

        private void InitText()
        {
            m_labCancel.text = LanguageManager.Instance.GetText("common", "cancel");
            m_labOK.text = LanguageManager.Instance.GetText("common", "OK");
            m_labOKOnly.text = LanguageManager.Instance.GetText("common", "OK");
        }

        public void SetTitle(string title)
        {
            m_labTitle.text = title;
        }

        public void SetBtnType(BTN_TYPE type)
        {
            m_btnTYpe = type;
            // TWO_BTN shows Cancel and OK, ONE_BTN shows only the single OK button, and a value
            // that is neither hides all three.
            m_btnCancel.SetActive(type == BTN_TYPE.TWO_BTN);
            m_btnOK.SetActive(type == BTN_TYPE.TWO_BTN);
            m_btnOKOnly.SetActive(type == BTN_TYPE.ONE_BTN);

            InitText();
        }

        /// <summary>
        /// 关闭按钮回调
        /// </summary>
        public void OnCloseBtnClick()
        {
            // Each click handler does nothing while its callback is unset.
            if (m_closeBtnCB != null)
            {
                m_closeBtnCB();
            }
        }

        public void SetCloseBtnCB(Void_Void func)
        {
            m_closeBtnCB = func;
        }

        public void SetOKBtnCB(Void_Void func)
        {
            m_OKBtnCB = func;
        }

        public void SetCancelBtnCB(Void_Void func)
        {
            m_CancelBtnCB = func;
        }

        public void OnOKClick()
        {
            if (m_OKBtnCB != null)
            {
                m_OKBtnCB();
            }
        }

        public void OnCancelClick()
        {
            if (m_CancelBtnCB != null)
            {
                m_CancelBtnCB();
            }
        }

        /// <summary>
        /// This button shares m_OKBtnCB with the two-button OK, so one SetOKBtnCB call covers both
        /// layouts.
        /// </summary>
        public void OnOkOnlyClick()
        {
            if (m_OKBtnCB != null)
            {
                m_OKBtnCB();
            }
        }
    }
}
