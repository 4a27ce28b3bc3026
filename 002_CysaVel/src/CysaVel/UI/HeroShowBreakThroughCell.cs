/*
 * Configures the shared HeroShowCell for the break-through mode, where a hero's state comes from
 * BreakThroughManager.Instance.CurInfo and not from ownership. Init hides the stone, get and
 * summon widgets. It then sorts the hero into one of three states: can fight, below the level
 * limit, or dead. Each state draws its own level, HP, anger or death display, and MineHero runs
 * afterwards. A click is checked in a fixed order (level limit, death, helping another player)
 * before HeroEnterBattle runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class HeroShowBreakThroughCell:HeroShowBaseCell
	{
		public HeroShowBreakThroughCell()
		{

		}

		public override void InitRedPointBase()
		{
			base.InitRedPointBase ();
			herocellModel.m_heroTip.HideTip ();
			herocellModel.m_heroTipSummon.InitHeroTip (herocellModel.m_HeroId,TipRedShowType.HeroSummon);
		}

		public override void InitBase ()
		{
			base.InitBase ();
			herocellModel.m_StoneSlider.gameObject.SetActive(false);
			herocellModel.m_Get.SetActive (false);
			herocellModel.m_CanSumEffect.SetActive (false);
			InitBreakThroughHeroInfo (herocellModel.m_Hero);
			herocellModel.MineHero ();
		}

		private void InitBreakThroughHeroInfo(Hero hero)
		{
			// The first two branches both require a living hero and differ only in team
			// eligibility. The third catches every dead hero, so a dead hero is grayed even if it
			// would be eligible.
			if (BreakThroughManager.Instance.CurInfo.IsHeroCanForTeam (herocellModel.m_HeroId) && !BreakThroughManager.Instance.CurInfo.IsHeroDead (herocellModel.m_HeroId))
			{
				CanFightHero (hero);
			}
			else if (!BreakThroughManager.Instance.CurInfo.IsHeroCanForTeam (herocellModel.m_HeroId) && !BreakThroughManager.Instance.CurInfo.IsHeroDead (herocellModel.m_HeroId))
			{
				LvLimitHero (hero);
			}
			else if (BreakThroughManager.Instance.CurInfo.IsHeroDead (herocellModel.m_HeroId))
			{
				DiedHero ();
			}
		}

		private void CanFightHero(Hero hero)
		{
			// Team values are hero ids. Matching any value turns the battle marker on, and nothing
			// here turns it off.
			Dictionary<int,int> team = BreakThroughManager.Instance.CurInfo.Team;
			foreach (var item in team)
			{
				if (hero.Id == item.Value)
				{
					herocellModel.m_IsBattle.gameObject.SetActive (true);
				}
			}

			Dictionary<int,SimpleHeroProp> curProp=BreakThroughManager.Instance.CurInfo.CurHeroProp;
			Dictionary<int,SimpleHeroProp> maxProp=BreakThroughManager.Instance.CurInfo.MaxHeroProp;
			// The nested scans find the current and max entries keyed by hero.Id. The bars change
			// only when both dictionaries hold that id; otherwise they keep their earlier values.
			foreach (var curEntry in curProp)
			{
				if (curEntry.Key == hero.Id)
				{
					foreach (var maxEntry in maxProp)
					{
						if (maxEntry.Key == hero.Id)
						{
							herocellModel.m_Hp.value = (float)(curEntry.Value.HP / maxEntry.Value.HP);
							herocellModel.m_Anger.value = (float)(curEntry.Value.Anger / maxEntry.Value.Anger);
						}
					}
				}
			}

			// This path hides m_heroLv and shows m_HeroLv as the localized level prefix followed
			// by the hero's level number.
			herocellModel.m_heroLv.gameObject.SetActive (false);
			herocellModel.m_HeroLv.gameObject.SetActive (true);
			herocellModel.m_HeroLv.text = LanguageManager.Instance.GetText ("common", "level") + herocellModel.m_Hero.Level;
			herocellModel.m_HeroProp.SetActive (true);
		}

		/// <summary>
		/// Uses the same level display as CanFightHero, but the HP and anger rows stay hidden and
		/// no team marker is set.
		/// </summary>
		private void LvLimitHero(Hero hero)
		{
			herocellModel.m_heroLv.gameObject.SetActive (false);
			herocellModel.m_HeroLv.gameObject.SetActive (true);
			herocellModel.m_HeroLv.text = LanguageManager.Instance.GetText ("common", "level") + herocellModel.m_Hero.Level;
			herocellModel.m_HeroProp.SetActive (true);
			herocellModel.m_HPObj.SetActive (false);
			herocellModel.m_AngerObj.SetActive (false);
		}

		/// <summary>
		/// Grays the whole cell, hides the property panel and shows the death marker.
		/// </summary>
		private void DiedHero()
		{
			UITools.GrayObj (herocellModel.gameObject, true);
			herocellModel.m_HeroProp.SetActive (false);
			herocellModel.m_IsDie.gameObject.SetActive (true);
		}

		public override void MineHeroBase ()
		{
			base.MineHeroBase ();
			UIBattleShowHero page = UIPageManager.Instance.GetPage ("Fuben/UIBattleShowHero") as UIBattleShowHero;
			// Team membership is read from the UIBattleShowHero page, the same way as in the arena
			// cell.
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

		public override void NoMineHeroBase()
		{
			base.NoMineHeroBase ();
		}
		public override void OnClickHeroBase ()
		{
			base.OnClickHeroBase ();
			// The order of the checks decides the message. A hero that is both dead and below the
			// limit gets the level message, whose argument is the level limit from
			// BreakThroughInfo.
			if (!BreakThroughManager.Instance.CurInfo.IsHeroCanForTeam (herocellModel.m_HeroId))
			{
				BoxManager.intance.CreatPopMsgBox (string.Format(LanguageManager.Instance.GetText("breakThrough","heroLvHigherCanBattle"),BreakThroughInfo.GetHeroLevelLimit()));
				return;
			}
			if (BreakThroughManager.Instance.CurInfo.IsHeroDead (herocellModel.m_HeroId))
			{
				BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText("breakThrough","deadHeroCanNotBattle"));
				return;
			}
			if (herocellModel.m_Hero.HelpFight != null && herocellModel.m_Hero.HelpFight.EquipState == EHeroHelpFightState.HELP_OTHER)
			{
				//弹窗
				BoxManager.intance.CreatPopMsgBox (LanguageManager.Instance.GetText("HelpFight","heroInHelp"));
				return;
			}
			// Only a living, eligible hero that is not helping another player reaches this line.
			herocellModel.HeroEnterBattle ();
		}
	}
}
