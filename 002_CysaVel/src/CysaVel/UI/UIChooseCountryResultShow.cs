	/*
	 * Shows the chosen country's result view and, on confirm, ends the whole selection flow. Init
	 * must run before the page is shown: it empties m_countryShow and instantiates the Jin or Qi
	 * prefab into it, leaving it empty for any other value. Confirming opens the country main
	 * page, then closes this page, the choice page and the tip box.
	 */
	namespace CysaVel.UI
	{
		using UnityEngine;

		public class UIChooseCountryResultShow : UIPage
		{
			public GameObject m_countryShow;
			public UILabel m_comfirmLb;

			public void Init(DictCountryEnum country)
			{
				UITools.CleanParentChlid (m_countryShow);
				switch (country) 
				{
				case DictCountryEnum.Jin:
					GameObject jinObj = UITools.CreatObj ("UI/Pages/CountryBattle/UIChooseCountryJin");
                    UITools.AddChild(jinObj, m_countryShow);
                    jinObj.transform.localPosition = Vector3.zero;
					break;
				case DictCountryEnum.Qi:
					GameObject qiObj = UITools.CreatObj ("UI/Pages/CountryBattle/UIChooseCountryQi");
                    UITools.AddChild(qiObj, m_countryShow);
                    qiObj.transform.localPosition = Vector3.zero;
					break;
				default:
					break;
				}

				m_comfirmLb.text = LanguageManager.Instance.GetText ("common","OKSpace");
			}

			public void OnClickComfirm()
			{
				// 开启国家主界面
				UICountryBattleMain.OpenCountryMainPage ();

				// The choice page and tip box are closed only if the page manager still returns
				// them; the as-casts skip a page of another type.
				this.Close ();

				var waitCloseMenus = UIPageManager.Instance.GetPage ("CountryBattle/UIChoiceCountry");
				if (waitCloseMenus != null)
				{
					var choicePage = waitCloseMenus as UIChoiceCountry;
					if (choicePage != null)
					{
						choicePage.Close ();
					}
					waitCloseMenus = null;
				}

				waitCloseMenus = UIPageManager.Instance.GetPage ("CountryBattle/UICountryChoseTipBox");
				if (waitCloseMenus != null)
				{
					var tipPage = waitCloseMenus as UICountryChoseTipBox;
					if (tipPage != null)
					{
						tipPage.Close ();
					}
				}
			}
		}
	}
