/*
 * Drives the hero star panel. It has a header with name, power and attributes, a swappable stage
 * panel of star and branch-star cells, and a stone progress area that either upgrades the next
 * star or activates a branch star. Init builds the stage panel on first use. Tab clicks on the
 * stage panel call RefreshStone or RefreshBrahStar, which set isStar and the target that
 * OnClickStar later acts on. Branch activation reports back through BranchStarUp, while
 * RefreshStarIsAni chooses between a full rebuild and in-place unlock animations after a star-up.
 */
using UnityEngine;
using System.Collections.Generic;
namespace CysaVel.UI
{
	public class ZhenRongHeroStarInfo : MonoBehaviour 
	{

		public ZhenrongAllAtrShow m_Allatr;
		public UILabel m_heroname;
		public UILabel m_Title;
		public UILabel m_Power;
		public UILabel m_BtnLb;
		public UIRedTip m_starupTip;

		public UILabel m_totleSkill;
		
		public UILabel m_StoneLb;
		public UISlider m_stoneslider;
		public GameObject m_canstar;
		public UILabel m_maxstar;
		public GameObject m_starscreen;
		public UIButton m_starshowbtn;
		public List<ZhenRongChoiceStarCell> m_stars;
		public GameObject m_stargrid;
		public ZhenRongHeroStarCellOneScreen m_stageSceen;
		private Hero m_hero;

		public UILabel m_allherostone;


		/// <summary>
		/// Star last passed to RefreshStone. RefreshStarIsAni compares its stage with the hero's
		/// next star to decide whether the stage panel must be rebuilt.
		/// </summary>
		private int m_pointStar;
		public int m_stage;
		//当前选中是开开关星还是 开分星
		private bool isStar; 
		/// <summary>
		/// Branch star last shown by RefreshBrahStar. OnClickStar reads its gold and stone costs
		/// when isStar is false.
		/// </summary>
		private DictHeroBranchStar.Model m_modle;
		public void Init(Hero h, bool isfirst = true) {
			m_hero = h;
			m_heroname.text = "[" + UICommon.GetHeroColorString(h.Star) + "]" + UICommon.GetHeroStarLvDesc(h.Star) +"[-]";
			m_BtnLb.text = LanguageManager.Instance.GetText("zhenRong", "star");
			m_Title.text = LanguageManager.Instance.GetText("zhenRong", "startitle");
			m_Power.text = "[d99b59]" + LanguageManager.Instance.GetText("zhenRong", "heropowertitle") + ":  [-][ffffff]" + h.FightPower.BaseValue.ToString() + "[-]";
			m_totleSkill.text = LanguageManager.Instance.GetText("zhenRong", "passiveSkill");
			
			
			m_Allatr.Init(m_hero);
			m_starupTip.InitHeroTip(m_hero.Id, TipRedShowType.HeroStarUp);

			// Only the first call builds the choice list and the stage panel. Later calls, such as
			// the one from BranchStarUp, refresh the header and keep the current panel and
			// selection.
			if (isfirst) {
				CreatStarSCreen();
				int starPoint = m_hero.Star < m_hero.GetMaxStar() ? m_hero.Star + 1 : m_hero.GetMaxStar();
				RefreshStar(UICommon.GetHeroStarStage(starPoint));
				RefreshStone(starPoint);
			}
			RefreshAllStone();
		}

		private void RefreshAllStone()
		{
			m_allherostone.gameObject.SetActive(true);
			int starttonenum =  GoodsManager.Instance.GetGoodsNum(GoodsManager.Instance.GetHeroStoneReplaceGoodsId());
			m_allherostone.text = LanguageManager.Instance.GetText("zhenRong", "uni") + ":" + starttonenum; 
		}

		
		
		public void RefreshStarPoint(Hero h) 
		{ 
			// Selects the stage panel's tab from the hero's current star without rebuilding the
			// panel.
			int stage = UICommon.GetHeroCurStar(h.Star);
			m_stageSceen.m_tab.OutChangeTab(stage);
			RefreshAllStone();

		}
		
		private void CreatStarSCreen()
		{
			m_starscreen.gameObject.SetActive(false);
			m_starshowbtn.gameObject.gameObject.transform.localEulerAngles = new Vector3(0,0,0);
			
			for (int i = 0; i < 5; i ++) {
				// The choice cells stand for stars 5, 10, 15, 20 and 25, and each gets
				// OnClcikShowStarList as its callback.
				m_stars[i].Init(m_hero, (i + 1) * 5, new ZhenRongChoiceStarCell.closeCallBACK(OnClcikShowStarList));
			}
			
		}
		
		public void RefreshStar(int stage)
		{
			m_stage = stage;

			UITools.CleanParentChlid(m_stargrid.gameObject);
			
			string pagePath = string.Empty;
			// Stages 1 and 2 share one prefab with the grid at x 0. Stages 3 to 5 each have their
			// own prefab and shift the grid to x 30, keeping y and z. Only stages 1 to 5 set a
			// prefab path.
			switch (stage){
			case 1:
				m_stargrid.transform.localPosition = new Vector3(0, m_stargrid.transform.localPosition.y, m_stargrid.transform.localPosition.z);
				pagePath = "UI/Pages/ZhenRong/ZhenRongHeroStarCellOneScreen";
				break;
			case 2:
				pagePath = "UI/Pages/ZhenRong/ZhenRongHeroStarCellOneScreen";
				m_stargrid.transform.localPosition = new Vector3(0, m_stargrid.transform.localPosition.y, m_stargrid.transform.localPosition.z);
				break;
			case 3:
				pagePath = "UI/Pages/ZhenRong/ZhenRongHeroStarCellTwoScreen";
				m_stargrid.transform.localPosition = new Vector3(30, m_stargrid.transform.localPosition.y, m_stargrid.transform.localPosition.z);
				break;
			case 4:
				pagePath = "UI/Pages/ZhenRong/ZhenRongHeroStarCellThreeScreen";
				m_stargrid.transform.localPosition = new Vector3(30, m_stargrid.transform.localPosition.y, m_stargrid.transform.localPosition.z);
				break;
			case 5:
				pagePath = "UI/Pages/ZhenRong/ZhenRongHeroStarCellFourScreen";
				m_stargrid.transform.localPosition = new Vector3(30, m_stargrid.transform.localPosition.y, m_stargrid.transform.localPosition.z);
				break;
			}
			
			// m_stageSceen is replaced here, so RefreshStarPoint, RefreshBranchStarIsAni and
			// RefreshStarIsAni act on the newest panel.
			m_stageSceen = UITools.CreatObj(pagePath).GetComponent<ZhenRongHeroStarCellOneScreen>();
			UITools.AddChildSafe(m_stageSceen.gameObject, m_stargrid.gameObject);
			m_stageSceen.Init(m_hero, stage);
		}
		
		public void RefreshStone(int star)
		{
			isStar = true;
			m_pointStar = star;

			if (star == 0) {
				m_canstar.gameObject.SetActive(false);
				m_maxstar.gameObject.SetActive(false);				
				return ;
			}
			// A star already reached shows a reached or max message. The next star shows stone
			// progress. Any later star asks for the earlier one first.
			if (m_hero.Star >= star)
			{
				m_canstar.gameObject.SetActive(false);
				m_maxstar.gameObject.SetActive(true);
				
				if (star >= m_hero.GetMaxStar()) {
					m_maxstar.text = LanguageManager.Instance.GetText("zhenRong", "maxstar");
				} else {
					m_maxstar.text = LanguageManager.Instance.GetText("zhenRong", "starhavepoint");
				}
			}
			else if (star == m_hero.Star + 1) {
				
				m_canstar.gameObject.SetActive(true);
				m_maxstar.gameObject.SetActive(false);
				int needstarnum = m_hero.GetStarUpNeedStone(star);

				// The slider is owned over needed summon stones. With 30 of 50 it is 0.6 and the
				// label reads 30/50 in red, turning green once the owned count reaches the need.
				m_stoneslider.value = (float)GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) / needstarnum;
				if (GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) < needstarnum) {
					m_StoneLb.text = "[DE5454]" + GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) + "[-]/" + needstarnum;
				} else {
					m_StoneLb.text = "[64E591]" + GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) + "[-]/" + needstarnum;
				}
			}
			else {
				m_canstar.gameObject.SetActive(false);
				m_maxstar.gameObject.SetActive(true);
				m_maxstar.text = LanguageManager.Instance.GetText("zhenRong", "pointbeforeStarNotice");
			}
		}
		
		public void RefreshBrahStar(DictHeroBranchStar.Model m)
		{
			m_modle = m;
			isStar = false;
			m_canstar.gameObject.SetActive(false);
			m_maxstar.gameObject.SetActive(true);
			// Active branch stars show the reached text and locked ones a locked notice. Only
			// unlocked but inactive ones show stone progress against m.needStoneNum.
			if (m_hero.IsBranchStarActive(m.id)) {
				m_maxstar.text = LanguageManager.Instance.GetText("zhenRong", "starhavepoint");
			} 
			else if (!m_hero.IsBranchStarUnlock(m.id))
			{
				m_maxstar.text = LanguageManager.Instance.GetText("zhenRong", "nolockbrahStar");
			}
			else{
				m_canstar.gameObject.SetActive(true);
				m_maxstar.gameObject.SetActive(false);
				int needstarnum = m.needStoneNum;

				m_stoneslider.value = (float)GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) / needstarnum;
				if (GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) < needstarnum) {
					m_StoneLb.text = "[DE5454]" + GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) + "[-]/" + needstarnum;
				} else {
					m_StoneLb.text = "[64E591]" + GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) + "[-]/" + needstarnum;
				}
				
				RefreshAllStone();
			}
		}
		
		public void OnClcikAllShow()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.PASSIVITY_SKILL))
				UIPageManager.Instance.OpenPage("ZhenRong/SkillPassivePage", "heroid=" + m_hero.Id, true);
		}
		
		public void OnClickStar()
		{
			ZhenRongMainPage.SaveOrignalHeroData(m_hero);
			if (isStar) {
				UIPage box = UIPageManager.Instance.OpenPage("ZhenRong/HeroPromoteStarBox", "heroid=" + m_hero.Id, true);
			} else {
				// Branch activation needs enough gold first. With too few summon stones it opens
				// the stone source page instead of sending the request.
				if (AttentionManager.IsEnoughAttention(EconomyEnum.Gold, m_modle.needGoldNum)) {
					if (m_modle.needStoneNum > GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId)) {
						OnClickAddStone();
					}
					else {
						// The current fight power goes along as the custom object, so BranchStarUp
						// can show power before and after.
						HeroManager.Instance.ActiveBranchStar(m_hero, m_modle.id, BranchStarUp, m_hero.FightPower.BaseValue);
					}
				}

			}
		}

		private void BranchStarUp(int errorCode, Hero hero, object extraObj, object customObj){
			// Only errorCode 0 updates the UI; any other code leaves the panel as it was.
			if (errorCode == 0) {
				ZhenRongMainPage page = UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage") as ZhenRongMainPage;
				if (page != null) {
					page.OpenEffect(ZhenRongMainPage.ShowInfo.BranchStar);
				}
				BoxManager.intance.CreatPowerShowBox((int)customObj, hero.FightPower.BaseValue);

				// Re-initialising without a rebuild keeps the current stage panel. The newly
				// active branch cell is then refreshed and selected.
				Init(hero, false);
				RefreshBrahStar(Hero.GetHeroBranchStarModel(RefreshBranchStarIsAni()));	
			}
		}
		
		public int RefreshBranchStarIsAni()
		{
			// Refreshes each cell marked inactive that the hero now reports active, and returns
			// the id of the last such cell, or 0 when none changed.
			int index = 0;
			foreach (ZhenRongStarCell cell in m_stageSceen.m_addAtrs) {
				if (!cell.m_isactive){
					if (m_hero.IsBranchStarActive(cell.m_branchStar.id)) {
						cell.RefreshBranchStar(m_hero);
						index = cell.m_branchStar.id;
					}
				}
			}
			return index;
		}
		bool IsCanUpStar()
		{
			// Checks run in order: level, max star, stones, gold. The first failure shows its
			// message and leaves the result false. Stones count both summon stones and replacement
			// goods, so 20 plus 15 meets a need of 35.
			bool score = false;
			if (m_hero.Level < m_hero.GetStarUpNeedLevel(m_hero.Star + 1)) {
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "needheroLv") + m_hero.GetStarUpNeedLevel(m_hero.Star + 1));
			}
			else if (m_hero.IsStarMax()) {
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "isMaxStar"));
			}
			else {
				int heroItemNum = GoodsManager.Instance.GetGoodsNum(GoodsManager.Instance.GetHeroStoneReplaceGoodsId());
				if (GoodsManager.Instance.GetGoodsNum(m_hero.SummonGoodsId) + heroItemNum  < m_hero.GetStarUpNeedStone(m_hero.Star + 1)) {
					UICommon.OpenGoodsGetInfoPage(m_hero.SummonGoodsId, m_hero.GetStarUpNeedStone(m_hero.Star + 1));
				} else if (m_hero.GetStarUpNeedGold(m_hero.Star + 1) > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Gold)) {
					BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unMoney"));
				} else 
				{
					score = true;
				}
			}
			return score;
		}
		public void OnClickAddStone()
		{
			UICommon.OpenGoodsGetInfoPage(m_hero.SummonGoodsId);
		}
		
		public void OnClcikShowStarList()
		{
			// Toggles the star choice list and flips the button 180 degrees about x to match the
			// open state.
			if (m_starscreen.gameObject.activeSelf) {
				m_starscreen.gameObject.SetActive(false);
				m_starshowbtn.gameObject.gameObject.transform.localEulerAngles = new Vector3(0,0,0);
			}
			else {
				m_starscreen.gameObject.SetActive(true);
				m_starshowbtn.gameObject.gameObject.transform.localEulerAngles = new Vector3(180,0,0);
			}
		}

		public void RefreshStarIsAni(Hero h)
		{
			// At max star, or when the next star falls in a later stage than the last selected
			// star, the whole panel is rebuilt through Init. Otherwise only the current stage
			// panel plays unlock animations for stars below the next one.
			if (h.Star >= h.GetMaxStar()) {
				Init(h);
			}
			else if (UICommon.GetHeroStarStage(h.Star + 1) > UICommon.GetHeroStarStage(m_pointStar)) {
				Init(h);
			}
			else 
				m_stageSceen.IsOpenAni(h.Star + 1);
		}
	}	
}
