/*
 * A prompt page for the mystery shop. On open it fills its text and button captions from localized
 * strings. OnClickGo closes every page except the bottom one and then opens the shop page on the
 * mystery shop tab.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIMysteryShopOpenBox : UIPage
    {
        public UILabel m_contentLb;
        public UILabel m_cancelBtnWord;
        public UILabel m_goBtnWord;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        void Init()
        {
            m_contentLb.text = LanguageManager.Instance.GetText("shop", "mysteryShopGotip");
            m_cancelBtnWord.text = LanguageManager.Instance.GetText("team", "cancel");
            m_goBtnWord.text = LanguageManager.Instance.GetText("team", "goThere");
        }

        public void OnClickGo()
        {
            UIPageManager.Instance.ClosePagesRetainBottom();
            // The shop type is passed as "type=" plus the enum's integer value.
            UIPageManager.Instance.OpenPage("Shop/UIShopPage", "type=" + (int)DictShopTypeEnum.MysteryShop, true);
        }
    }
}
