/*
 * Frame component for a panel: it sizes its root widget, sets a title, toggles the inner
 * background and forwards a close-button click to a callback registered by the caller.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel
{
    public class ComTanbanBg : MonoBehaviour
    {
        public UIWidget m_root;
        public UILabel m_labTitle;
        public UISprite m_titleBg;
        public UISprite m_innerBg;
        public UILabel m_text;

        private Void_Void m_closeBtnCB;

        public void SetSize(int width, int height)
        {
            m_root.width = width;
            m_root.height = height;
        }

        public void SetTitle(string title)
        {
            
            m_labTitle.text = title;
        }

        public void SetTitleBgLength(int len)
        {
        }

        /// <summary>
        /// 关闭按钮回调
        /// </summary>
        public void OnCloseBtnClick()
        {
            // With no callback registered, a click does nothing.
            if (m_closeBtnCB != null)
            {
                m_closeBtnCB();
            }
        }

        public void SetCloseBtnCB(Void_Void func)
        {
            m_closeBtnCB = func;
            // Registering the callback also sets the body label to the localized OK text from the
            // common table.
            m_text.text = LanguageManager.Instance.GetText("common","OK");
        }

        public void SetInnerBgVisible(bool b)
        {
            m_innerBg.gameObject.SetActive(b);
        }
    }
}
