/*
 * Rules page that fills its single label with the localized country rule text each time it opens.
 */
namespace CysaVel.UI
{
    public class UICountryRulePage : UIPage
    {
        public UILabel m_contentLb;

        public void Init()
        {
            this.m_contentLb.text = LanguageManager.Instance.GetText("country", "countryRule");
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            this.Init();
        }
    }
}
