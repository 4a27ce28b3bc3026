/*
 * Shows one stage of a hero's star track: five star cells numbered from (stage - 1) * 5 + 1, plus
 * a row of branch-star cells for the same star range. Init fills the cells, picks the starting tab
 * and hides branch cells that have no model. Tab changes are routed to the star info panel on the
 * main page. The two animation methods play unlock effects on cells whose state has changed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
	public class ZhenRongHeroStarCellOneScreen:MonoBehaviour 
	{
		public List<ZhenRongStarCell> m_stars;	

		public List<ZhenRongStarCell> m_addAtrs;
		public UITab m_tab;
		private Hero m_hero;
		public void Init(Hero h, int stage) 
		{
			m_hero = h;
			// Stage 2 gives the five cells stars 6 to 10.
			for (int i = 1; i <= 5; i++) {
				m_stars[i - 1].Init (h, (stage - 1) * 5 + i);
			}
			
			// The target star is the next one, capped at the maximum. When it lies in this stage
			// its tab is preselected; otherwise the first tab is.
			int starPoint = h.Star < h.GetMaxStar() ? h.Star + 1 : h.GetMaxStar();
			if (stage == UICommon.GetHeroStarStage(starPoint)) {
				m_tab.Init(UICommon.GetHeroCurStar(starPoint) - 1, new UITab.TabChange(OnToggleCallBack));
			} else {
				m_tab.Init(0, new UITab.TabChange(OnToggleCallBack));
			}
			
			List<DictHeroBranchStar.Model> models = h.GetBranchStarIds((stage - 1) * 5 + 1, 5 * stage);
			for (int i = 0; i < m_addAtrs.Count; i++) {
				if (models.Count > i) {
					m_addAtrs[i].Init(h, models[i]);
				}
				else {
					m_addAtrs[i].gameObject.SetActive(false);
				}
			}
			
			UITools.UpdateDepeth(gameObject);
			
		}

		public bool OnToggleCallBack(int index)
		{
			// Tab indices 0 to 4 are the five star cells, and index 5 and up map to branch cells,
			// so index 6 is m_addAtrs[1].
			if (index >= 5) {
				NoticeRefreshBrachStar(m_addAtrs[index - 5].m_branchStar);
			} else {
				NoticeRefreshStarInfo(m_stars[index].m_star);
			}
			return true;
		}
		private void NoticeRefreshBrachStar(DictHeroBranchStar.Model m)
		{
			ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
			GameObject o = page.GetShowGm(ZhenRongMainPage.ShowInfo.STAR);
			if (o != null) {
				ZhenRongHeroStarInfo starInfo = o.GetComponent<ZhenRongHeroStarInfo>();
				starInfo.RefreshBrahStar(m);
			}
		}
		
		private void NoticeRefreshStarInfo(int star)
		{
			ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
			GameObject o = page.GetShowGm(ZhenRongMainPage.ShowInfo.STAR);
			if (o != null) {
				ZhenRongHeroStarInfo starInfo = o.GetComponent<ZhenRongHeroStarInfo>();
				starInfo.RefreshStone(star);
			}
			
		}
		public void IsOpenAni(int curstar)
		{
			for (int i = 0; i < 5; i ++) {
				// Plays the unlock animation only for cells that are still locked and whose star
				// is below curstar.
				if (!m_stars[i].isunLock && m_stars[i].m_star <curstar) {
					m_stars[i].OpenStarAni();
				}
			}
		}
		public void IsOpenBranchStarAni(int curstar)
		{
			for (int i = 0; i < m_addAtrs.Count; i ++) {
				// A branch cell animates when it is still shown locked but the hero now reports
				// its branch star unlocked.
				if (!m_addAtrs[i].isunLock && m_hero.IsBranchStarUnlock(m_addAtrs[i].m_branchStar.id)) {
					m_addAtrs[i].OpenStarAni();
				}
			}
		}
	}
}
