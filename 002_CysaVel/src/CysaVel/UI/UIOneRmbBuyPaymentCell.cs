/*
 * Draws one payment option row: the reward icon at 0.65 scale, the money amount, the charge ruby
 * and a marker shown only when FreeRuby is above zero. A click starts payment through
 * PaymentManager.Pay with the option's Id and a tag made from the product index.
 */
using CysaVel.PB;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

namespace CysaVel.UI
{
    public class UIOneRmbBuyPaymentCell : MonoBehaviour
    {
        public UILabel m_rubyCount;
        public UILabel m_buyCount;
        public UILabel m_rmbCount;

        public UIWidget m_iconRoot;
        public GameObject m_firstRoot;

        private PaymentItem m_info;
        private int m_paymentIndex;

        public void Init(PaymentItem info,Reward reward,int paymentIndex)
        {
            m_info = info;
            m_paymentIndex = paymentIndex;
            float scale = 0.65f;
            ItemIcon rewardItem = IconFact.CreateRewardItemIcon(reward, false, null);
            UITools.AddChildAutoDepth(rewardItem.gameObject, m_iconRoot);
            rewardItem.transform.localScale = new Vector3(scale, scale, scale);

            m_buyCount.text = string.Format(LanguageManager.Instance.GetText("activity", "zhongchouXFen"), info.Money);
            m_rmbCount.text = info.Money.ToString();
            m_rubyCount.text = info.ChargeRuby.ToString();

            if (info.FreeRuby > 0)
            {
                m_firstRoot.SetActive(true);
            }
            else
            {
                m_firstRoot.SetActive(false);
            }
        }

        public void OnClickDraw()
        {
            // The tag is "cf_" followed by the product index, so index 3 gives "cf_3".
            PaymentManager.Instance.Pay(m_info.Id,"cf_" + m_paymentIndex);
        }
    }
}
