/*
 * Shows a confirmation page that offers to continue an automatic attribute reset on a talisman
 * toward a chosen list of target attribute ids. The static OpenPage opens the page through the
 * page manager, fills its three labels with localized text via Init, and stores a caller-supplied
 * callback together with the ids. Pressing continue closes the page and then hands the stored ids
 * back to that callback, while cancel only closes it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    //宝物调整 确认界面
    public class UITalismanConfirmPage : UIPage
    {
        public UILabel m_contentLb;
        public UILabel m_cancelResetLb;
        public UILabel m_confirmLb;

        /// <summary>
        /// Callbacks receive the same list instance that was passed to SetContinueCallBack.
        /// </summary>
        public delegate void AutoResetAttList(List<int> ids);
        public AutoResetAttList m_continueResetCallBack;
        private List<int> m_talismanTargetAttId;
        public void Init()
        {
            m_contentLb.text = LanguageManager.Instance.GetText("Talisman", "getTargetResetAtt");
            m_confirmLb.text = LanguageManager.Instance.GetText("Talisman", "continueSp");
            m_cancelResetLb.text = LanguageManager.Instance.GetText("common", "cancel");
        }

        public void SetContinueCallBack(AutoResetAttList callBack, List<int> ids)
        {
            m_talismanTargetAttId = ids;
            m_continueResetCallBack = callBack;
        }
        public void CallContinueCallBack()
        {
            if (m_continueResetCallBack != null)
            {
                m_continueResetCallBack(m_talismanTargetAttId);
            }
        }

        public void OnClickCancel()
        {
            Close();
        }

        public void OnClickContinueReset()
        {
            // Close runs first and the callback second, so anything the callback starts happens
            // after this page has been closed.
            Close();
            CallContinueCallBack();
        }


        /// <summary>
        /// If the page manager returns null, or the page has no UITalismanConfirmPage component,
        /// neither Init nor SetContinueCallBack runs, so no callback is stored and continue has
        /// nothing to call.
        /// </summary>
        public static void OpenPage(AutoResetAttList callBack, List<int> targetIds)
        {
            UIPage page = UIPageManager.Instance.OpenPage("Talisman/UITalismanConfirmPage", string.Empty, true);
            if (page != null)
            {
                UITalismanConfirmPage confirmPage = page.GetComponent<UITalismanConfirmPage>();
                if (confirmPage != null)
                {
                    confirmPage.Init();
                    confirmPage.SetContinueCallBack(callBack, targetIds);
                }

            }
        }
    }
}
