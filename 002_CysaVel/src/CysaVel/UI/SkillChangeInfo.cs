/*
 * Drives the skill-replace view. It keeps a working copy of the hero's slot-to-skill map, fills
 * the UseSkillCell slots from it, and shows a hero model that can preview a skill's animation and
 * effect. Init copies SkillPos, then sets the skill text, the screen labels, the model and the
 * slot cells, in that order. AddSkill and DeleteSkill edit the copy, re-render the slots and
 * notify SkillPage through ChangeSkillPos. A preview sets animaionTime, which SkillTimeCount
 * counts down once per second; at zero it rebuilds the model. Spawned effects are destroyed after
 * their duration and moved to the Battle layer after eight seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace CysaVel.UI {
	public class SkillChangeInfo : MonoBehaviour {
		public GameObject m_heroModel;
		private GameObject m_SkillModel;
		public GameObject m_showBtn;
		public UILabel m_skillName;
		public UILabel m_skillDec;
		public UILabel m_showBtnLb;
		public UILabel m_clickToChange;
		private int clickcount;
		/// <summary>
		/// Keys are slot indices and values are skill ids. It is a copy, so edits here leave the
		/// hero's own SkillPos untouched.
		/// </summary>
		private Dictionary<int, int> m_UseSkillDic = new Dictionary<int, int>();
		public List<UseSkillCell> m_UseSkills;
		private SkillPage page;
		private int m_HeroId;
		private Skill m_skill;
		private Hero m_skillHero;
		private double CdTime;
		private double animaionTime;
		private bool m_firstParticleScale = true;
		public Dictionary<int, int> UIUseSkillDic {
			get {
				return this.m_UseSkillDic;
			}
			set {
				this.m_UseSkillDic = value;
			}
		}
		/// <summary>
		/// Clearing first means a hero with a null SkillPos ends up with an empty map rather than
		/// the previous hero's skills.
		/// </summary>
		private void SaveHeroSkillDic(int heroid) {
			this.m_UseSkillDic.Clear();
			if (HeroManager.Instance.GetHero(heroid).SkillPos == null) {
				return;
			}
			this.m_UseSkillDic = new Dictionary<int, int>(HeroManager.Instance.GetHero(heroid).SkillPos);
		}
		/// <summary>
		/// SaveHeroSkillDic and the page lookup must precede InitSkill, which refreshes the page's
		/// skill cell for every equipped skill.
		/// </summary>
		public void Init(int heroId, Skill skill) {
			this.m_firstParticleScale = true;
			this.m_HeroId = heroId;
			this.m_skill = skill;
			this.SaveHeroSkillDic(this.m_HeroId);
			this.page = (UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage);
			this.InitSkill();
			this.InitScreenText();
			this.RefreshHeroModel();
			this.InitSkillCell();
		}
		private void InitSkill() {
			if (this.m_skill == null) {
				return;
			}
			this.m_skillDec.text = this.m_skill.GetDesc();
			this.m_skillName.text = this.m_skill.GetName();
			if (this.m_skill.GetKind() == SkillKindEnum.TerminateSkill) {
				this.m_showBtn.SetActive(false);
			} else {
				this.m_showBtn.SetActive(true);
			}
			if (this.m_UseSkillDic.Count >= 1) {
				foreach (KeyValuePair<int, int> current in this.m_UseSkillDic) {
					this.page.RefreshSkillCell(current.Value);
				}
			}
		}
		private void InitScreenText() {
			this.m_showBtnLb.text = LanguageManager.Instance.GetText("skill", "clickToShow");
			this.m_clickToChange.text = LanguageManager.Instance.GetText("skill", "clickToChange");
		}
		/// <summary>
		/// Slot 0 is skipped, and slots without an entry are left as they were; a key beyond the
		/// cell list's range would throw.
		/// </summary>
		private void InitSkillCell() {
			foreach (KeyValuePair<int, int> current in this.m_UseSkillDic) {
				if (current.Key != 0) {
					this.m_UseSkills[current.Key].Init(current.Value, this.m_HeroId);
					this.m_UseSkills[current.Key].gameObject.SetActive(true);
				}
			}
		}
		/// <summary>
		/// Re-initialises every slot cell; a slot missing from the map gets -1, meaning empty.
		/// </summary>
		private void SetUseSkill() {
			for (int i = 0; i < this.m_UseSkills.Count; i++) {
				if (!this.m_UseSkillDic.ContainsKey(i)) {
					this.m_UseSkills[i].Init(-1, this.m_HeroId);
				} else {
					this.m_UseSkills[i].Init(this.m_UseSkillDic[i], this.m_HeroId);
				}
			}
		}
		/// <summary>
		/// Emptiness is judged by each cell's m_SkillId, not by the map, and slot 0 is never
		/// filled. When no cell is empty nothing is added, but the slots and page are still
		/// refreshed.
		/// </summary>
		public void AddSkill(int skillId) {
			for (int i = 1; i < this.m_UseSkills.Count; i++) {
				if (this.m_UseSkills[i].m_SkillId == -1) {
					this.m_UseSkillDic.Add(i, skillId);
					break;
				}
			}
			this.SetUseSkill();
			this.page.ChangeSkillPos();
		}
		public void DeleteSkill(int skillId, bool isRefresh) {
			if (this.m_UseSkillDic.ContainsValue(skillId)) {
				// The break is needed: removing a key and then continuing to enumerate Keys would
				// throw. Only the first slot holding skillId is cleared.
				foreach (int current in this.m_UseSkillDic.Keys) {
					if (this.m_UseSkillDic[current] == skillId) {
						this.m_UseSkillDic.Remove(current);
						break;
					}
				}
			}
			// With isRefresh only the page's cell for that skill is refreshed; otherwise all slot
			// cells are re-rendered.
			if (isRefresh) {
				this.page.RefreshSkillCell(skillId);
			} else {
				this.SetUseSkill();
			}
			this.page.ChangeSkillPos();
		}
		/// <summary>
		/// A missing hero leaves the current model in place. The model is rebuilt looping its
		/// combat animation and turned to a 170-degree yaw.
		/// </summary>
		private void RefreshHeroModel() {
			Hero hero = HeroManager.Instance.GetHero(this.m_HeroId);
			if (hero == null) {
				return;
			}
			this.m_skillHero = hero;
			this.m_SkillModel = UITools.CreatHeroModelByHero(hero, this.m_heroModel, null, false, false, Hero.HeroModelUseType.ZhenRong, true);
			UITools.PlayModelAni(hero.Model.resoureName, this.m_SkillModel, WrapMode.Loop, "combat");
			this.m_SkillModel.transform.localEulerAngles = new Vector3(this.m_SkillModel.transform.localEulerAngles.x, 170f, this.m_SkillModel.transform.localEulerAngles.z);
			if (this.m_firstParticleScale) {
				this.m_firstParticleScale = false;
				// The first build after Init delays particle scaling by one frame; later rebuilds
				// scale at once.
				base.StartCoroutine(this.FristDelayedParticleScale());
			} else {
				this.ParticleScale();
			}
		}
		private IEnumerator FristDelayedParticleScale() {
			yield return null;
			this.ParticleScale();
		}
		/// <summary>
		/// Scales the model's particles to the player component's world x-scale, or 0.5 when none
		/// is found under m_heroModel.
		/// </summary>
		private void ParticleScale() {
			float scaleValue = 0.5f;
			IMono_Player player = this.m_heroModel.GetComponentInChildren<IMono_Player>();
			if (player != null) {
				scaleValue = player.gameObject.transform.lossyScale.x;
			}
			Battle.ViewTools.ParticleScale(this.m_heroModel, scaleValue);
		}
		/// <summary>
		/// The effect camera is switched on here and switched off again by SetParticleLayer. The
		/// main skill's first effect entry supplies the duration even for linked skills.
		/// </summary>
		public void OnShowSkillBtnClick() {
			DictHeroSkill.Model model = DictDataManager.Instance.dictHeroSkill.GetModel(this.m_skill.Id);
			Dictionary<int, int> sortLinkSkillDic = Skill.GetSortLinkSkillDic(this.m_skill.Id);
			DictAnimationResource.Model effectRes = DictDataManager.Instance.dictAnimationResource.GetModel(model.skillEffectId[0]);
			UIManager.Instance.UISkillEffectCamera.gameObject.SetActive(true);
			// A skill with at most one linked entry replays only after animaionTime has run out.
			// Example: animationTime 2 gives a timer of 2.5; ticks at 0, 1 and 2 seconds leave
			// 1.5, 0.5, then below zero, so the model resets about 2 seconds after the click.
			if (sortLinkSkillDic.Count <= 1) {
				if (this.animaionTime <= 0.0) {
					if (this.m_skill.IsUnlock()) {
						Vector3 position = this.m_SkillModel.transform.position;
						Quaternion rotation = this.m_SkillModel.transform.rotation;
						float forwardDist = 0.1f;
						float yawOffset = 0.1f;
						Quaternion effectRot = rotation * Quaternion.Euler(0f, yawOffset, 0f);
						// The effect is placed 0.1 units ahead of the model, along its rotation
						// turned a further 0.1 degrees in yaw.
						Vector3 targetPos = position + effectRot * Vector3.forward * forwardDist;
						float scale = 0.5f;
						IMono_Player player = this.m_heroModel.GetComponentInChildren<IMono_Player>();
						if (player != null) {
							scale = player.transform.lossyScale.x;
						}
						this.AddEffect(this.GetEffectName(model.skillEffectId[0]), targetPos, effectRot, scale, (float)effectRes.duration);
						UITools.PlayModelAni(this.m_skillHero.Model.resoureName, this.m_SkillModel, WrapMode.Once, model.animationName);
						this.animaionTime = model.animationTime + 0.5;
						if (this.animaionTime > 0.0) {
							base.InvokeRepeating("SkillTimeCount", 0f, 1f);
							return;
						}
					} else {
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "isUnLock"));
						return;
					}
				}
			} else {
				// Linked skills cycle through the keys 1 to Count. Example: with 3 entries, clicks
				// play keys 1, 2, 3; then clickcount is 3, 3 + 1 > 3 resets it to 0, and key 1
				// plays again.
				if (this.clickcount + 1 > sortLinkSkillDic.Count) {
					this.clickcount = 0;
				}
				DictHeroSkill.Model linkSkillModel = DictDataManager.Instance.dictHeroSkill.GetModel(sortLinkSkillDic[1 + this.clickcount]);
				// Unlike the single case, a new link step is accepted as soon as the timer is
				// below 1.
				if (this.animaionTime < 1.0) {
					if (this.m_skill.IsUnlock()) {
						Vector3 position = this.m_SkillModel.transform.position;
						Quaternion rotation = this.m_SkillModel.transform.rotation;
						float forwardDist = 0.1f;
						float yawOffset = 0.1f;
						Quaternion effectRot = rotation * Quaternion.Euler(0f, yawOffset, 0f);
						Vector3 targetPos = position + effectRot * Vector3.forward * forwardDist;
						if (linkSkillModel.skillEffectId.Count > 0) {
							float scale = 0.5f;
							IMono_Player player = this.m_heroModel.GetComponentInChildren<IMono_Player>();
							if (player != null) {
								scale = player.transform.lossyScale.x;
							}
							this.AddEffect(this.GetEffectName(linkSkillModel.skillEffectId[0]), targetPos, effectRot, scale, (float)effectRes.duration);
						}
						UITools.PlayModelAni(this.m_skillHero.Model.resoureName, this.m_SkillModel, WrapMode.Once, linkSkillModel.animationName);
						if (this.clickcount < sortLinkSkillDic.Count) {
							this.clickcount++;
						}
						// No half-second padding is added here, and a zero animationTime starts no
						// countdown.
						this.animaionTime = linkSkillModel.animationTime;
						if (this.animaionTime > 0.0) {
							base.InvokeRepeating("SkillTimeCount", 0f, 1f);
							return;
						}
					} else {
						BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "isUnLock"));
					}
				}
			}
		}
		/// <summary>
		/// Each tick removes one second. Reaching zero clamps the timer, rebuilds the model to its
		/// looping pose and stops the repeating call.
		/// </summary>
		private void SkillTimeCount() {
			if (this.animaionTime > 0.0) {
				this.animaionTime -= 1.0;
				if (this.animaionTime <= 0.0) {
					this.animaionTime = 0.0;
					this.RefreshHeroModel();
					base.CancelInvoke("SkillTimeCount");
				}
			}
		}
		/// <summary>
		/// Returns an empty string when the effect id has no resource entry.
		/// </summary>
		private string GetEffectName(int effectId) {
			string effectUrl = string.Empty;
			DictAnimationResource.Model model = DictDataManager.Instance.dictAnimationResource.GetModel(effectId);
			if (model != null) {
				effectUrl = model.url;
			}
			return effectUrl;
		}
		/// <summary>
		/// A duration of zero or below is replaced by 10 seconds. The prefab is loaded from
		/// Resources under "Effect/", placed on the UISkill layer and parented to the model. It is
		/// toggled inactive then active, so its components get OnDisable and OnEnable.
		/// </summary>
		private GameObject AddEffect(string name, Vector3 targetPos, Quaternion targetRot, float scale, float duration = 10f) {
			if (float.Epsilon > duration) {
				duration = 10f;
			}
			string path = "Effect/" + name;
			GameObject effect = Object.Instantiate(Resources.Load(path)) as GameObject;
			Battle.ViewTools.SetViewObjLayer(effect, "UISkill", true);
			effect.transform.parent = this.m_SkillModel.transform;
			effect.transform.position = targetPos;
			effect.transform.rotation = targetRot;
			effect.transform.localScale = Vector3.one;
			effect.SetActive(false);
			effect.SetActive(true);
			Battle.ViewTools.ParticleScale(effect, scale);
			Object.Destroy(effect, duration);
			base.StartCoroutine(this.SetParticleLayer(effect));
			return effect;
		}
		/// <summary>
		/// After eight seconds, moves the object to the Battle layer and turns the skill effect
		/// camera off.
		/// </summary>
		private IEnumerator SetParticleLayer(GameObject obj) {
			yield return new WaitForSeconds(8f);
			Battle.ViewTools.SetViewObjLayer(obj, "Battle", true);
			UIManager.Instance.UISkillEffectCamera.gameObject.SetActive(false);
		}
	}
}
