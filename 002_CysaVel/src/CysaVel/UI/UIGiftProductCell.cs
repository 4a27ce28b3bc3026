/*
 * Shows one purchasable gift inside a gift page. It lists the item icons, shows the price on the
 * button and sends the purchase. Init rebuilds the grid with one scaled reward icon per item and
 * stores the payment id that OnBuyBtnClick later sends. It also enables or greys the buy button
 * from canBuy. Init must run before a click, or the stored id is unset.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIGiftProductCell : MonoBehaviour
    {
        public UIGrid m_grid;
        public GameObject m_buyBtn;
        public UILabel m_btnLab;
        string m_paymentId;
        public void Init(PaymentWindowOne productInfo)
        {
            m_paymentId = productInfo.paymentId;
            // The grid is cleared first, so Init can be called again on the same cell without
            // duplicating icons.
            UITools.CleanParentChlid(m_grid.gameObject);
            for (int i = 0; i < productInfo.item.Count; i++)
            {
                Reward itemInfo = new Reward(productInfo.item[i].classId, productInfo.item[i].objId, productInfo.item[i].number);
                ItemIcon iconObj = IconFact.CreateRewardItemIcon(itemInfo, false, null);
                // The grid object must carry a UIWidget, which AddChildAutoDepth uses as the
                // parent for depth.
                UITools.AddChildAutoDepth(iconObj.gameObject, m_grid.GetComponent<UIWidget>());
                iconObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                iconObj.SetShowGoodsTip();
            }
            // Reposition runs once after all icons are added, so the layout covers every item.
            m_grid.Reposition();
            m_btnLab.text = productInfo.moneyType + " " + productInfo.price;
            if (productInfo.canBuy)
            {
                m_buyBtn.GetComponent<UIButton>().enabled = true;
                UITools.GrayObj(m_buyBtn, false);
            }
            else
            {
                m_buyBtn.GetComponent<UIButton>().enabled = false;
                UITools.GrayObj(m_buyBtn, true);
            }
        }
        public void OnBuyBtnClick()
        {
            PaymentManager.Instance.Pay(m_paymentId,string.Empty);
        }
    }
}
