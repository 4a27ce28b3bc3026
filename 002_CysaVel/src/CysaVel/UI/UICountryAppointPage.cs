/*
 * Clears the old rows, then fills the appointment list with one UICountryAppointCell per player,
 * all for the same title.
 */
namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class UICountryAppointPage : UIPage
	{
		public UIScrollView m_ScrollView;
		public UIGrid m_Grid;

		private List<PreviewPlayerSimple> m_Players;

		public void Init(List<PreviewPlayerSimple> players,DictCountryTitleEnum officialTitle)
		{
			UITools.CleanParentChlid (m_Grid.gameObject);
			m_Players = players;
			for (int index = 0; index < m_Players.Count; index++)
			{
				GameObject obj = UITools.CreatObj ("UI/Pages/CountryBattle/UICountryAppointCell");
				if (obj)
				{
					UICountryAppointCell page = obj.GetComponent<UICountryAppointCell> ();
					if (page)
					{
						page.Init (m_Players[index],officialTitle,m_ScrollView);
					}
				}

				UITools.AddChild (obj,m_Grid.gameObject);
			}
			// Enabling the grid and calling Reposition lays out the newly added rows.
			m_Grid.enabled = true;
			m_Grid.Reposition ();
		}
	}
}
