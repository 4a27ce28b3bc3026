/*
 * Displays one ChongXue node in the meridian chart: its name and level label, a lock-point object,
 * the connecting line sprite and two effect holders. Init picks the line sprite and label from the
 * unlock state and, by default, rebuilds both effects hidden, with the line slider reset to zero.
 * OpenChongxueAni starts a per-frame fill of that slider in Update. When the fill completes, the
 * open effect is shown and Init reruns without rebuilding effects. A click opens either the info
 * page or the upgrade page, depending on unlock state and level.
 */
using UnityEngine;
namespace CysaVel.UI {
	public class ChongxueCell : MonoBehaviour {
		/// <summary>
		/// Slider step per frame, so a fill from 0 to 1 takes roughly 20 frames.
		/// </summary>
		private const float anicount = 0.05f;
		public UISlider m_lineMove;
		public GameObject m_lineEffect;
		public UISprite m_line;
		public UISprite m_point;
		public GameObject m_openEffect;
		public GameObject m_lockpoint;
		public UILabel m_lv;
		public ChongXue m_chongxue;
		public bool isunLock;
		private bool isOpenAni;
		public ChongxueCell() {
		}
		/// <summary>
		/// Update calls this with iseffect false after the fill animation, because CreatMoveEffect
		/// would destroy and hide the open effect that was just shown.
		/// </summary>
		public void Init(ChongXue c, bool iseffect = true) {
			this.m_chongxue = c;
			if (c.IsUnlock()) {
				// Unlocked nodes show m_lockpoint and the lit line sprite; locked nodes hide it
				// and use the other sprite.
				this.m_lockpoint.gameObject.SetActive(true);
				this.m_line.spriteName = "yx_img_dianliangxian";
				this.isunLock = true;
				this.m_lv.gameObject.SetActive(true);
				// At level 0 the label shows only the coloured name; above 0 the level number
				// follows it after a space.
				if (c.Level > 0) {
					this.m_lv.text = string.Concat(new object[]
					{
						"[A6BEDAFF]",
						this.m_chongxue.GetName(),
						"[-] ",
						c.Level
					});
				} else {
					this.m_lv.text = "[A6BEDAFF]" + this.m_chongxue.GetName() + "[-]";
				}
			} else {
				this.m_lockpoint.gameObject.SetActive(false);
				this.m_line.spriteName = "yx_img_texiaocao";
				this.m_lv.gameObject.SetActive(true);
				this.m_lv.text = "[A6BEDAFF]" + this.m_chongxue.GetName() + "[-]";
			}
			if (iseffect) {
				this.CreatMoveEffect();
			}
		}
		/// <summary>
		/// Old children are cleared before each new effect is added, so repeated Init calls do not
		/// stack effects. Both holders stay inactive until the fill animation uses them.
		/// </summary>
		private void CreatMoveEffect() {
			UITools.CleanParentChlid(this.m_lineEffect);
			GameObject lineEffectObj = UITools.CreatEffect("ui_lianxian", 0f);
			UITools.AddChild(lineEffectObj, this.m_lineEffect);
			this.m_lineEffect.gameObject.SetActive(false);
			this.m_lineMove.value = 0f;
			UITools.CleanParentChlid(this.m_openEffect);
			GameObject openEffectObj = UITools.CreatEffect("ui_shengxing", 0f);
			UITools.AddChild(openEffectObj, this.m_openEffect);
			this.m_openEffect.gameObject.SetActive(false);
		}
		public void OnClickChongxue() {
			// When the Meridians module is not unlocked, the click does nothing further here.
			if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.Meridians)) {
				if (this.m_chongxue.IsUnlock()) {
					// Re-reads the ChongXue from the manager, so the max-level check uses the
					// latest level rather than the cached m_chongxue.
					ChongXue xue = ChongXueManager.Instance.GetXue(this.m_chongxue.HeroId, this.m_chongxue.Id);
					// A node already at its maximum level gets the read-only info page instead of
					// the upgrade page.
					if (xue.Level == xue.GetMaxLevel()) {
						UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongChongxueInfo", "chongxueid=" + this.m_chongxue.Id + "&heroid=" + this.m_chongxue.HeroId, true);
						return;
					}
					AcuPointUpPage acuPointUpPage = UIPageManager.Instance.OpenPage("Skill/AcuPointUpPage", string.Empty, true) as AcuPointUpPage;
					acuPointUpPage.Init(this.m_chongxue.HeroId, this.m_chongxue.Id);
					return;
				} else {
					UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongChongxueInfo", "chongxueid=" + this.m_chongxue.Id + "&heroid=" + this.m_chongxue.HeroId, true);
				}
			}
		}
		public void OpenChongxueAni() {
			this.isOpenAni = true;
		}
		/// <summary>
		/// While isOpenAni is set, each frame advances the line by anicount with the line effect
		/// visible. The frame that finds the value at 1 or more ends the animation.
		/// </summary>
		private void Update() {
			if (this.isOpenAni) {
				if (this.m_lineMove.value < 1f) {
					this.m_lineEffect.gameObject.SetActive(true);
					this.m_lineMove.value += anicount;
					return;
				}
				this.isOpenAni = false;
				this.m_openEffect.gameObject.SetActive(true);
				this.m_lineEffect.gameObject.SetActive(false);
				// Refreshes the label and sprite to the new unlock state without touching the
				// effects.
				this.Init(this.m_chongxue, false);
			}
		}
	}
}
