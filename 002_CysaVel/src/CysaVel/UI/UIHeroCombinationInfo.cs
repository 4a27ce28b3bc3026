/*
 * Panel that lists every hero gather combination as a tab and shows details for the selected one.
 * Init builds one tab cell per combination with its name, an inactive marker and icons for its
 * heroes, then hands the cells to m_tab with the first combination selected and
 * OnChangeCombination as the callback. Selecting a tab refreshes three areas in order: the
 * attribute rows, the per-hero bonus lines and the description text. The static
 * GetCombinationHeroExtraDesc turns one hero's star, quality and closeness factors into three
 * colored text lines and is also used by the detail popup.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIHeroCombinationInfo : MonoBehaviour
    {
        public GameObject m_combination_obj;
        public UIScrollView m_combination_scrollView;
        public UIGrid m_combination_grid;
        public UITab m_tab;

        public UILabel m_combination_name_title;
        public UILabel m_combination_add_desc;
        public UIGrid m_attri_grid;
        public GameObject m_attri_item_obj;

        public UILabel m_extra_title;
        public UIScrollView m_extra_scrollView;
        public UITable m_extra_table;
        public UILabel m_extra_item;

        public UILabel m_desc_title;
        public UILabel m_desc_text;

        /// <summary>
        /// Combination last shown; OnClickDetail passes it to the detail popup.
        /// </summary>
        private int m_curCombinationId;

        public void Init()
        {
            List<DictHeroGatherCombination.Model> list = HeroGatherManager.Instance.GetAllCombination(true);
            // The tab list is replaced rather than added to, so calling Init again does not keep
            // old cells.
            m_tab.m_tabs = new List<UITabCell>();

            m_extra_title.text = LanguageManager.Instance.GetText("HeroGather", "moreBonus");

            // Stays 0 when there are no combinations.
            int firstCombinationId = 0;
            //生成组合列表
            UITools.CleanParentChlid(m_combination_grid.gameObject);
            for (int i = 0; i < list.Count; i++)
            {
                DictHeroGatherCombination.Model combination = list[i];
                GameObject combinationObj = UITools.CreatObj(m_combination_obj);
                combinationObj.SetActive(true);
                combinationObj.name = i.ToString();
                UITabCell cell = combinationObj.GetComponent<UITabCell>();

                // The tab index is the combination id, not the list position, so m_tab selects and
                // reports combinations by id.
                cell.index = combination.id;
                m_tab.m_tabs.Add(cell);
                if (i == 0)
                {
                    firstCombinationId = combination.id;
                }

                UITools.GetChild(combinationObj, "TitleBg/Title").GetComponent<UILabel>().text = combination.name;

                bool isActive = HeroGatherManager.Instance.IsCombinationActive(combination.id);
                // OpenState is shown only for combinations that are not yet active.
                UITools.GetChild(combinationObj, "TitleBg/OpenState").SetActive(!isActive);
                //武将
                UIGrid grid = UITools.GetChild(combinationObj, "Grid").GetComponent<UIGrid>();
                for (int j = 0; j < combination.heros.Count; j++)
                {
                    Hero hero = HeroManager.Instance.GetHero(combination.heros[j]);
                    HeroIcon icon = IconFact.CreateHeroIcon(hero,null);

                    // Unowned heroes show no stars or level and are grayed.
                    icon.ShowInnerStar = hero.IsOwn;
                    icon.ShowLevel = hero.IsOwn;

                    if (!hero.IsOwn)
                    {
                        icon.SetGray();
                    }

                    UITools.AddChild(icon.gameObject, grid.gameObject);
                    UITools.SetDepth(icon.gameObject, 10);
                    icon.SetSize(85, 85);
                }
                grid.Reposition();

                UITools.AddChild(combinationObj, m_combination_grid.gameObject);
            }
            m_combination_grid.Reposition();

            // m_tab is set up only after every cell is in m_tab.m_tabs, with the first
            // combination's id as the selection.
            m_tab.Init(firstCombinationId, OnChangeCombination);
        }

        private bool OnChangeCombination(int combinationId)
        {
            RefreshCombinationInfo(combinationId);
            return true;
        }

        private void RefreshCombinationInfo(int combinationId)
        {
            // The id is stored before the refreshes so OnClickDetail opens the popup for the tab
            // now shown.
            m_curCombinationId = combinationId;

            RefreshSumInfo(combinationId);
            RefreshExtraInfo(combinationId);
            RefreshDescInfo(combinationId);
        }

        private void RefreshSumInfo(int combinationId)
        {
            DictHeroGatherCombination.Model model = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
            bool isActive = HeroGatherManager.Instance.IsCombinationActive(model.id);

            string title = model.name;
            if (!isActive)
            {
                // Inactive combinations get a colored suffix from the language table appended to
                // the name.
                title += "[d54848]" + LanguageManager.Instance.GetText("HeroGather", "(notActive)") + "[-]";
            }

            m_combination_name_title.text = title;
            m_combination_add_desc.text = model.desc;

            UITools.CleanParentChlid(m_attri_grid.gameObject);
            List<MainAttribute> attriList = HeroGatherManager.Instance.GetCombinationShowAttr(combinationId);
            for (int i = 0; i < attriList.Count; i++)
            {
                GameObject attriObj = UITools.CreatObj(m_attri_item_obj);
                attriObj.SetActive(true);
                attriObj.GetComponent<UILabel>().text = attriList[i].Text + LanguageManager.Instance.GetText_Symbol(":");
                // The value text opens with a plus sign and a spaced bracket, except in the _HG
                // language type, which drops both.
                string value = "[98afc3]+( ";
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
                {
                    value = "[98afc3](";
                }
                // PercentValue is a fraction added to 1 and shown as a percent; e.g. 0.25 gives
                // 125, printed as "125", while 0.125 gives 112.5, printed with one decimal.
                double showValue = (attriList[i].Detail.PercentValue + 1) * 100;
                string showValueStr = string.Empty;
                if (MathsTools.IsInt(showValue))
                {
                    showValueStr = string.Format("{0}", (int)showValue);
                }
                else
                {
                    showValueStr = string.Format("{0:F1}", showValue);
                }
                string symbol = " )[-]";
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
                {
                    symbol = ")[-]";
                }
                // The bracket holds the base value times the percent; e.g. a base of 40 and
                // PercentValue 0.125 give "40x112.5%" between the color tags.
                value += attriList[i].Detail.BaseValue + "[d1bf6eFF]x" + showValueStr + "%[-]" + symbol;
                UILabel valueLabel = UITools.GetChild(attriObj, "Label").GetComponent<UILabel>();
                valueLabel.text = value;
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
                {
                    // In _HG each row is scaled to 0.88, and rows whose type is neither Unkown nor
                    // Attack have their value label moved 30 units right.
                    float scale = 880.0f / 1000.0f;
                    attriObj.transform.localScale = new Vector3(scale,scale,scale);
                    if (attriList[i].Type != AttributeEnum.Unkown && attriList[i].Type != AttributeEnum.Attack)
                    {
                        valueLabel.transform.localPosition = new Vector3(valueLabel.transform.localPosition.x + 30, valueLabel.transform.localPosition.y, valueLabel.transform.localPosition.z);
                    }
                }
                UITools.AddChild(attriObj, m_attri_grid.gameObject);
            }
            m_attri_grid.Reposition();
        }

        private void RefreshExtraInfo(int combinationId)
        {
            DictHeroGatherCombination.Model model = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);
            // Cleared first, since this runs on every tab change.
            UITools.CleanParentChlid(m_extra_table.gameObject);
            for (int i = 0; i < model.heros.Count; i++)
            {
                // Lines come from the private overload, which gives none for heroes the player
                // does not own.
                List<string> extraDescList = this.GetCombinationHeroExtraDesc(model.heros[i]);
                for (int j = 0; j < extraDescList.Count; j++)
                {
                    GameObject obj = UITools.CreatObj(m_extra_item.gameObject);
                    obj.SetActive(true);
                    obj.GetComponent<UILabel>().text = extraDescList[j];
                    UITools.AddChild(obj, m_extra_table.gameObject);
                }
            }
            m_extra_table.Reposition();
            m_extra_scrollView.ResetPosition();
        }

        private void RefreshDescInfo(int combinationId)
        {
            DictHeroGatherCombination.Model model = DictDataManager.Instance.dictHeroGatherCombination.GetModel(combinationId);

            m_desc_title.text = LanguageManager.Instance.GetText("HeroGather", "simpleDesc");
            m_desc_text.text = model.detail;
        }

        private void OnClickHero(int heroId, HeroIcon heroIcon)
        {
            if (!HeroManager.Instance.IsOwnHero(heroId))
            {
                AttentionManager.AttentionNotThisHero(heroId);
            }
        }

        private List<string> GetCombinationHeroExtraDesc(int heroId)
        {
            // Unowned heroes contribute no lines, so they leave no rows in the table.
            if (!HeroManager.Instance.IsOwnHero(heroId))
            {
                return new List<string>();
            }

            Hero hero = HeroManager.Instance.GetHero(heroId);
            return GetCombinationHeroExtraDesc(hero);
        }

        public static List<string> GetCombinationHeroExtraDesc(Hero hero) 
        {
            List<string> list = new List<string>();

            // Each factor starts at 0 and stays 0 when no table row exists for the hero's star,
            // quality or closeness level, then is scaled by 100 to a percent; e.g. a starFactor of
            // 0.05 becomes 5.
            double starFactor = 0;
            double qualityFactor = 0;
            double closenessFactor = 0;

            DictHeroGatherStarFactor.Model starFactorModel = DictDataManager.Instance.dictHeroGatherStarFactor.GetModel(hero.Star);
            if (starFactorModel != null)
            {
                starFactor += starFactorModel.starFactor;
            }
            starFactor *= 100;

            DictHeroGatherQualityFactor.Model qualityFactorModel = DictDataManager.Instance.dictHeroGatherQualityFactor.GetModel(hero.Quality);
            if (qualityFactorModel != null)
            {
                qualityFactor += qualityFactorModel.qualityFactor;
            }
            qualityFactor *= 100;

            // Closeness rows are found by level through GetModelByLevel, while star and quality
            // use GetModel with the value as key.
            DictHeroGatherGiftFactor.Model closenessFatorModel = DictDataManager.Instance.dictHeroGatherGiftFactor.GetModelByLevel(hero.ClosenessLevel);
            if (closenessFatorModel != null)
            {
                closenessFactor += closenessFatorModel.factor;
            }
            closenessFactor *= 100;

            // Name and star text share one color tag chosen from the hero's star count.
            string name = "[" + UICommon.GetHeroColorString(hero.Star) + "]" + hero.Model.name + "[-]";
            string star = "[" + UICommon.GetHeroColorString(hero.Star) + "]" + UICommon.GetHeroStarLvDesc(hero.Star) + "[-]";
            string starAdd = "[e6cd98]";
            // Whole percents print without decimals and others with one; e.g. 5 prints "5" and 7.5
            // prints "7.5".
            if (MathsTools.IsInt(starFactor))
            {
                starAdd += string.Format("{0}", (int)starFactor);
            }
            else
            {
                starAdd += string.Format("{0:F1}", starFactor);
            }
            starAdd += "%[-]";
            // The language pattern receives name, star and percent as {0}, {1} and {2}.
            string strStarPattern = LanguageManager.Instance.GetText("HeroGather", "heroStarAdd");
            string starText = "[90b7d9]" + string.Format(strStarPattern, name, star, starAdd) + "[-]";

            list.Add(starText);

            string quality = string.Empty;
            // A hero whose quality name is empty shows "+0" instead.
            if (hero.GetQulityName().Length == 0)
            {
                quality = "[e6cd98]+0[-]";
            }
            else
            {
                quality = "[e6cd98]" + hero.GetQulityName() + "[-]";
            }
            string qualityAdd = "[e6cd98FF]";
            if (MathsTools.IsInt(qualityFactor))
            {
                qualityAdd += string.Format("{0}", (int)qualityFactor);
            }
            else
            {
                qualityAdd += string.Format("{0:F1}", qualityFactor);
            }

            qualityAdd += "%[-]";
            string strQualityPattern = LanguageManager.Instance.GetText("HeroGather", "heroQualityAdd");
            string qualityText = "[90b7d9]" + string.Format(strQualityPattern, name, quality, qualityAdd) + "[-]";

            list.Add(qualityText);

            string closeness = "[e6cd98]" + hero.ClosenessLevel.ToString() + "[-]";
            string closenessAdd = "[e6cd98]";
            if (MathsTools.IsInt(closenessFactor))
            {
                closenessAdd += string.Format("{0}", (int)closenessFactor);
            }
            else
            {
                closenessAdd += string.Format("{0:F1}", closenessFactor);
            }

            closenessAdd += "%[-]";
            string strClosenessPattern = LanguageManager.Instance.GetText("HeroGather", "heroGiftAdd");
            string closenessText = "[90b7d9]" + string.Format(strClosenessPattern, name, closeness, closenessAdd) + "[-]";

            // The returned list always holds exactly three lines, in the order star, quality,
            // closeness.
            list.Add(closenessText);

            return list;
        }

        public void OnClickDetail()
        {
            // Options go as a key=value string, which the popup reads back with
            // GetOptionValue("combinationId").
            UIPageManager.Instance.OpenPage("heroGather/UIHeroCombinationExtraDetailBox", "combinationId=" + m_curCombinationId,true);
        }

        //检测生成后是否需要重置
        public void OnGuideShow(int index)
        {
            // Indexes past the combination list return early even when they pass the child-count
            // check; otherwise m_tab is set up again with that combination selected.
            if (index <= m_combination_grid.transform.childCount && index >= 0)
            {
                List<DictHeroGatherCombination.Model> list = HeroGatherManager.Instance.GetAllCombination(true);
                if (index >= list.Count) { return; }
                DictHeroGatherCombination.Model combination = list[index];
                m_tab.Init(combination.id, OnChangeCombination);
            }
        }

    }
}
