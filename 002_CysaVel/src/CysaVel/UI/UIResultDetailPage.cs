/*
 * Result-detail page that lists per-hero battle details in two scrolling grids, one for the
 * player's side and one for the enemy's. DoOpen sets the two localized titles. Init dispatches on
 * DetailType: only FUBEN fills the grids, from FubenManager's current battle info, while ARENA
 * leaves them untouched.
 */
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIResultDetailPage : UIPage
	{
		public UIScrollView m_MyScol;

		public UIScrollView m_EnemyScol;

		public UIGrid m_MyGrid;

		public UIGrid m_EnemyGrid;

		public UILabel m_myTitle;

		public UILabel m_enemyTitle;

		protected override void DoOpen()
		{
			base.DoOpen();
			this.m_myTitle.text = LanguageManager.Instance.GetText("lastZh", "myAtk");
			this.m_enemyTitle.text = LanguageManager.Instance.GetText("lastZh", "enemyAtk");
		}

		public void Init(UIResultDetailPage.DetailType type)
		{
			UIResultDetailPage.DetailType detailType = type;
			if (detailType != UIResultDetailPage.DetailType.ARENA)
			{
				if (detailType == UIResultDetailPage.DetailType.FUBEN)
				{
					this.InitFuben();
				}
			}
		}

		/// <summary>
		/// Both grids are cleared before filling. Each own hero gets a DetailMyHeroCell initialised
		/// with InitMy, and each enemy hero gets a DetailEnemyHeroCell initialised with Init. The
		/// grids are repositioned before their scroll views call ResetPosition, so the scroll
		/// bounds match the new layout.
		/// </summary>
		private void InitFuben()
		{
			FubenBattleInfo curBattleInfo = FubenManager.Instance.CurBattleInfo;
			UITools.CleanParentChlid(this.m_MyGrid.gameObject);
			UITools.CleanParentChlid(this.m_EnemyGrid.gameObject);
			foreach (EngineHero myHero in curBattleInfo.MyPlayerInfo())
			{
				GameObject myHeroCell = UITools.CreatObj("UI/Pages/BattleResult/DetailMyHeroCell");
				myHeroCell.GetComponent<DetailHeroCell>().InitMy(myHero);
				UITools.AddChild(myHeroCell.gameObject, this.m_MyGrid.gameObject);
			}
			foreach (EngineHero enemyHero in curBattleInfo.EnemyPlayerInfo())
			{
				GameObject enemyHeroCell = UITools.CreatObj("UI/Pages/BattleResult/DetailEnemyHeroCell");
				enemyHeroCell.GetComponent<DetailHeroCell>().Init(enemyHero);
				UITools.AddChild(enemyHeroCell.gameObject, this.m_EnemyGrid.gameObject);
			}
			this.m_MyGrid.enabled = true;
			this.m_MyGrid.Reposition();
			this.m_MyScol.enabled = true;
			this.m_MyScol.ResetPosition();
			this.m_EnemyGrid.enabled = true;
			this.m_EnemyGrid.Reposition();
			this.m_EnemyScol.enabled = true;
			this.m_EnemyScol.ResetPosition();
		}

		public enum DetailType
		{
			FUBEN,
			ARENA
		}
	}
}
