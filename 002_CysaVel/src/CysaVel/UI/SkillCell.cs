/*
 * Renders one skill entry on the skill page and handles its part in choosing which skills a hero
 * equips. Init builds the icon, then sets the lock state, name, max-level note and the in-use
 * marker. In-use status comes from the hero's saved SkillPos in SKILLUP mode, or from
 * SkillChangeInfo's working UIUseSkillDic in SKILLREPLACE mode. In replace mode a click adds or
 * removes the skill through SkillChangeInfo and flips the marker; TerminateSkill skills and a
 * limit of five entries block changes. The add/remove methods cast the page's current view to
 * SkillChangeInfo, so that view must be showing when they run.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI {
	public class SkillCell : MonoBehaviour {
		public UIWidget m_SkillWg;
		public UIWidget m_SkillEffectWg;
		public UISprite m_IsUseSp;
		public UILabel m_SkillNameLb;
		public UISprite m_Bg;
		public UISprite m_bigSkill;
		public UIWidget m_ClickEventTarget;
		public UITabCell m_tab_cell;
		public GameObject m_SkillLock;
		public UILabel m_NoSkillDecs;
		public GameObject m_Effect;
		public UIRedTip m_skillTip;
		/// <summary>
		/// Set by Init; SkillId and CellSkill dereference it, so they need Init first.
		/// </summary>
		private Skill m_Skill;
		/// <summary>
		/// Cached SkillPage, looked up once in Init and used by the click and add/remove paths.
		/// </summary>
		private SkillPage page;
		private SkillIcon m_Icon;
		private SkillIcon from;
		private float dur = 0.2f;
		public int SkillId {
			get {
				return this.m_Skill.Id;
			}
		}
		public Skill CellSkill {
			get {
				return this.m_Skill;
			}
		}
		/// <summary>
		/// For a hero the player does not own, the lock object is shown and Refresh is skipped. No
		/// lock-reason text is computed then, only name, kind marker and max-level note.
		/// </summary>
		public void Init(Skill s, int index) {
			this.m_tab_cell.index = index;
			this.m_Skill = s;
			this.page = (UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage);
			this.CreatSkill();
			if (HeroManager.Instance.IsOwnHero(this.m_Skill.HeroId)) {
				this.IsUse();
				this.Refresh();
			} else {
				this.m_SkillLock.SetActive(true);
				this.IsUse();
				this.RefreshBaseData();
			}
			this.m_skillTip.InitHeroSkill(this.m_Skill.HeroId, this.m_Skill.Id, TipRedShowType.HeroSkill);
		}
		/// <summary>
		/// Clears the holder first, so re-initialising a cell replaces its icon instead of adding a
		/// second one.
		/// </summary>
		private void CreatSkill() {
			UITools.CleanParentChlid(this.m_SkillWg.gameObject);
			this.m_Icon = IconFact.CreateSkillIcon(this.m_Skill.Id, null, true, false);
			UITools.AddChildAutoDepth(this.m_Icon.gameObject, this.m_SkillWg);
		}
		public void Refresh() {
			this.IsUnLock();
			this.RefreshBaseData();
		}
		/// <summary>
		/// For a locked skill, grays the icon and writes the first matching reason: hero not owned,
		/// hero level below the limit, prerequisite skill learned but too low, or hero star below
		/// the limit. Example: hero level 20 with a limit of 30 shows the noHeroLv text with 30.
		/// Always returns the skill's unlock state.
		/// </summary>
		private bool IsUnLock() {
			if (!this.m_Skill.IsUnlock()) {
				this.m_NoSkillDecs.gameObject.SetActive(true);
				this.m_SkillLock.SetActive(true);
				this.m_Icon.SetGray();
				if (!HeroManager.Instance.GetHero(this.m_Skill.HeroId).IsOwn) {
					this.m_NoSkillDecs.text = LanguageManager.Instance.GetText("skill", "noHero");
					return this.m_Skill.IsUnlock();
				}
				if (HeroManager.Instance.GetHero(this.m_Skill.HeroId).Level < this.m_Skill.GetHeroLevelLimit()) {
					this.m_NoSkillDecs.text = string.Format(LanguageManager.Instance.GetText("skill", "noHeroLv"), this.m_Skill.GetHeroLevelLimit());
					return this.m_Skill.IsUnlock();
				}
				// Applies only when the prerequisite skill has a non-zero level; an unlearned
				// prerequisite falls through to the star check.
				if (SkillManager.Instance.GetSkillByHeroId(this.m_Skill.HeroId, this.m_Skill.GetPreSkillId()).Level != 0 && SkillManager.Instance.GetSkillByHeroId(this.m_Skill.HeroId, this.m_Skill.GetPreSkillId()).Level < this.m_Skill.GetPreSkillLevel()) {
					this.m_NoSkillDecs.text = string.Format(LanguageManager.Instance.GetText("skill", "noSkillLv"), SkillManager.Instance.GetSkillByHeroId(this.m_Skill.HeroId, this.m_Skill.GetPreSkillId()).GetName(), this.m_Skill.GetPreSkillLevel());
					return this.m_Skill.IsUnlock();
				}
				if (HeroManager.Instance.GetHero(this.m_Skill.HeroId).Star < this.m_Skill.GetHeroStarLimit()) {
					this.m_NoSkillDecs.text = string.Format(LanguageManager.Instance.GetText("skill", "noQua"), this.m_Skill.GetHeroStarLimit());
				}
			} else {
				this.m_SkillLock.SetActive(false);
				this.m_Icon.ResetColor();
				this.m_NoSkillDecs.gameObject.SetActive(false);
			}
			return this.m_Skill.IsUnlock();
		}
		/// <summary>
		/// Runs after IsUnLock in Refresh, so the max-level note overwrites any lock reason in the
		/// same label. Skill kinds other than these two leave the m_bigSkill marker as it was.
		/// </summary>
		private void RefreshBaseData() {
			if (this.m_Skill.GetKind() == SkillKindEnum.TerminateSkill) {
				this.m_bigSkill.gameObject.SetActive(true);
			}
			if (this.m_Skill.GetKind() == SkillKindEnum.ActiveSkill) {
				this.m_bigSkill.gameObject.SetActive(false);
			}
			this.m_SkillNameLb.text = this.m_Skill.GetName();
			if (this.m_Skill.Level >= this.m_Skill.GetMaxLevel()) {
				this.m_NoSkillDecs.gameObject.SetActive(true);
				this.m_NoSkillDecs.text = LanguageManager.Instance.GetText("skill", "skillIsMax");
			}
		}
		/// <summary>
		/// Other ShowType values leave the result false. TerminateSkill skills never show the
		/// in-use marker, but the computed result is still returned.
		/// </summary>
		public bool IsUse() {
			bool result = false;
			SkillPage skillPage = UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage;
			switch (skillPage.SkillPageShowType) {
			case SkillPage.ShowType.SKILLUP: {
				if (HeroManager.Instance.GetHero(this.m_Skill.HeroId) != null) {
					// SkillPos maps slot index to skill id, so the lookup is by value.
					Dictionary<int, int> skillPos = HeroManager.Instance.GetHero(this.m_Skill.HeroId).SkillPos;
					if (skillPos.ContainsValue(this.m_Skill.Id)) {
						result = true;
					}
				}
				break;
			}
			case SkillPage.ShowType.SKILLREPLACE: {
				SkillChangeInfo skillChangeInfo = skillPage.m_CurShowScr as SkillChangeInfo;
				if (skillChangeInfo.UIUseSkillDic.ContainsValue(this.m_Skill.Id)) {
					result = true;
				}
				break;
			}
			}
			if (this.m_Skill.GetKind() == SkillKindEnum.TerminateSkill) {
				this.m_IsUseSp.gameObject.SetActive(false);
			} else {
				this.m_IsUseSp.gameObject.SetActive(result);
			}
			return result;
		}
		/// <summary>
		/// True for an owned, unlocked skill that is not a TerminateSkill when it is already marked
		/// in use (it can be removed) or fewer than five skills are placed. Example: five placed
		/// and this one unmarked gives false. The visible marker, not the dictionary, decides
		/// whether it counts as in use.
		/// </summary>
		public bool IsCanAddOrDelete() {
			if (HeroManager.Instance.IsOwnHero(this.m_Skill.HeroId)) {
				if (this.m_Skill.GetKind() == SkillKindEnum.TerminateSkill) {
					return false;
				}
				if (this.m_Skill.IsUnlock()) {
					SkillChangeInfo skillChangeInfo = this.page.m_CurShowScr as SkillChangeInfo;
					if (this.m_IsUseSp.gameObject.activeSelf) {
						return true;
					}
					if (skillChangeInfo.UIUseSkillDic.Count >= 5) {
						return false;
					}
					return true;
				}
			}
			return false;
		}
		public void UpSkillEffect() {
			GameObject eff = UITools.CreatEffect("jinengshengji_fy", 1f);
			UITools.AddChildSafe(eff, this.m_Effect);
		}
		/// <summary>
		/// Follows the same rules as IsCanAddOrDelete and does nothing in SKILLUP mode.
		/// </summary>
		public void OnClickUseSkill() {
			if (this.page.SkillPageShowType == SkillPage.ShowType.SKILLUP) {
				return;
			}
			if (HeroManager.Instance.IsOwnHero(this.m_Skill.HeroId)) {
				if (this.m_Skill.GetKind() == SkillKindEnum.TerminateSkill) {
					return;
				}
				if (this.m_Skill.IsUnlock()) {
					SkillChangeInfo skillChangeInfo = this.page.m_CurShowScr as SkillChangeInfo;
					// The marker's current visibility decides between removing and adding.
					if (this.m_IsUseSp.gameObject.activeSelf) {
						skillChangeInfo.DeleteSkill(this.m_Skill.Id, false);
					} else {
						if (skillChangeInfo.UIUseSkillDic.Count >= 5) {
							return;
						}
						this.StartAddSkill(this.m_Skill.Id);
					}
					// Reached only after an add or remove call, so the marker matches the new
					// dictionary state.
					this.m_IsUseSp.gameObject.SetActive(!this.m_IsUseSp.gameObject.activeSelf);
				}
			}
		}
		/// <summary>
		/// Places the skill through AddSkill, which takes the first empty slot from index 1 onward.
		/// </summary>
		private void StartAddSkill(int id) {
			SkillChangeInfo skillChangeInfo = this.page.m_CurShowScr as SkillChangeInfo;
			skillChangeInfo.AddSkill(this.m_Skill.Id);
		}
		/// <summary>
		/// Returns the first slot cell from index 1 whose m_SkillId is -1, or null when every slot
		/// is taken; slot 0 is never chosen.
		/// </summary>
		private UseSkillCell GetToSkillPos() {
			SkillChangeInfo skillChangeInfo = this.page.m_CurShowScr as SkillChangeInfo;
			UseSkillCell result = null;
			for (int i = 1; i < skillChangeInfo.m_UseSkills.Count; i++) {
				if (skillChangeInfo.m_UseSkills[i].m_SkillId == -1) {
					result = skillChangeInfo.m_UseSkills[i];
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Tweens the object from its own position to the target's world position converted into
		/// m_SkillEffectWg's local space, over dur seconds, then calls StopEffect.
		/// </summary>
		private void AddUseSkillEffect(GameObject from, GameObject to) {
			TweenPosition tweenPosition = from.AddComponent<TweenPosition>();
			tweenPosition.from = from.transform.localPosition;
			tweenPosition.to = this.m_SkillEffectWg.transform.InverseTransformPoint(to.transform.position);
			tweenPosition.duration = this.dur;
			tweenPosition.PlayForward();
			tweenPosition.AddOnFinished(new EventDelegate.Callback(this.StopEffect));
		}
		private void StopEffect() {
			base.StartCoroutine("Stop");
		}
		/// <summary>
		/// Destruction happens one frame after the tween's finish callback instead of inside it.
		/// </summary>
		private System.Collections.IEnumerator Stop() {
			yield return 0;
			Object.DestroyImmediate(this.from.gameObject);
		}
	}
}
