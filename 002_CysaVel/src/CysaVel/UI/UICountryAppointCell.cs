	/*
	 * One row in the official-appointment list, showing a player's name, fight power and captain
	 * hero icon. Its button asks CountryManager to give that player the title the row was built
	 * with. A successful reply closes the appointment page and refreshes the officials on the
	 * country battle main page.
	 */
	using System.Collections.Generic;

namespace CysaVel.UI
{
	using UnityEngine;

	public class UICountryAppointCell : MonoBehaviour
	{
		private const float ICONSIZE = 90;

		public UILabel m_HeroNameLb;
		public UILabel m_FightPowerLb;
		public UIWidget m_HeroWg;
		public UILabel m_AppointLb;
		public UIDragScrollView m_DragScrollView;

		private PreviewPlayerSimple m_Player;

		private DictCountryTitleEnum m_Title;

		public void Init(PreviewPlayerSimple player,DictCountryTitleEnum officialTitle, UIScrollView scrollView = null)
		{
			m_Player = player;
			m_Title = officialTitle;

			m_AppointLb.text = LanguageManager.Instance.GetText ("country","appointBtn");
			// NGUI markup colours the power title and italicises the number; each [-] closes the
			// tag before it.
			m_FightPowerLb.text = "[E9CD94FF]" + LanguageManager.Instance.GetText ("arena","powerTitle") + "[-][i]" + player.FightPower.ToString () + "[-]";
			m_HeroNameLb.text = m_Player.Name;

			Dictionary<int,Hero> heros = m_Player.Heros;
			// An icon is added only when the player has heroes and the entry at CaptainHeroId is
			// not null; it is then sized to ICONSIZE, 90 by 90.
			if(heros.Count > 0)
			{
				Hero captain = heros[m_Player.CaptainHeroId];
				if (captain != null)
				{
					HeroIcon icon = IconFact.CreateHeroIcon (captain, null);
					icon.ShowInnerStar = true;
					icon.ShowLevel = true;
					UITools.AddChildAutoDepth(icon.gameObject, m_HeroWg);
					icon.SetSize (ICONSIZE,ICONSIZE);
				}
			}


			// Giving the list's scroll view to the row's drag component lets a drag that starts on
			// the row scroll the list.
			if (scrollView != null)
				m_DragScrollView.scrollView = scrollView;
		}

		public void OnClickAppoint()
		{
			CountryManager.Instance.AppointOrDismissOfficials (m_Player.Uid,m_Title,OnAppointCallBack,null);
		}

		public void OnAppointCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				// 派遣成功
				UIPage page= UIPageManager.Instance.GetPage("CountryBattle/UICountryAppointPage");
				page.Close ();
				UICountryBattleMain mainPage =UIPageManager.Instance.GetPage("CountryBattle/UICountryBattleMain") as UICountryBattleMain;
				mainPage.ReFreshOfficalCellData ();
			}
		}

		public class OfficeInfo
		{
			public int newOfficeId;
			public int oldOfficeId;
		}
	}
}
