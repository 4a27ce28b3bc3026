/*
 * Lets the player pick a country, either Jin or Qi by tapping an icon, or a random one through the
 * TianMing button, and passes the pick to a confirmation tip box page as a "type=N" parameter. The
 * current pick is kept in m_selectedCountry, which is set only through the SelectedCountryType
 * setter; that setter also moves the highlight sprite. When a system pick succeeds, a result page
 * opens on top. Once that page is removed as a cover, this page closes itself and opens the
 * country main page.
 */
namespace CysaVel.UI
{
	using UnityEngine;

	public class UIChoiceCountry:UIPage
	{
		public UILabel m_Decs;
		public UISprite m_selectedSp;
		public UILabel m_backLb;
		public UILabel m_choiceLb;

		private DictCountryEnum m_selectedCountry;

		protected override void DoOpen()
		{
			base.DoOpen ();
			Init ();
		}

		public override void Close ()
		{
			base.Close ();
		}

		public void Init()
		{
			m_backLb.text = LanguageManager.Instance.GetText ("country","backSpace");
			m_choiceLb.text = LanguageManager.Instance.GetText ("country","chooseCountry");
			m_Decs.text = LanguageManager.Instance.GetText ("country","changeCountryDecs");
			// The highlight starts hidden and shows only after a Jin or Qi click sets
			// SelectedCountryType.
			m_selectedSp.gameObject.SetActive (false);
		}

		/// <summary>
		/// 选中Icon 显示默认Country
		/// </summary>
		public DictCountryEnum SelectedCountryType
		{
			set
			{
				m_selectedCountry = value;
				// Jin puts the highlight on the left (x -191) and Qi on the right (x 191). Any
				// other value hides it, and OnClickChoose later refuses that value.
				switch(m_selectedCountry)
				{
				case DictCountryEnum.Jin:
					m_selectedSp.gameObject.SetActive(true);
					m_selectedSp.transform.localPosition = new Vector3(-191,-10,0);
					break;
				case DictCountryEnum.Qi:
					m_selectedSp.gameObject.SetActive(true);
					m_selectedSp.transform.localPosition = new Vector3(191,-10,0);
					break;
				default:
					m_selectedSp.gameObject.SetActive(false);
					break;
				}
			}
		}


		/// <summary>
		/// 选中齐国
		/// </summary>
		public void OnClickQiCountry()
		{
			SelectedCountryType = DictCountryEnum.Qi;
		}


		/// <summary>
		/// 选中晋国
		/// </summary>
		public void OnClickJinCountry()
		{
			SelectedCountryType = DictCountryEnum.Jin;
		}

		/// <summary>
		/// 点击天命按钮
		/// </summary>
		public void OnClickTianMing()
		{
			// type = -1 随机到各国
			int countryType = -1;
			// -1 gives "type=-1", the same parameter format that OnClickChoose builds from a real
			// country's enum number.
			string param = "type=" + countryType.ToString();
			UICountryChoseTipBox tipPage = UIPageManager.Instance.OpenPage ("CountryBattle/UICountryChoseTipBox",param,true) as UICountryChoseTipBox;
		}

		/// <summary>
		/// 天命 的cb
		/// </summary>
		/// <param name="errorCode">Error code.</param>
		/// <param name="extraObj">Extra object.</param>
		/// <param name="customObj">Custom object.</param>
		public void OnChooseBySystemCallBack(int errorCode, object extraObj, object customObj)
		{
			// Nonzero error codes are ignored, so a failed pick leaves this page open with no
			// message.
			if (errorCode == 0)
			{
				// 选国成功，打开动画界面
				UIPage page = UIPageManager.Instance.OpenPage ("CountryBattle/UIChooseCountryResultShow", string.Empty, true);
				if (page) 
				{
					UIChooseCountryResultShow showPage = (UIChooseCountryResultShow)page;
					showPage.Init (CountryManager.Instance.CurCountryInfo.CountryType);
				}
			}
		}

		/// <summary>
		/// 点击选择国家
		/// </summary>
		public void OnClickChoose()
		{
			switch (m_selectedCountry)
			{
			case DictCountryEnum.Jin:
			case DictCountryEnum.Qi:
				
				int countryType = (int)m_selectedCountry;
				string param = "type=" + countryType.ToString();
				UICountryChoseTipBox tipPage = UIPageManager.Instance.OpenPage ("CountryBattle/UICountryChoseTipBox",param,true) as UICountryChoseTipBox;
				break;
			default:
				// With no country chosen yet, a pop-up asks the player to choose first, and no tip
				// box opens.
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText ("country","chooseCountryFirst"));
				break;
			}
		}

		// 当覆盖层被移除时调用这个方法
		public override void OnCoverPageRemove (UIPage coverPage)
		{
			base.OnCoverPageRemove (coverPage);

			var removeFlag = false;
			if (coverPage.Name != null)
			{
				switch (coverPage.Name)
				{
				case "CountryBattle/UIChooseCountryResultShow":
					removeFlag = true;
					break;
				}
			}

			// Only the removal of the result page closes this page; other cover pages leave it
			// open.
			if (removeFlag == true)
			{
				Close ();
				UICountryBattleMain.OpenCountryMainPage ();
			}
		}
	}
}
