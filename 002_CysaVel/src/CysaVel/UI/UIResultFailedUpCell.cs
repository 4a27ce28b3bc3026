/*
 * One suggestion cell on the failure panel. Init picks the icon sprite from the given NeedUpType
 * and remembers the result type. A click first leaves the battle: MULTIFUBEN results send
 * CSLeaveTeam and request leaving the team dungeon, and everything else returns to the MMO scene.
 * Then, if the related module is unlocked, the click records which page should open next through
 * UIPageNeedOpenManager.
 */
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIResultFailedUpCell : MonoBehaviour
	{
		public UISprite m_NeedUpIconSp;

		private NeedUpType m_UpType;

		private UIResultPageType m_resultType;

		/// <summary>
		/// Only GETHERO, UPHERO, UPSKILL and HORSE change the sprite, and any other value keeps the
		/// prefab's sprite. MakePixelPerfect then resizes the sprite to its native size.
		/// </summary>
		public void Init(NeedUpType type, UIResultPageType resultType)
		{
			this.m_resultType = resultType;
			this.m_UpType = type;
			switch (this.m_UpType)
			{
			case NeedUpType.GETHERO:
				this.ShowGetHero();
				break;
			case NeedUpType.UPHERO:
				this.ShowUpHero();
				break;
			case NeedUpType.UPSKILL:
				this.ShowUpSkill();
				break;
			case NeedUpType.HORSE:
				this.ShowUpHorse();
				break;
			}
			this.m_NeedUpIconSp.MakePixelPerfect();
		}

		private void ShowGetHero()
		{
			this.m_NeedUpIconSp.spriteName = "zhujiemian_icon_zhandui";
		}

		private void ShowUpHero()
		{
			this.m_NeedUpIconSp.spriteName = "zhujiemian_icon_yingxiong";
		}

		private void ShowUpSkill()
		{
			this.m_NeedUpIconSp.spriteName = "zhujiemian_icon_tisheng";
		}

		private void ShowUpHorse()
		{
			this.m_NeedUpIconSp.spriteName = "zhujiemian_icon_zuoqi";
		}

		/// <summary>
		/// The scene exit is requested before the target page is recorded, and both happen on every
		/// click. For MULTIFUBEN, goToOtherPage is set before RequestLeaveTeamFuben is called.
		/// </summary>
		public void OnClcik()
		{
			if (this.m_resultType == UIResultPageType.MULTIFUBEN)
			{
				CSLeaveTeam msg = new CSLeaveTeam();
				MainSocketController.Instance.Send(OpDefine.CSLeaveTeam, msg, -1, null, false, false);
				TeamFubenManager.Inst.goToOtherPage = true;
				SceneManager.Instance.RequestLeaveTeamFuben(true);
			}
			else
			{
				SceneManager.Instance.BackToMmoScene();
			}
			switch (this.m_UpType)
			{
			case NeedUpType.GETHERO:
				this.GetHero();
				break;
			case NeedUpType.UPHERO:
				this.UpHero();
				break;
			case NeedUpType.UPSKILL:
				this.UpSkill();
				break;
			case NeedUpType.HORSE:
				this.UpHorse();
				break;
			}
		}

		/// <summary>
		/// This cell records NeedUpType.Team rather than GETHERO, gated on the WAR_TEAM module. If
		/// that module is still locked, the click only leaves the battle.
		/// </summary>
		private void GetHero()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.WAR_TEAM))
			{
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.Team, null, true);
			}
		}

		private void UpHero()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_UP))
			{
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO, null, true);
			}
		}

		private void UpSkill()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POWER_UP))
			{
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPSKILL, null, true);
			}
		}

		private void UpHorse()
		{
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RIDE))
			{
				UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.HORSE, null, true);
			}
		}
	}
}
