/*
 * Fills the detail panel for a level the hero has already reached and sends the star change
 * request for that level. Init stores the panel, that level's info and the hero's HelpFight.
 * RefreshUI writes the current level or a max-level text, the title and the button text, then the
 * shared text, the star bar and one icon per item in the level's ResCost. OnButtonClick calls
 * StarChange with the selected level and the panel's OnStarChangeCallback, so success reaches the
 * page as false.
 */
using UnityEngine;
using CysaVel;


namespace CysaVel.UI
{
    public class UIHelpFightLevelUpDetailXiLian:IUIHelpFightLevelUpState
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
            m_hero.StarChange(m_levelInfo.Level, m_detail.OnStarChangeCallback);
        }

        #region private methods
        private void RefreshDynamicicText()
        {
            // At or above LevelMax, the current level number is replaced by the max-level text in
            // green.
            if (m_hero.Level.Level >= m_hero.Level.LevelMax)
            {
                m_detail.labHelpLevelVal.text = string.Format("[2E9E18]{0}[-]", LanguageManager.Instance.GetText("HelpFight", "levelMax"));
            }
            else
            {
                m_detail.labHelpLevelVal.text = string.Format("[BEB38E]{0}[-]", m_hero.Level.Level);
            }
            m_detail.labTitle.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "XhelpLevel"), m_levelInfo.Level);
            m_detail.labbtnOperation.text = LanguageManager.Instance.GetText("HelpFight", "xiLian");
            m_detail.RefreshOtherText();
        }


        private void RefreshOtherController()
        {
            m_detail.starBar.Init(m_hero.Star.AvgStar);
            // Star change uses ResCost, not the level-up Cost.
            Item[] resCostItems = m_levelInfo.ResCost;
            UITools.CleanParentChlid(m_detail.grid.gameObject);
            for (int i = 0; i < resCostItems.Length; i++)
            {
                GameObject itemIconObj = null;
                // Goods show their required count; any other class uses the generic item icon.
                if (resCostItems[i].ClassId == (int)DictClassEnum.Goods)
                {
                    var genIcon = IconFact.CreateGoodsIcon(resCostItems[i].ObjId, null);
                    genIcon.SetNumAndNeedNum_Sync(resCostItems[i].Num, false);
                    itemIconObj = genIcon.gameObject;
                }
                else
                {
                    CysaVel.UI.ItemIcon itemIcon = IconFact.CreateItemIcon(resCostItems[i], false);
                    itemIconObj = itemIcon.gameObject;
                }
                UITools.AddChild(itemIconObj, m_detail.grid.gameObject);
            }
            // The grid lays itself out again on its next update.
            m_detail.grid.repositionNow = true;
        }
        #endregion
    }
}
