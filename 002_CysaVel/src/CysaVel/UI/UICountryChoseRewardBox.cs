/*
 * Confirmation box that shows the rewards for letting the system choose a country. Init puts one
 * icon per reward in a horizontal grid and turns on dragging only when the icons do not fit the
 * panel. Confirm sends ChooseCountryBySystem, and the box closes only after a successful reply,
 * which also sets m_IsSever.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;

    public class UICountryChoseRewardBox : UIPage
    {
        public UILabel m_ConfirmLb;
        public UILabel m_TipLb;
        public UIGrid m_Grid;
        public UIScrollView m_ScrollView;
        public UIDragScrollView m_Drag;
        /// <summary>
        /// Set to true only after a successful server choice, just before the box closes.
        /// </summary>
        public bool m_IsSever;

        public void Init(List<Reward> items)
        {
            this.m_ConfirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            this.m_TipLb.text = LanguageManager.Instance.GetText("country", "destinyGetRewards") + LanguageManager.Instance.GetText("symbol", ":");
            for (int i = 0; i < items.Count; i++)
            {
                ItemIcon icon = IconFact.CreateRewardItemIcon(items[i], false, null);
                UITools.AddChild(icon.gameObject, this.m_Grid.gameObject);
                icon.SetRewardItemName(UICommon.GetItemName(items[i]));
            }
            this.m_Grid.enabled = true;
            this.m_Grid.Reposition();
            this.IsEnableScrollView();
        }

        /// <summary>
        /// Worked example: 5 icons of width 100 with the grid at x = -200 give 400 + 200 + 50 =
        /// 650, so a 600-wide panel turns dragging on. With no icons, the width term becomes
        /// -cellWidth.
        /// </summary>
        private void IsEnableScrollView()
        {
            int childCount = this.m_Grid.transform.childCount;
            float x = this.m_Grid.transform.localPosition.x;
            float cellsWidth = this.m_Grid.cellWidth * (childCount - 1);
            float width = this.m_ScrollView.panel.width;
            if (width <= (cellsWidth - x) + 50f)
            {
                this.m_Drag.gameObject.SetActive(true);
            }
            else
            {
                this.m_Drag.gameObject.SetActive(false);
            }
        }

        public void OnChooseBySystemCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.m_IsSever = true;
                this.Close();
            }
        }

        public void OnClickConfirm()
        {
            CountryManager.Instance.ChooseCountryBySystem(new LogicDelegate(this.OnChooseBySystemCallBack), null);
        }
    }
}
