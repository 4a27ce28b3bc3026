/*
 * Shows one sweep buff level: its level number, the player's remaining stars, and a cell for each
 * of up to three purchasable buffs. Init records the level and its index in BreakThroughManager's
 * sweep buff levels. IsHaveCanBuy later uses that index to reload the level, so the check sees
 * purchases made after Init.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFourHolesBuffAddInfo : MonoBehaviour
    {
        public UIGrid m_Grid;
        public UILabel m_LeftStarLb;
        public UILabel m_curLevelLb;
        public UILabel m_curLeftStarLb;
        private const int BUFF_COUNT = 3;
        private BreakThroughLevel_BuyBuff m_CurLevel;
        /// <summary>
        /// Position of this level in SweepInfo.BuffLevels; it must match that list for IsHaveCanBuy
        /// to reload the right level.
        /// </summary>
        private int m_Index;
        public void Init(BreakThroughLevel_BuyBuff buffLevel, int index)
        {
            this.m_Index = index;
            List<int> canBuyBuffIds = buffLevel.CanBuyBuffIds;
            this.m_CurLevel = buffLevel;
            this.m_curLevelLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "curLevelNum"), buffLevel.Level);
            this.m_curLeftStarLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "levelLeftStarNum"), BreakThroughManager.Instance.CurInfo.CurStar);
            UITools.CleanParentChlid(this.m_Grid.gameObject);
            // Cells are made only for slots that have an id, so a level with two ids shows two
            // cells.
            for (int i = 0; i < 3; i++)
            {
                if (canBuyBuffIds.Count > i)
                {
                    UnityEngine.GameObject cellObj = UITools.CreatObj("UI/Pages/FourHoles/UIHolesBuffCell");
                    UIHolesBuffCell buffCell = cellObj.GetComponent<UIHolesBuffCell>();
                    buffCell.Init(i, canBuyBuffIds[i], buffLevel.IsHaveBuy(i), UIHolesBuffCell.BuffBuyType.SWEEPBUFF, this.m_CurLevel.Level);
                    UITools.AddChild(cellObj, this.m_Grid.gameObject);
                }
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
        }

        /// <summary>
        /// Rewrites both labels from the stored level and the manager's current star count, without
        /// rebuilding the cells.
        /// </summary>
        public void RefreshStar()
        {
            this.m_curLevelLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "curLevelNum"), this.m_CurLevel.Level);
            this.m_curLeftStarLb.text = string.Format(LanguageManager.Instance.GetText("breakThrough", "levelLeftStarNum"), BreakThroughManager.Instance.CurInfo.CurStar);
        }

        /// <summary>
        /// Returns true when all three slots are bought, and also when the index falls outside the
        /// sweep list or the entry there is null. It returns false at the first unbought slot.
        /// </summary>
        public bool IsHaveCanBuy()
        {
            bool allBought = true;
            if (this.m_Index >= 0 && BreakThroughManager.Instance.CurInfo.SweepInfo.BuffLevels.Count > this.m_Index)
            {
                this.m_CurLevel = BreakThroughManager.Instance.CurInfo.SweepInfo.BuffLevels[this.m_Index];
                if (this.m_CurLevel != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        allBought = this.m_CurLevel.IsHaveBuy(i);
                        if (!allBought)
                        {
                            return allBought;
                        }
                    }
                }
            }
            return allBought;
        }
    }
}
