/*
 * Fills a tooltip describing what a star level or branch star gives a hero. It shows an attribute
 * section, an optional unlocked-skill section and, when the star is not yet reached, the unlock
 * requirements. Each section shown adds a fixed amount to the background height, and the UITable
 * is then re-enabled and repositioned to lay out the sections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongStarInfoTips : MonoBehaviour
    {
        public UISprite m_bg;
        public GameObject m_atrt;
        public GameObject m_addskill;
        public GameObject m_lock;

        public UITable m_table;
        public UILabel m_atrtitle;
        public UILabel m_atrdecs;

        public UILabel m_addtitle;
        public UIWidget m_skilliconwg;
        public UILabel m_skillname;

        public UILabel m_locktitle;
        public UILabel m_lockdecs;

        /// <summary>
        /// star is the star level whose gains and requirements are shown; the hero is looked up in
        /// HeroManager by id.
        /// </summary>
        public void Init(int heroid, int star)
        {
            Hero hero = HeroManager.Instance.GetHero(heroid);

            //ShowAttr
            {
                m_atrt.gameObject.SetActive(true);
                // The attribute list depends on the hero's attack type. Every listed attribute
                // shows the same percentage, the growUpRate difference between star and star - 1.
                List<AttributeEnum> atrs = UICommon.GetHeroBreakAndStarShowAtr((int)hero.AttackType); 

                m_atrtitle.text = LanguageManager.Instance.GetText("zhenRong", "upatr");

                string str = string.Empty; 
                foreach (AttributeEnum atrType in atrs)
                {
                    str += hero.GetSumAttribute(atrType).Text+"：       +";
                    // The int cast truncates, so a rate gain of 0.127 shows as 12%.
                    str += (int)((Hero.GetStarPropModel(star).growUpRate -  Hero.GetStarPropModel(star - 1).growUpRate) * 100) + "%";

                    str += "\n";
                }
                 
                m_atrdecs.text = "[a6beda]"+str+"[-]";
                // Height is reset to 180 here, and the later sections add to it: +145 for a skill
                // and +105 for the lock, e.g. 430 with both.
                m_bg.height = 180;
            }

            //Show AddSkillInfo
            {
                List<DictHeroSkill.Model> models = Hero.GetPassiveSkillsForHeroStarUp(heroid, star);
                // Only the first passive skill returned is shown, even if several unlock at this
                // star.
                if (models.Count > 0)
                {
                    m_addskill.gameObject.SetActive(true);
                    m_addtitle.text = LanguageManager.Instance.GetText("zhenRong", "unlockskill");
                    SkillIcon icon = IconFact.CreateSkillIcon(models[0].id, null, true, false);
                    UITools.AddChildAutoDepth(icon.gameObject, m_skilliconwg);
                    m_skillname.text = "[a6beda]"+models[0].skillName+"[-]";

                    m_bg.height += 145;
                }
                else
                {
                    m_addskill.gameObject.SetActive(false);
                }
            }

            //ShowUnlockCondition
            {
                // The lock section appears only while the hero's current star is below the
                // described star.
                if (hero.Star >= star)
                {
                    m_lock.gameObject.SetActive(false);
                }
                else 
                {
                    string str = string.Empty;

                    m_bg.height += 105;

                    m_lock.gameObject.SetActive(true);
                    m_locktitle.text = LanguageManager.Instance.GetText("title", "unLockCondition");
                    str += "[a6beda]" + LanguageManager.Instance.GetText("zhenRong", "needherostone") + hero.GetStarUpNeedStone(star)+"";
                    str += "\n[-]";
                    // The level requirement line is added only when that level is above zero.
                    if (hero.GetStarUpNeedLevel(star)  > 0)
                    {
                        str += "[a6beda]" + LanguageManager.Instance.GetText("zhenRong", "needheroLv") + hero.GetStarUpNeedLevel(star) + "";
                        str += "\n[-]";
                    }

                    m_lockdecs.text = str;
                }
            }

            m_table.enabled = true;
            m_table.Reposition();
        }

        /// <summary>
        /// Same layout for a branch star. The attributes come from the hero's branch data, the
        /// skill section is always hidden and the lock section depends on IsBranchStarActive.
        /// </summary>
        public void InitBranchStar(int heroid, int branchid)
        {
            Hero hero = HeroManager.Instance.GetHero(heroid);
            DictHeroBranchStar.Model branchModel = Hero.GetHeroBranchStarModel(branchid);

            //ShowAttr
            {
                m_atrt.gameObject.SetActive(true);

                m_atrtitle.text = LanguageManager.Instance.GetText("zhenRong", "upatr");

                string str = string.Empty;
                List<Attribute> atrs =  hero.GetBranchStarAtr(branchid);

                foreach (Attribute atr in atrs)
                {
                    // Absolute values print as they are; other types print as a truncated
                    // percentage, e.g. 0.05 becomes 5%.
                    if (atr.ValueType == AttributeValueEnum.Absolute)
                    {
                        str += atr.Text + "：       +" + atr.Value;
                    }
                    else 
                    {
                        str += atr.Text + "：       +" + (int)(atr.Value*100) + "%";
                    }
                    
                    str += "\n";
                   
                } 

                m_atrdecs.text = "[a6beda]"+str+"[-]";
                m_bg.height = 180;
            }
            //Show AddSkillInfo
            {
                m_addskill.gameObject.SetActive(false);
            }

            //ShowUnlockCondition
            {
                if (!hero.IsBranchStarActive(branchid))
                {
                    string str = string.Empty;

                    m_bg.height += 105;

                    m_lock.gameObject.SetActive(true);
                    m_locktitle.text = LanguageManager.Instance.GetText("title", "unLockCondition");
                    str += "[a6beda]" + LanguageManager.Instance.GetText("zhenRong", "needherostone") + branchModel.needStoneNum+"";
                    str += "\n[-]";

                    // The required star level is shown in the colour from GetHeroColorString
                    // around the GetHeroStarLvDesc text.
                    str += "[a6beda]" + LanguageManager.Instance.GetText("zhenRong", "needherostar")+"[-][" + UICommon.GetHeroColorString(branchModel.needStarLv) + "]" + UICommon.GetHeroStarLvDesc(branchModel.needStarLv) + "[-]";
                  
                    m_lockdecs.text = str;
                }
                else
                {
                    m_lock.gameObject.SetActive(false);
                }
            }

            m_table.enabled = true;
            m_table.Reposition();
        }

        /// <summary>
        /// Destroys the tooltip object immediately.
        /// </summary>
        public void Release()
        {
            DestroyImmediate(gameObject);
        }
    }
}
