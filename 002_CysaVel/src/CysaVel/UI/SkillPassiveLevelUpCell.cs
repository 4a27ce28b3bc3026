/*
 * Binds a Skill to a passive-skill cell and explains why a locked skill is still locked. Init
 * stores the skill, fills the name and description labels, then builds the lock text. The lock
 * text tests hero star, then hero level, then the prerequisite skill's level, and shows only the
 * first condition that fails. IsUnLock runs the same tests with differently styled text. It also
 * switches the cell between its locked look and its unlocked look and returns the skill's unlock
 * state. Both methods reach the hero through HeroManager and the prerequisite skill through
 * SkillManager, using the skill's HeroId.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class SkillPassiveLevelUpCell : MonoBehaviour
    {
        // ui加载
        //============================================
        public UILabel m_GiftName; // 技能名字
        public UILabel m_GiftDesLb; // 技能说明
        public UILabel m_GiftLvLb; // 技能等级
        public UILabel m_SkillNameLb; // 技能名字
        public UILabel m_LevelUpBtn; // 学习或提升或继续练习
        public UILabel m_CostLb; // 消耗
        public UILabel m_SkillLb; // 已学习

        public UILabel m_CostCoinNumLb;
        public UILabel m_CostSkillPointNumLb;
        public UIWidget m_GiftWidget; // 技能图标
        public UIWidget m_GetSkill; // 领悟消耗
        public UISprite m_CoinSp; // 金币
        public UISprite m_SkillPointSp; // 领悟点
        public GameObject m_Drag; // 拖拽背景
        public GameObject m_Up; // 升级区域
        public UILabel m_lockDecs;    
        public GameObject m_SkillLock;    //升级按钮所在区域
        public GameObject m_ForwardBtn;   //跳转按钮
        public UILabel m_ForwardLb;       //跳转按钮的Label
        public GameObject m_Effect;       // 特效挂接点

        // 私有
        //============================================
        private SkillIcon m_Icon;
        public Skill m_Skill; // 绑定的技能
        private SkillPage page; // 所在页面
        private int m_CurNeedMoney;

        //------------------------------------------------------------------------//
        public void Init(Skill skill)
        {
            // Stored before SetSkillLockDecs runs, since that method reads every condition from
            // m_Skill.
            m_Skill = skill;
            m_GiftName.text = skill.GetName();
            m_GiftDesLb.text = skill.GetDesc();
            SetSkillLockDecs();
        }

        //------------------------------------------------------------------------//
        private void SetSkillLockDecs()
        {
            // An unlocked skill clears the text, so no condition from an earlier skill stays on
            // the label.
            if (m_Skill.IsUnlock())
            {
                m_lockDecs.text = string.Empty;
            }
            else
            {
                // The branches are chained, so only the first unmet condition is written: a hero
                // at star 3 against a limit of 4 shows the star requirement even if the hero level
                // is also too low.
                if (HeroManager.Instance.GetHero(m_Skill.HeroId).Star < m_Skill.GetHeroStarLimit())
                {
                    // Only the prefix sits inside the colour tag, which [-] closes, so the star
                    // description keeps the label's own colour.
                    m_lockDecs.text = "[73f470]" + LanguageManager.Instance.GetText("skill", "activeCondition") + "：[-]" + UICommon.GetHeroStarLvDesc(m_Skill.GetHeroStarLimit());
                }
                else if (HeroManager.Instance.GetHero(m_Skill.HeroId).Level < m_Skill.GetHeroLevelLimit())
                {
                    string desc = "[73f470]" + LanguageManager.Instance.GetText("skill", "activeCondition") + "：[-]";
                    // The localized noHeroLv text goes through string.Format with the required
                    // hero level as its only argument.
                    desc += string.Format(LanguageManager.Instance.GetText("skill", "noHeroLv"), m_Skill.GetHeroLevelLimit());
                    m_lockDecs.text = desc;
                }
                else if (SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).Level != 0
                         && SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).Level < m_Skill.GetPreSkillLevel())
                {
                    string desc = "[73f470]" + LanguageManager.Instance.GetText("skill", "activeCondition") + "：[-]";
                    desc += string.Format(LanguageManager.Instance.GetText("skill", "noSkillLv"),
                        SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).GetName(),
                        m_Skill.GetPreSkillLevel());
                    m_lockDecs.text = desc;
                }
            }
        }

        //--------------------------------------------
        // 是否可升级
        private bool IsUnLock()
        {
            if (!m_Skill.IsUnlock())
            {
                // Locked look: the upgrade area is hidden and the lock text, lock area and jump
                // button are shown. The icon is greyed before the reason is chosen.
                m_Up.SetActive(false);
                m_lockDecs.gameObject.SetActive(true);
                m_SkillLock.gameObject.SetActive(true);
                m_ForwardBtn.SetActive(true);
                m_Icon.SetGray();

                m_ForwardLb.text = LanguageManager.Instance.GetText("skill","jumpTo");

                if (HeroManager.Instance.GetHero(m_Skill.HeroId).Star < m_Skill.GetHeroStarLimit())
                {
                    // Here the requirement gets its own colour tag. The level and prerequisite
                    // branches below write the localized text with no prefix.
                    m_lockDecs.text = "[e9cd94]" + LanguageManager.Instance.GetText("skill", "activeCondition") + "[-][cc4f4f]" + UICommon.GetHeroStarLvDesc(m_Skill.GetHeroStarLimit()) + "[-]";
                    return m_Skill.IsUnlock();
                }
                else if (HeroManager.Instance.GetHero(m_Skill.HeroId).Level < m_Skill.GetHeroLevelLimit())
                {
                    m_lockDecs.text = string.Format(LanguageManager.Instance.GetText("skill", "noHeroLv"), m_Skill.GetHeroLevelLimit());
                    return m_Skill.IsUnlock();
                }
                else if (SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).Level != 0
                    && SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).Level < m_Skill.GetPreSkillLevel())
                {
                    m_lockDecs.text = string.Format(LanguageManager.Instance.GetText("skill", "noSkillLv"),
                        SkillManager.Instance.GetSkillByHeroId(m_Skill.HeroId, m_Skill.GetPreSkillId()).GetName(),
                        m_Skill.GetPreSkillLevel());
                    return m_Skill.IsUnlock();
                }
            }
            else
            {
                // Unlocked look: the lock text, lock area and jump button are hidden and the icon
                // colour is restored.
                m_lockDecs.gameObject.SetActive(false);
                m_SkillLock.gameObject.SetActive(false);
                m_ForwardBtn.SetActive(false);
                m_Icon.ResetColor();
            }
            
            // Every path returns the skill's own unlock state; the widget changes above are a side
            // effect of asking.
            return m_Skill.IsUnlock();
        }

        
        //------------------------------------------------------------
        // 刷新信息
        //------------------------------------------------------------
        private void RefreshInfo()
        {
        }
    }
}
