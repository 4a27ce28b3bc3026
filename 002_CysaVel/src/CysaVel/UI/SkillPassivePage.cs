/*
 * Lists a hero's passive skills in a scrollable grid. DoOpen reads the hero id, and Init clears
 * the grid and takes the owned skill list, or a generated list if the player does not own the
 * hero. Init adds a cell only for skills whose star limit is within the hero's star stage times 5.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    //战士详情页面 被动技能页面
    public class SkillPassivePage : UIPage
    {
        public UIGrid m_grid;
        public UILabel m_btnlb;

        Hero m_hero;
        protected override void DoOpen()
        {
            base.DoOpen();
            int heroId = 0;

            if (m_options.ContainsKey("heroid"))
            {
                heroId = int.Parse(m_options["heroid"]);
            }

            m_btnlb.text = LanguageManager.Instance.GetText("common", "close");
            // With a missing or zero heroid, only the button label is set and the grid is left as
            // it was.
            if (heroId != 0)
            {
                m_hero = HeroManager.Instance.GetHero(heroId);
                Init();
            }

        }

        /// <summary>
        /// Example: star stage 2 gives a level of 10, so a skill with limit 10 is listed and one
        /// with limit 15 is not.
        /// </summary>
        void Init()
        {
            UITools.CleanParentChlid(m_grid.gameObject);
            List<Skill> passiveList = new List<Skill>();
            if (HeroManager.Instance.IsOwnHero(m_hero.Id))
            {
                passiveList = SkillManager.Instance.GetSkillListByKind(m_hero.Id,SkillKindEnum.PassiveSkill);
            }
            else
            {
                passiveList = SkillManager.Instance.GenerateSkillListByKind(m_hero.Id, SkillKindEnum.PassiveSkill);
            }
            List<SkillPassiveLevelUpCell> cells = new List<SkillPassiveLevelUpCell>();
            for (int i = 0; i < passiveList.Count; i++)
            {
                int star = UICommon.GetHeroStarStage(m_hero.Star);
                int level = star * 5;
                if (passiveList[i].GetHeroStarLimit() <= level)
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/Skill/SkillPassiveLevelUpCell");
                    UITools.AddChild(obj, m_grid.gameObject);
                    SkillPassiveLevelUpCell skill = obj.GetComponent<SkillPassiveLevelUpCell>();
                    skill.Init(passiveList[i]);
                    // Lets drags that start on a cell scroll the surrounding view.
                    skill.m_Drag.AddComponent<UIDragScrollView>();
                    cells.Add(skill);
                }
            }
            m_grid.enabled = true;
            m_grid.Reposition();
        }
    }
}
