/*
 * Fills the detail panel for a level above the hero's current help-fight level and sends the
 * level-up request. Init stores the panel, the target level's info and the hero's HelpFight.
 * RefreshUI writes the title with the target level, the current level value and the button text,
 * then the shared text, the star bar and one icon per item in the target's Cost. OnButtonClick
 * calls LevelUp with the panel's OnLevelUpCallback, so success reaches the page as true.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIHelpFightLevelUpDetailLvUp:IUIHelpFightLevelUpState
    {
        private UIHelpFightLevelUpDetail m_detail;
        private HelpFightLevelInfo m_levelInfo;
        private HelpFight m_hero;

        public void Init(UIHelpFightLevelUpDetail detail, HelpFightLevelInfo levelInfo, HelpFight hero)
        {
            m_detail = detail;
            m_levelInfo = levelInfo;
            m_hero = hero;
        }

        public void RefreshUI()
        {
            RefreshDynamicicText();
            RefreshOtherController();
        }

        public void OnButtonClick()
        {
            m_hero.LevelUp(m_detail.OnLevelUpCallback);
        }

        #region private methods
        private void RefreshDynamicicText()
        {
            m_detail.labTitle.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "XhelpLevel"), m_levelInfo.Level);
            m_detail.labHelpLevelVal.text = string.Format("[BEB38E]{0}[-]", m_hero.Level.Level);
            m_detail.labbtnOperation.text = LanguageManager.Instance.GetText("HelpFight", "levelUp");
            m_detail.RefreshOtherText();
        }

        private void RefreshOtherController()
        {
            m_detail.starBar.Init(m_hero.Star.AvgStar);
            Item[] costItems = m_levelInfo.Cost;
            // Icons from the previous refresh are removed first.
            UITools.CleanParentChlid(m_detail.grid.gameObject);
            for (int i = 0; i < costItems.Length; i++)
            {
                GameObject itemIconObj = null;
                // Goods get a goods icon with the required count set on it; any other class uses
                // the generic item icon.
                if (costItems[i].ClassId == (int)DictClassEnum.Goods)
                {
                    var genIcon = IconFact.CreateGoodsIcon(costItems[i].ObjId, null);
                    genIcon.SetNumAndNeedNum_Sync(costItems[i].Num, false);
                    itemIconObj = genIcon.gameObject;
                }
                else
                {
                    CysaVel.UI.ItemIcon itemIcon = IconFact.CreateItemIcon(costItems[i], false);
                    itemIconObj = itemIcon.gameObject;
                }
                UITools.AddChild(itemIconObj, m_detail.grid.gameObject);
            }
            // Asks the grid to lay out again on its next update rather than repositioning
            // immediately.
            m_detail.grid.repositionNow = true;
        }
        #endregion
    }
}
