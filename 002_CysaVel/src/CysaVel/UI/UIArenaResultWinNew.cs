/*
 * Builds the victory result panel for arena and cross-server ladder wins. Init stores the result
 * type and starts StartEffect, which runs every other step in a fixed, timed order: it spawns the
 * main player's hero model, plays the victory effect, fills the grid with the attacking side's
 * hero icons, writes the rank numbers, and then invokes m_btnCallBack. Only ARENA and KuafuTianti
 * have data sources here, chosen by m_type in both ShowHero and ShowResult. Rank labels are
 * shifted left for KuafuTianti, which shows no point value.
 */
using System.Collections;
using System.Collections.Generic;
using Battle.Engine.InputData;
using UnityEngine;

namespace CysaVel.UI
{
	public class UIArenaResultWinNew : MonoBehaviour
	{
		public GameObject m_modelAnchor;

		public GameObject m_victoryAnchor;

		public UIGrid m_grid;

		public GameObject m_resultInfo;

		public UILabel m_pointWord;

		public UILabel m_rankWord;

		public UILabel m_pointNum;

		public UILabel m_rankNum;

		public UILabel m_rankAddNum;

		public UISprite m_sign;

		public UIArenaResultWinNew.BtnCallBack m_btnCallBack;

		private int victoryId;

		private UIResultPageType m_type;

		/// <summary>
		/// Must be called before anything else, because m_type decides both the point word and
		/// which manager ShowHero and ShowResult read. For any type other than ARENA the point word
		/// is left blank.
		/// </summary>
		public void Init(UIResultPageType t = UIResultPageType.ARENA)
		{
			this.m_type = t;
			this.m_pointWord.text = ((this.m_type != UIResultPageType.ARENA) ? string.Empty : LanguageManager.Instance.GetText("arena", "point"));
			this.m_rankWord.text = LanguageManager.Instance.GetText("country", "rank");
			base.StartCoroutine(this.StartEffect());
		}

		/// <summary>
		/// Steps are staggered at 0.3 s, then 0.2 s, then 0.5 s, so the icons and rank numbers
		/// appear 1.0 s after Init. The callback fires in the same frame as ShowResult, so the
		/// buttons only come after the numbers are filled.
		/// </summary>
		private IEnumerator StartEffect()
		{
			yield return new WaitForSeconds(0.3f);
			this.SetModel();
			yield return new WaitForSeconds(0.2f);
			this.PlayVictoryEffect();
			yield return new WaitForSeconds(0.5f);
			this.ShowHero();
			this.ShowResult();
			if (this.m_btnCallBack != null)
			{
				this.m_btnCallBack();
			}
			yield break;
		}

		/// <summary>
		/// Adds -139 to the current x of all four rank widgets rather than setting an absolute
		/// position, so the result depends on the prefab layout. For example, a label at x = 50
		/// ends at x = -89.
		/// </summary>
		private void MoveRank()
		{
			float offsetX = -139f;
			this.m_rankWord.transform.localPosition = new Vector3(this.m_rankWord.transform.localPosition.x + offsetX, this.m_rankWord.transform.localPosition.y, this.m_rankWord.transform.localPosition.z);
			this.m_rankNum.transform.localPosition = new Vector3(this.m_rankNum.transform.localPosition.x + offsetX, this.m_rankNum.transform.localPosition.y, this.m_rankNum.transform.localPosition.z);
			this.m_rankAddNum.transform.localPosition = new Vector3(this.m_rankAddNum.transform.localPosition.x + offsetX, this.m_rankAddNum.transform.localPosition.y, this.m_rankAddNum.transform.localPosition.z);
			this.m_sign.transform.localPosition = new Vector3(this.m_sign.transform.localPosition.x + offsetX, this.m_sign.transform.localPosition.y, this.m_sign.transform.localPosition.z);
		}

		/// <summary>
		/// The model is the battle engine's main player hero. Its scale is multiplied by the
		/// dictionary's scaleInUI, so a localScale of 1 with scaleInUI 1.5 becomes 1.5.
		/// SetHeroModelScaleAndPos then applies the Result use-type adjustments on top of that. The
		/// victory clip and the looping idle clip are handed to PlayAniToOtherAniNoCross together.
		/// </summary>
		private void SetModel()
		{
			this.victoryId = SceneManager.Instance.m_battleEngine.mainPlayerHero.heroId;
			Hero hero = HeroManager.Instance.GetHero(this.victoryId);
			GameObject heroObj = EquipChangeMgr.Clone().CreateHeroActor(hero, this.m_modelAnchor, true, null);
			UITools.SetLayer(heroObj, "UIModel", true);
			heroObj.transform.localRotation = Quaternion.identity;
			heroObj.transform.localPosition = Vector3.zero;
			global::DictHero.Model model = DictDataManager.Instance.dictHero.GetModel(hero.Id);
			Vector3 scale = heroObj.transform.localScale * model.scaleInUI;
			heroObj.transform.localScale = scale;
			UICommon.SetHeroModelScaleAndPos(heroObj, hero.Id, Hero.HeroModelUseType.Result);
			UITools.FixMaterialBug(heroObj);
			UITools.PlayAniToOtherAniNoCross(hero.Model.resoureName, heroObj, UICommon.ui_victory, "idle", WrapMode.Loop);
		}

		/// <summary>
		/// The effect is created as a new object and parented under m_victoryAnchor.
		/// </summary>
		private void PlayVictoryEffect()
		{
			GameObject effectObj = UITools.CreatObj("Effect/UI/jiesuanjiemianshenglitexiao_fy");
			UITools.AddChildSafe(effectObj, this.m_victoryAnchor);
		}

		/// <summary>
		/// The battle info comes from the arena manager for ARENA and from the ladder manager for
		/// KuafuTianti. Icons are built only from its AttactPlayer list.
		/// </summary>
		private void ShowHero()
		{
			ArenaBattleInfo arenaBattleInfo = null;
			UIResultPageType uiresultPageType = this.m_type;
			if (uiresultPageType != UIResultPageType.ARENA)
			{
				if (uiresultPageType == UIResultPageType.KuafuTianti)
				{
					arenaBattleInfo = KuaFuManager.Instance.TiantiManager.BattleInfo;
				}
			}
			else
			{
				arenaBattleInfo = ArenaManager.Instance.CurArenaInfo.BattleInfo;
			}
			this.CreatHeroCell(this.m_grid, arenaBattleInfo.AttactPlayer);
		}

		/// <summary>
		/// The old rank goes to m_rankNum and the current rank to m_rankAddNum, each wrapped in an
		/// NGUI colour tag ([61e2b0] … [-]). Only ARENA writes the point text, prefixed with "+",
		/// so 15 points reads "+15".
		/// </summary>
		private void ShowResult()
		{
			this.m_resultInfo.gameObject.SetActive(true);
			int oldRank = 0;
			int curRank = 0;
			int point = 0;
			UIResultPageType uiresultPageType = this.m_type;
			if (uiresultPageType != UIResultPageType.ARENA)
			{
				if (uiresultPageType == UIResultPageType.KuafuTianti)
				{
					oldRank = KuaFuManager.Instance.TiantiManager.OldRankNum;
					curRank = KuaFuManager.Instance.TiantiManager.CurRankNum;
					this.MoveRank();
				}
			}
			else
			{
				oldRank = ArenaManager.Instance.OldRankNum;
				curRank = ArenaManager.Instance.CurRankNum;
				point = ArenaManager.Instance.CurPoint;
				this.m_pointNum.text = "+" + point.ToString();
			}
			this.m_rankNum.text = "[61e2b0]" + oldRank.ToString() + "[-]";
			this.m_rankAddNum.text = "[61e2b0]" + curRank.ToString() + "[-]";
		}

		/// <summary>
		/// All players' heroes are flattened into one list before the grid's old children are
		/// cleared. An empty players list therefore leaves the grid empty. Each icon is scaled to
		/// 0.9, hides its level and shows inner stars. Enabling the grid and calling Reposition
		/// lays out the newly added icons.
		/// </summary>
		private void CreatHeroCell(UIGrid g, List<InputPlayerData> players)
		{
			List<InputHeroData> heroDatas = new List<InputHeroData>();
			foreach (InputPlayerData inputPlayerData in players)
			{
				foreach (InputHeroData item in inputPlayerData.heroDatas)
				{
					heroDatas.Add(item);
				}
			}
			UITools.CleanParentChlid(g.gameObject);
			foreach (InputHeroData inputHeroData in heroDatas)
			{
				Hero hero = HeroManager.Instance.GetHero(inputHeroData.heroId);
				HeroIcon heroIcon = IconFact.CreateHeroIcon(hero, null);
				UITools.AddChild(heroIcon.gameObject, g.gameObject);
				heroIcon.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
				heroIcon.ShowLevel = false;
				heroIcon.ShowInnerStar = true;
			}
			g.enabled = true;
			g.Reposition();
		}

		public delegate void BtnCallBack();
	}
}
