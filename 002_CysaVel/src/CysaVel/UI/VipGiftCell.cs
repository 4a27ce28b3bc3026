/*
 * One VIP gift card showing the required VIP level, the Ruby price, the reward icons and one of
 * three states: bought, buyable or locked. Buying checks Ruby locally and asks ShopManager for one
 * unit. On success it swaps the buy button for the bought mark and shows the received rewards.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// VIP礼包item
    /// </summary>
	public class VipGiftCell : MonoBehaviour 
	{
        public delegate void CallBack(int num);

        public UILabel m_topDesLab;
        public GameObject m_getBtn;
        public UILabel m_getBtnLab;
        public UILabel m_costNumLab;
        public GameObject m_okBtn;
        public GameObject m_lockPic;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;

        public CallBack m_CallBack;
        
        private int m_cellId;
        private long m_costNum;
        private DictShopTypeEnum m_shopType;

        public void Init(DictShopTypeEnum shopType, int vipLevel, int giftId, bool isBuy, long price, List<SingleObject> items, UIScrollView scrollView)
        {
            m_shopType = shopType;
            // A player VIP level at or above the gift's level unlocks the card; below it, only the
            // lock shows.
            bool isActive = UserManager.Instance.CurPlayer.VipLevel >= vipLevel;
            if (isActive)
            {
                if(isBuy)
                {
                    m_okBtn.SetActive(true);
                }
                else
                {
                    m_getBtn.SetActive(true);
                }
            }
            else
            {
                m_lockPic.SetActive(true);
            }
            m_costNum = price;
            m_cellId = giftId;
            m_getBtnLab.text = LanguageManager.Instance.GetText("shop1", "buyBtnLab");
            m_topDesLab.text = string.Format(LanguageManager.Instance.GetText("activity", "vipDes3"), vipLevel);
            m_costNumLab.text = m_costNum.ToString ();
            // Icons go into this card's grid at 90% scale. Each icon drags the scrollView
            // parameter rather than m_scrollView, so dragging an icon scrolls the page's list.
            foreach (SingleObject item in items)
            {
                Reward r = new Reward(item.classId, item.objId, item.valNum);
                ItemIcon icon = IconFact.CreateRewardItemIcon (r, false);
                icon.SetShowGoodsTip();
                UITools.AddChildSafe(icon.gameObject, m_grid.gameObject);
                icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                icon.gameObject.AddComponent<UIDragScrollView>().scrollView = scrollView;
            }
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
            m_scrollView.ResetPosition();
        }

        /// <summary>
        /// 点击购买礼包按钮
        /// </summary>
        public void OnClickBuyBtn()
        {
            // Compares the player's Ruby with the price stored by Init; a short balance shows a
            // message and sends no request.
            if (UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby) >= m_costNum)
            {
                // Always buys a quantity of 1.
                ShopManager.Instance.BuyShopItem(m_shopType, m_cellId, 1, new LogicDelegate(BuyShopItemCallBack));
            } 
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
            }
        }

        private void BuyShopItemCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // extraObj is expected to hold the list of obtained items.
                List<SingleObject> result = extraObj as List<SingleObject>;
                List<Reward> rewards = new List<Reward>();
                foreach (SingleObject item in result)
                {
                    rewards.Add(new Reward(item.classId, item.objId, item.valNum));
                }
                //调整按钮
                m_getBtn.SetActive(false);
                m_okBtn.SetActive(true);
                BoxManager.intance.CreatGetRewardPage(rewards);
            }
        }
	}
}
