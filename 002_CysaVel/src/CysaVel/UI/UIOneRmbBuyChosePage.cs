/*
 * Lists the payment options for one crowdfunding product. The page is opened with class, obj, num
 * and index options, as in the string UIOneRmbBuyProductCell.OnBuyBtn builds. Init creates one
 * UIOneRmbBuyPaymentCell per entry of m_paymentList, each showing the same reward. While the page
 * is open, each payment update asks the server again and a successful reply runs Init again.
 */
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIOneRmbBuyChosePage : UIPage
    {
        public UIGrid m_grid;
        public UnityEngine.GameObject m_productCellPref;

        public UILabel m_myCount;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Registered on open and removed in DoClose, so refreshes only reach the page while it
            // is open.
            PaymentManager.Instance.RegisterPaymentInfoUpdate(RefreshAcvitityInfo);
            Init();
        }

        public override void DoClose()
        {
            PaymentManager.Instance.UnRegisterPaymentInfoUpdate(RefreshAcvitityInfo);
            base.DoClose();
        }

        void RefreshAcvitityInfo()
        {
            ActivityManager.Instance.OneRmbBuy(RecvActivityInfo, DictActivityTypeEnum.CROWDFUNDING_ACTIVITY, false);
        }

        private void RecvActivityInfo(int suc, object obj, object obj1)
        {
            if (suc == 0)
            {
                Init();
            }
        }
        void Init()
        {
            var super = ActivityManager.Instance.OneRmbBuyData;

            // -1 marks an option that is absent.
            int classValue = -1;
            int objValue = -1;
            int rewardNum = -1;
            int indexValue = -1;
            if (GetOptionValue("class")!=string.Empty)
            {
                classValue = int.Parse(GetOptionValue("class"));
            }
            if (GetOptionValue("obj") != string.Empty)
            {
                objValue = int.Parse(GetOptionValue("obj"));
            }
            if (GetOptionValue("num") != string.Empty)
            {
                rewardNum = int.Parse(GetOptionValue("num"));
            }
            if (GetOptionValue("index") != string.Empty)
            {
                indexValue = int.Parse(GetOptionValue("index"));
            }

            // All four options must be present and non-negative. For example, a missing index
            // skips the rebuild and leaves the previous grid content as it was.
            if (classValue >= 0 && objValue >= 0 && rewardNum >= 0 && indexValue >= 0)
            {
                ItemDetail info = super.GetProductInfo(indexValue);
                m_myCount.text = string.Format(LanguageManager.Instance.GetText("activity", "youZhongchouXfen"),info.personalBuyCount);
                // The grid is cleared first, so a refresh replaces the cells instead of adding to
                // them.
                UITools.CleanParentChlid(m_grid.gameObject);
                Reward reward = new Reward(classValue, objValue, rewardNum);
                // The template stays hidden; only its activated clones are shown.
                m_productCellPref.SetActive(false);
                for (int i = 0; i < super.m_paymentList.Count; i++)
                {
                    var payment = UITools.CreatObj(m_productCellPref);
                    payment.SetActive(true);
                    payment.GetComponent<UIOneRmbBuyPaymentCell>().Init(super.m_paymentList[i], reward, indexValue);
                    UITools.AddChild(payment, m_grid.gameObject);
                }

                m_grid.Reposition();
            }
        }
    }
}
