/*
 * Fills the detail panel for one piece of hero equipment: stars, quality-coloured name, level,
 * break button text, attribute rows, description, icon, red-dot tips, and the owning hero's name,
 * star stage and power. Init must run before the open methods, because they read the equipment it
 * stores. OpenEquipBreakPage uses IsCanOpenBreak to choose between showing a popup and opening the
 * normal or special break page. OpenEquipStarUpPage opens the star-up page once that module check
 * passes. Both pages receive the hero id and equipment id as a query string.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class ZhenRongEquipScreen : MonoBehaviour
    {
        //装备载入位置
        public UIWidget m_ShowOneEquip;
        //装备描述
        public UILabel m_EquipDecs;
        //装备属性
        public List<UILabel> m_EquipAtrs;
        /// <summary>
        /// 星级显示小部件
        /// </summary>
        public UIWidget m_StarWg;

        /// <summary>
        /// 装备属性Title
        /// </summary>
        public UILabel m_EquipAtrTitle;

        /// <summary>
        /// 装备介绍Title
        /// </summary>
        public UILabel m_EquipDecsTitle;

        /// <summary>
        /// 装备名称
        /// </summary>
        public UILabel m_EquipName;

        /// <summary>
        /// 等级
        /// </summary>
        public UILabel m_EquipLv;

        /// <summary>
        /// 突破显示
        /// </summary>
        public UILabel m_BreakLb;
        /// <summary>
        /// 星级
        /// </summary>
        public UILabel m_StarUpLb;

        /// <summary>
        /// 装备星级提示（突破）
        /// </summary>
        public UIRedTip m_equipStarUpTip;

        /// <summary>
        /// 装备等级提示（升级）
        /// </summary>
        public UIRedTip m_equipLevelUpTip;


        public UILabel m_heroName;

        public UILabel m_heroStar;

        public UILabel m_heroPower;

        StarList m_EquipStars;
        int m_ShowEquipId;
        //装备
        private Equip m_Equip;
        /// <summary>
        /// 装备Icon
        /// </summary>
        private EquipIcon item;

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void Init(Equip equip)
        {
            m_Equip = equip;
            m_EquipStars = UICommon.CreatStarShow(StarList.StarType.Equip, m_Equip.StarId, m_StarWg, StarList.ShowType.HORIZONTAL, 30f);
            // A quality id above 0 is appended as "+n", so quality 2 shows Name+2; the colour
            // comes from the quality in both branches.
            if (equip.QualityId <= 0)
            {
                m_EquipName.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName());
            }
            else
            {
                m_EquipName.text = string.Format("[{0}]{1}[-]", UICommon.GetEquipNameColor(equip.QualityId), equip.GetName() + "+" + equip.QualityId);
            }

            // Current level over the level reachable now: level 10 with a reachable 20 shows the
            // localized level text, then 10/20.
            m_EquipLv.text = LanguageManager.Instance.GetText("zhenRong", "level") + ": " + m_Equip.Level + "/" +
                             m_Equip.GetCanLevelUpMaxLevel();

            m_StarUpLb.text = LanguageManager.Instance.GetText("zhenRong", "starUp");
            // The checks run in order, so the quality-up text wins when both states hold; with
            // neither, the max-break text is shown.
            if (m_Equip.IsInLevelUpState())
            {
                m_BreakLb.text = LanguageManager.Instance.GetText("zhenRong", "levelBtn");
            }
            if (m_Equip.IsInQualityUpState())
            {
                m_BreakLb.text = LanguageManager.Instance.GetText("zhenRong", "break");
            }
            if (!m_Equip.IsInQualityUpState() && !m_Equip.IsInLevelUpState())
            {
                m_BreakLb.text = LanguageManager.Instance.GetText("zhenRong", "maxbreak");

            }

            foreach (var item in m_EquipAtrs)
            {
                item.text = "[a4a4a4]111[-]     [61e2b0]3[-]";
            }
            m_EquipAtrTitle.text = LanguageManager.Instance.GetText("zhenRong", "attribute");
            m_EquipDecsTitle.text = LanguageManager.Instance.GetText("zhenRong", "introduction");
            // The owning hero's star colour is passed as {0} into the formatted description.
            Hero hero = HeroManager.Instance.GetHero(m_Equip.HeroId);
            string hreoColor = UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star));
            //描述
            string decs = m_Equip.Model.unitDesc.Replace("\\n", "\n");
            m_EquipDecs.text = string.Format(decs, hreoColor);

            //加载图标
            AddEquipIcon(equip);
            // Every attribute label is hidden first; SetEquipAtr shows only the rows it fills.
            foreach (var temp in m_EquipAtrs)
            {
                temp.gameObject.SetActive(false);
            }
            SetEquipAtr(equip);

            // The tips are optional and keyed by hero id and part id, one for star-up and one for
            // level-up.
            if (m_equipStarUpTip != null)
            {
                m_equipStarUpTip.InitEquipTip(equip.HeroId, equip.GetPartId(), TipRedShowType.HeroEquipStarUp);
            }

            if (m_equipLevelUpTip != null)
            {
                m_equipLevelUpTip.InitEquipTip(equip.HeroId, equip.GetPartId(), TipRedShowType.HeroEquipLevelUp);
            }
            InitHeroData();

        }

        private void InitHeroData()
        {
            Hero hero = HeroManager.Instance.GetHero(m_Equip.HeroId);

            m_heroName.text = hero.Model.name;
            // Star line: the coloured stage description, then the current star count with the
            // localized star suffix.
            m_heroStar.text = "[" + UICommon.GetColorStringByColor(UICommon.GetHeroColor(hero.Star)) + "]" +
                              UICommon.GetHeroStarStageDesc(UICommon.GetHeroStarStage(hero.Star)) + "  " +
                              UICommon.GetHeroCurStar(hero.Star) + LanguageManager.Instance.GetText("zhenRong", "starOne") + "[-]";
            m_heroPower.text = "[d99b59]" + LanguageManager.Instance.GetText("zhenRong", "heropowertitle") + ":  [-]" + "[ffffff]" + hero.FightPower.BaseValue.ToString() + "[-]";
        }

        private void SetEquipAtr(Equip equip)
        {
            List<Attribute> oldList = new List<Attribute>();
            // Checks AttributeEnum values 0 to 31 and keeps those with a positive Value.
            for (int i = 0; i < 32; i++)
            {
                if (equip.GetAttribute((AttributeEnum)i).Value > 0)
                {
                    oldList.Add(equip.GetAttribute((AttributeEnum)i));
                }

            }
            // Addnum shifts later rows down by one for each extra row already used.
            int Addnum = 0;

            for (int i = 0; i < oldList.Count; i++)
            {
                // A Blend attribute with a positive ExtraValue takes two rows, extra first, then
                // its main value. For attributes [X Blend with extra, Y]: X extra goes to row 0, X
                // value to row 1, Y to row 2. m_EquipAtrs must hold as many labels as the rows
                // this produces.
                if (oldList[i].ValueType == AttributeValueEnum.Blend)
                {
                    if (oldList[i].ExtraValue > 0)
                    {
                        m_EquipAtrs[(i + Addnum)].gameObject.SetActive(true);
                        m_EquipAtrs[(i + Addnum)].text = "[baac83]" + oldList[i].Text + "[-]        [ffffff]+" +
                                                         oldList[i].ExtraValue + "[-]";
                        Addnum++;
                    }
                }
                m_EquipAtrs[(i + Addnum)].gameObject.SetActive(true);
                m_EquipAtrs[(i + Addnum)].text = "[baac83]" + oldList[i].Text + "[-]        [ffffff]+" + oldList[i].ValueString + "[-]";
            }
        }

        private void AddEquipIcon(Equip cell)
        {
            UITools.CleanParentChlid(m_ShowOneEquip.gameObject);
            item = IconFact.CreateEquipIcon(cell, false);
            item.ShowLevel = true;
            item.ShowInnterStar = true;
            UITools.AddChildAutoDepth(item.gameObject, m_ShowOneEquip.GetComponent<UIWidget>());
        }

        /// <summary>
        /// 打开装备突破
        /// </summary>
        public void OpenEquipBreakPage()
        {
            if (IsCanOpenBreak())
            {
                // Normal equipment and other equipment open different break pages with the same
                // hero and equipment query string.
                if (m_Equip.IsNormalEquip())
                {
                    var page =
                UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongNormalEquipBreakPage",
                                                                             "heroid=" + m_Equip.HeroId + "&" +
                                                 "equipid=" + m_Equip.Id, true) as
                                                    ZhenRongNormalEquipBreakPage;
                }
                else
                {
                    var page =
               UIPageManager.Instance.OpenPage("ZhenRong/ZhenRongSpecialEquipBreakPage",
                                                                            "heroid=" + m_Equip.HeroId + "&" +
                                                "equipid=" + m_Equip.Id, true) as
                                                   ZhenRongSpecialEquipBreakPage;
                }
               
            }
        }

        /// <summary>
        /// Returns true only when a step is left. In level-up state the level must be below the max
        /// level; otherwise, in quality-up state, the quality must be below the max quality. Each
        /// blocked case shows a popup and returns false, and the level-up branch returns without
        /// checking quality.
        /// </summary>
        private bool IsCanOpenBreak()
        {
            bool result = false;

            if (m_Equip.IsInLevelUpState())
            {
                if (m_Equip.Level < m_Equip.GetMaxLevel())
                {
                    result = true;
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxLv"));
                }

                return result;
            }

            if (m_Equip.IsInQualityUpState())
            {
                if (m_Equip.QualityId < m_Equip.GetMaxQualityId())
                {
                    result = true;
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxQua"));
                }
                return result;
            }

            // In neither state, the max-quality message is shown and false is returned.
            if (!m_Equip.IsInQualityUpState() && !m_Equip.IsInLevelUpState())
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "equipIsMaxQua"));
                
            }

            return result;
        }

        /// <summary>
        /// 打开装备升星
        /// </summary>
        public void OpenEquipStarUpPage()
        {
            // The page opens only when the HERO_EQUIP_STAR_UP module check passes.
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO_EQUIP_STAR_UP))
            {
                var page =
               UIPageManager.Instance.OpenPage("ZhenRong/EquipStarUpPage",
                                                                            "heroid=" + m_Equip.HeroId + "&" +
                                                "equipid=" + m_Equip.Id, true) as
                                                   EquipStarUpPage;
            }

        }
    }
}
