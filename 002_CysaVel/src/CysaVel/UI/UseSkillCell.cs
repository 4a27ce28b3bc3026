/*
 * Shows one skill slot of a hero and lets the player remove the skill by tapping it. Tapping a
 * non-terminate skill fades and enlarges its icon over effectTime. When the scale tween ends, a
 * coroutine waits a frame and asks the skill page's current SkillChangeInfo to delete the skill.
 * It then rebinds the slot as empty with id -1.
 */
using System.Collections;
using UnityEngine;

namespace CysaVel.UI
{
    public class UseSkillCell : MonoBehaviour
    {
        /// <summary>
        /// Shared by both tweens, so the fade and the enlargement end together.
        /// </summary>
        private const float effectTime = 0.5f;

        // ui加载
        public UIWidget m_SkillWg; // 技能Icon容器
        public UILabel m_SkillNameLb; // 技能名称Label

        private int m_HeroId;
        private SkillIcon m_Icon;

        // 属性
        public int m_SkillId = -1; // 绑定技能Id(初始值为时-1)

        //----------------------------------------------------------------------------------//
        public void Init(int skillId, int heroId)
        {
            m_SkillId = skillId;
            m_HeroId = heroId;
            m_SkillNameLb.gameObject.SetActive(false);
            AddSkillIcon();
        }

        //----------------------------------------------------------------------------------//
        private void AddSkillIcon()
        {
            UITools.CleanParentChlid(m_SkillWg.gameObject);
            // Only ids above 0 get a name and icon; an empty slot (-1) shows the localized none
            // text.
            if (m_SkillId > 0)
            {
                m_SkillNameLb.text = SkillManager.Instance.GetSkillByHeroId(m_HeroId, m_SkillId).GetName();

                m_Icon = IconFact.CreateSkillIcon(m_SkillId);
                UITools.AddChildAutoDepth(m_Icon.gameObject, m_SkillWg);
            }
            else
            {
                m_SkillNameLb.text = LanguageManager.Instance.GetText("CommonLangue", "none");
            }
        }

        //----------------------------------------------------------------------------------//
        public void OnClickSkill()
        {
            // 终结技不删除
            if (m_SkillId != -1&&
                SkillManager.Instance.GetSkillByHeroId(m_HeroId,m_SkillId).GetKind()==SkillKindEnum.TerminateSkill)
            {
                return;
            }
            // Empty slots skip the animation; terminate skills have already returned above.
            if (m_SkillId != -1)
            {
                DeleteSkillEffect(m_Icon.m_icon.GetComponent<UITexture>());
            }
        }

        //----------------------------------------------------------------------------------//
        private void DeleteSkillEffect(UITexture tx)
        {
            // Fade from 1 to 0 and scale from 1 to 2, each played once.
            TweenAlpha ta = tx.transform.gameObject.AddComponent<TweenAlpha>();
            ta.from = 1;
            ta.to = 0;
            ta.duration = effectTime;
            ta.style = UITweener.Style.Once;
            ta.PlayForward();

            TweenScale tscale = tx.transform.gameObject.AddComponent<TweenScale>();
            tscale.from = new Vector3(1, 1, 1);
            tscale.to = new Vector3(2, 2, 2);
            tscale.duration = effectTime;
            tscale.style = UITweener.Style.Once;
            tscale.PlayForward();

            // Removal hangs off the scale tween alone; with equal durations the fade has finished
            // too.
            tscale.AddOnFinished(StopEffect);
        }

        //----------------------------------------------------------------------------------//
        private void StopEffect()
        {
            // The coroutine is started by name, so this string must match the method name.
            StartCoroutine("FinishEffect");
        }

        //----------------------------------------------------------------------------------//
        private IEnumerator FinishEffect()
        {
            // Waits one frame before removing the skill.
            yield return 0;

            SkillPage page = UIPageManager.Instance.GetPage("Skill/SkillPage") as SkillPage;
            var sc = page.m_CurShowScr as SkillChangeInfo;
            // The skill is deleted using m_SkillId before Init(-1) overwrites it and clears the
            // icon.
            sc.DeleteSkill(m_SkillId, true);
            Init(-1, m_HeroId);
        }
    }
}
