/*
 * Renders one sweep run: its order number through a localized format string, gained experience and
 * gold with a plus sign, and a left-aligned row of reward icons. SweepPage creates one of these
 * per result and calls AddDragScrollView so that dragging the row scrolls the page's list.
 */
using UnityEngine;


namespace CysaVel.UI{
    public class SweepItem : MonoBehaviour {
    
        public UILabel m_OrderLb;//序号
        public UILabel m_ExpLb;//经验的数量
        public UILabel m_CoinLb;//金币的数量
        public UILabel m_expLb;//经验

        public UIScrollView m_RewardsList;
        public UIWidget m_List;
        public UIWidget m_Drag;

        private const float ICON_SIZE = 66f;
        private const float GRIDE_WIDTH = 79f;

        //根据传入的列表情况显示内容
        public void Init(FubenJumpInfo info)
        {
            m_OrderLb.text = string.Format(LanguageManager.Instance.GetText("fuben", "theNBattles"), info.Index);//序号
            m_ExpLb.text = "+" + info.AddExp.ToString();//经验的数量
            m_CoinLb.text ="+" + info.AddGold.ToString();//金币的数量
            m_expLb.text = LanguageManager.Instance.GetText("common", "exp");
            //这个扫荡结果页体也显示了奖励
            ItemCommonList itemList = IconFact.CreateItemList(info.Rewards);
            itemList.NotCenterGrid();
            // Cells are 79 wide while icons are 66, which leaves a gap between neighbouring icons.
            itemList.SetGridSize(GRIDE_WIDTH, GRIDE_WIDTH);
            itemList.SetItemSize(ICON_SIZE, ICON_SIZE);
            UITools.AddChildAutoDepth(itemList.gameObject,m_List);
            //居左
            itemList.transform.localPosition = new Vector3(-m_List.width / 2 + itemList.IconWidth(), 0, 0);
        }
        public void AddDragScrollView(UIScrollView view)
        {
            // Drags on m_Drag are forwarded to the view passed in, which lets the row scroll the
            // page's list rather than only its own.
            UIDragScrollView dragScrollView = this.m_Drag.gameObject.AddComponent<UIDragScrollView>();
            dragScrollView.scrollView = view;
        }

    }

}
