/*
 * Popup for one chapter reward box. Init lists the box's rewards and labels the button as claim or
 * back depending on the box state. The button either claims the box through
 * FubenManager.ReceiveRewardBox or closes the popup. A successful claim closes the popup, redraws
 * the box row on an open UIFubenCopyPage through SetBoxInfo, and hands the returned rewards to
 * BoxManager's reward page.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIFubenGetBoxPage : UIPage
    {
        // 物品列表
        public UIGrid m_Grid;
        // 按钮title
        public UILabel m_BtnLb;
        // toastName
        public UILabel m_Decs;
        // title
        public UILabel m_TitLE;

        // 描述标题
		public UIScrollView m_scrol;

        // 对应的章节宝箱
        FubenChapterBox m_box;

        /// <summary>
        /// Only an UNGET box plays the reward sound and gets the claim label; every other state
        /// gets the back label.
        /// </summary>
        public void Init(FubenChapterBox box)
        {
            m_box = box;
            if (box.State == FubenChapterBox.StateEnum.UNGET)
            {
                GameAudioMgr.Inst.Play("clickReward");
                m_BtnLb.text = LanguageManager.Instance.GetText("fuben", "get");
            }
            else
            {
                m_BtnLb.text = LanguageManager.Instance.GetText("fuben", "back");
            }
            m_TitLE.text = LanguageManager.Instance.GetText("fuben", "noticeTitle");
            UITools.CleanParentChlid(m_Grid.gameObject);
            for (int i = 0; i < box.Rewards.Count; i++)
            {
                ItemIcon item = IconFact.CreateRewardItemIcon(box.Rewards[i]);
                UITools.AddChild(item.gameObject, m_Grid.gameObject);
                
                // 如果是物品显示物品品质
                if(box.Rewards[i].ClassId == (int)DictClassEnum.Goods)
				{
					// Goods rewards get their name colored by the goods quality from the
					// dictionary model; Player-class rewards have their name shown.
					string qualityColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(box.Rewards[i].ObjId).goodsQualityId);
					item.SetRewardItemNameColorWithQuality(qualityColor, UICommon.GetItemName(box.Rewards[i]));
				}
                // 铜币
                if (box.Rewards[i].ClassId == (int)DictClassEnum.Player)
                {
                    item.SetNameShow(true);
                }

                item.EnableCollider = true;
                // The drag component lets a swipe that starts on an icon still scroll the list.
                item.gameObject.AddComponent<UIDragScrollView>();// 拖拽触发滑动

                item.SetShowGoodsTip ();
            }
            m_Grid.enabled = true;
            m_Grid.Reposition();

            // More than three rewards anchor the content at the top left; three or fewer stay
            // centered.
            if (box.Rewards.Count > 3)
            {
                m_scrol.contentPivot = UIWidget.Pivot.TopLeft;
            }
            else
            {
                m_scrol.contentPivot = UIWidget.Pivot.Center;
            }
            m_scrol.enabled = true;
            m_scrol.ResetPosition();
        }
        public void OnclickBtn()
        {
            // The state is read again at click time, from the box stored by Init.
            if (m_box.State == FubenChapterBox.StateEnum.UNGET)
            {
                GetBox();
            }
            else
            {
                this.Close();
            }
        }
        void GetBox()
        {
            FubenManager.Instance.ReceiveRewardBox(m_box.Id, GetBoxCallBack,m_box.FubenChapterId);
        }
        // 领取奖励的回调函数
        void GetBoxCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code is ignored here and the popup stays open; on success extraObj
            // is cast to a list of Reward.
            if (errorCode == 0)
            {
                this.Close();
                // 刷新
                UIFubenCopyPage page = UIPageManager.Instance.GetPage("Fuben/UIFubenCopyPage") as UIFubenCopyPage;
                if (page != null)
                {
                    page.SetBoxInfo();
                }

                // 获得奖励物品
                List<Reward> rewards = (List<Reward>)extraObj;
                BoxManager.intance.CreatGetRewardPage(rewards);
            }
        }
    }
}
