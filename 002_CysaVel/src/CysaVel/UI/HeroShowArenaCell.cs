/*
 * Configures the shared HeroShowCell held in herocellModel for the arena team screen. Each
 * override runs the base hook first and then adjusts that cell. Red points show only the summon
 * tip. Init branches on whether the player owns the hero: owned heroes get an in-team marker read
 * from the UIBattleShowHero page, and unowned ones may show a summon-ready state. A click is
 * refused while the hero helps another player.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class HeroShowArenaCell:HeroShowBaseCell
	{
		public HeroShowArenaCell()
		{

		}

		public override void InitRedPointBase ()
		{
			base.InitRedPointBase ();
			herocellModel.m_heroTip.HideTip ();
			herocellModel.m_heroTipSummon.InitHeroTip (herocellModel.m_HeroId, TipRedShowType.HeroSummon);
		}

		public override void InitBase ()
		{
			base.InitBase ();
			// Owned heroes are drawn in full colour before MineHero runs; unowned heroes skip the
			// gray reset.
			if (HeroManager.Instance.IsOwnHero (herocellModel.m_Hero.Id))
			{
				UITools.GrayObj(herocellModel.gameObject,false);
				herocellModel.MineHero ();
			}
			else
			{
				herocellModel.NoneMineHero (herocellModel.m_Hero);
			}
		}

		public override void MineHeroBase ()
		{
			base.MineHeroBase ();
			// Team membership comes from the open UIBattleShowHero page, so that page must be
			// registered when this runs.
			UIBattleShowHero page = UIPageManager.Instance.GetPage ("Fuben/UIBattleShowHero") as UIBattleShowHero;
			if (herocellModel.IsInTeam (page.m_Team))
			{
				herocellModel.m_IsBattle.gameObject.SetActive (true);
				herocellModel.SetHeroMash (EHeroShowMashReason.Battle, true);
				herocellModel.m_IsHeroBattle.gameObject.SetActive (false);
			}
			else
			{
				herocellModel.m_IsBattle.gameObject.SetActive (false);
				herocellModel.SetHeroMash (EHeroShowMashReason.Battle, false);
				herocellModel.m_IsHeroBattle.gameObject.SetActive (false);
			}
			herocellModel.ShowHelpFightTip (true);
		}

		public override void NoMineHeroBase ()
		{
			base.NoMineHeroBase ();
			// Both counts are cast to float before comparing. For example, 30 owned goods against
			// a required 30 is enough.
			if ((float)GoodsManager.Instance.GetGoodsNum(HeroManager.Instance.GetHero (herocellModel.m_HeroId).SummonGoodsId) >= (float)HeroManager.Instance.GetHero (herocellModel.m_HeroId).SummonGoodsNum)
			{
				herocellModel.m_GetInfo.text = LanguageManager.Instance.GetText("zhenRong","sumTitle");
				// The get button is shown but its collider is off, so it marks the state without
				// taking clicks.
				herocellModel.m_Get.GetComponent<BoxCollider> ().enabled = false;
				herocellModel.m_Get.SetActive (true);
				herocellModel.StartCoroutine (herocellModel.OpenEffect ());
			}
		}

		public override void OnClickHeroBase ()
		{
			base.OnClickHeroBase ();
			if (herocellModel.m_Hero.HelpFight != null && herocellModel.m_Hero.HelpFight.EquipState == EHeroHelpFightState.HELP_OTHER)
			{
				//弹窗
				BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText("HelpFight","heroInHelp"));
				return;
			}
			herocellModel.BattleEnter ();
		}
	}
}
