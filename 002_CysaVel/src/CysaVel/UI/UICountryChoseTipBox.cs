/*
 * Confirmation box for joining a country, driven by the integer "type" open option. Jin, Liang and
 * Qi send ChooseCountry for that country, show a tip naming it, and on success close the box and
 * open the result page for the chosen type. Any other value falls back to a system choice, with a
 * different tip and a result page that shows the country the server assigned.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class UICountryChoseTipBox : UIPage
    {
        public UILabel m_ConfirmLb;
        public UILabel m_CancelLb;
        public UILabel m_TipLb1;
        public UILabel m_TipLb2;
        private DictCountryEnum m_Type;
        /// <summary>
        /// Set to true only when ChooseCountry succeeds, just before the box closes.
        /// </summary>
        public bool m_IsSever;

        public void Init()
        {
            this.m_ConfirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            this.m_CancelLb.text = LanguageManager.Instance.GetText("common", "thinkTwice");
            string countryName = string.Empty;
            switch (this.m_Type)
            {
                case DictCountryEnum.Jin:
                    countryName = LanguageManager.Instance.GetText("country", "jin");
                    break;

                case DictCountryEnum.Liang:
                    countryName = LanguageManager.Instance.GetText("country", "liang");
                    break;

                case DictCountryEnum.Qi:
                    countryName = LanguageManager.Instance.GetText("country", "qi");
                    break;

                // Other values have no country name to insert, so this case sets a fixed
                // system-choice tip and returns before the formatted tip below.
                default:
                    countryName = string.Empty;
                    this.m_TipLb1.text = LanguageManager.Instance.GetText("country", "choseCountryCannotChangeBySystem");
                    this.m_TipLb2.text = LanguageManager.Instance.GetText("country", "destinyGetRewards");
                    return;
            }
            this.m_TipLb1.text = string.Format(LanguageManager.Instance.GetText("country", "choseCountryCannotChange"), countryName);
            this.m_TipLb2.text = LanguageManager.Instance.GetText("country", "destinyGetRewards");
        }

        /// <summary>
        /// The server picked the country, so the result page reads it from CurCountryInfo instead
        /// of m_Type; this box is not closed here.
        /// </summary>
        public void OnChooseBySystemCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UIChooseCountryResultShow", string.Empty, true);
                if (iPage)
                {
                    UIChooseCountryResultShow show = iPage as UIChooseCountryResultShow;
                    show.Init(CountryManager.Instance.CurCountryInfo.CountryType);
                }
            }
        }

        public void OnClickConfirm()
        {
            switch (this.m_Type)
            {
                case DictCountryEnum.Jin:
                case DictCountryEnum.Qi:
                case DictCountryEnum.Liang:
                    CountryManager.Instance.ChooseCountry(this.m_Type, new LogicDelegate(this.OnConfirmCallBack), null);
                    return;

                default:
                    CountryManager.Instance.ChooseCountryBySystem(new LogicDelegate(this.OnChooseBySystemCallBack), null);
                    return;
            }
        }

        public void OnConfirmCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.m_IsSever = true;
                this.Close();
                // Opened after Close, using m_Type, which Close leaves unchanged.
                UIPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UIChooseCountryResultShow", string.Empty, true);
                if (iPage)
                {
                    UIChooseCountryResultShow show = iPage as UIChooseCountryResultShow;
                    show.Init(this.m_Type);
                }
            }
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            // Whenever any option is present, "type" is read and must be integer text; with no
            // options, m_Type keeps the enum's default value.
            if (base.m_options.Count != 0)
            {
                this.m_Type = (DictCountryEnum) int.Parse(base.m_options["type"]);
            }
            this.Init();
        }
    }
}
