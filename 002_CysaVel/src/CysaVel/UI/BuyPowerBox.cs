/*
 * A confirmation dialog for buying power with rubies. DoOpen calls Init, which reads the current
 * PlayerPower and fills the usage, power-gain and cost labels. Init then lays out the power label,
 * ruby icon and cost label in a row. OnClickBuy checks the daily limit and the ruby balance before
 * calling BuyPower. A successful buy triggers a second request, CurBuyPowerTimes, and only when
 * that also succeeds does UpdateInfo re-run Init to show the new numbers.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class BuyPowerBox : UIPage
    {
        public UILabel m_IsCostRubyLb;

        public UILabel m_BuyLb;

        public UILabel m_VipLab;

        public UILabel m_TipsLab;

        public UILabel m_TodayBuyCountLb;

        public UILabel m_GetPowerNumLb;

        public UISprite m_RubySp;

        public UILabel m_RubyNumLb;

        protected override void DoOpen()
        {
            base.DoOpen();
            this.Init();
        }

        public void Init()
        {
            m_IsCostRubyLb.text = LanguageManager.Instance.GetText("shop", "isBuyPowerWithRuby");
            m_BuyLb.text = LanguageManager.Instance.GetText("shop", "buySpace");
            m_VipLab.text = LanguageManager.Instance.GetText("shop", "goVip");
            m_TipsLab.text = LanguageManager.Instance.GetText("shop", "tips");
            PlayerPower curPlayerPower = PlayerPowerManager.Instance.CurPlayerPower;
            // Shows the purchases used today against the daily maximum.
            m_TodayBuyCountLb.text = string.Format(LanguageManager.Instance.GetText("shop", "todayHaveUsedCount"), curPlayerPower.BuyDayCount, curPlayerPower.BuyDayMax);
            m_GetPowerNumLb.text = string.Format(LanguageManager.Instance.GetText("shop", "buyPowerNeedRuby"), curPlayerPower.BuyRecoveryPoint);
            m_RubyNumLb.text = curPlayerPower.BuyCostRuby.ToString();
            // The row is centred on the label plus icon plus a 30-unit gap. With a label 100 wide
            // and an icon 40 wide, the label centre is -85+50 = -35. The icon centre is then
            // -35+50+20+30 = 65, and the cost label follows at 65+20 plus half its own width. The
            // cost label's width is not part of the centring.
            float posX = -(this.m_GetPowerNumLb.width + this.m_RubySp.width + 30) / 2 + this.m_GetPowerNumLb.width / 2;
            this.m_GetPowerNumLb.transform.localPosition = new Vector3(posX, this.m_GetPowerNumLb.transform.localPosition.y, this.m_GetPowerNumLb.transform.localPosition.z);
            posX += (this.m_GetPowerNumLb.width / 2 + this.m_RubySp.width / 2 + 30);
            // The icon and cost label reuse the power label's y and z, so all three stay on one
            // line.
            this.m_RubySp.transform.localPosition = new Vector3(posX, this.m_GetPowerNumLb.transform.localPosition.y, this.m_GetPowerNumLb.transform.localPosition.z);
            posX += (this.m_RubySp.width / 2 + this.m_RubyNumLb.width / 2);
            this.m_RubyNumLb.transform.localPosition = new Vector3(posX, this.m_GetPowerNumLb.transform.localPosition.y, this.m_GetPowerNumLb.transform.localPosition.z);
        }

        public void UpdateInfo()
        {
            this.Init();
        }

        public void OnClickBuy()
        {
            PlayerPower curPlayerPower = PlayerPowerManager.Instance.CurPlayerPower;
            // The daily count is checked before the balance; once the count reaches BuyDayMax,
            // only the "no time" message appears.
            if (curPlayerPower.BuyDayCount < curPlayerPower.BuyDayMax)
            {
                if (curPlayerPower.BuyCostRuby > UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby))
                {
                    AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
                }
                else
                {
                    PlayerPowerManager.Instance.BuyPower(new LogicDelegate(this.OnBuyCallBack), null);
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("shop", "haveNoTime"));
            }
        }

        public void OnBuyCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Buy-count data is fetched again before the refresh, so UpdateInfo runs only when
                // both requests return 0.
                PlayerPowerManager.Instance.CurBuyPowerTimes(delegate (int errorCode1, object extraObj1, object customObj1)
                {
                    if (errorCode1 == 0)
                    {
                        this.UpdateInfo();
                    }
                }, null);
            }
        }

        /// <summary>
        /// Opens the VIP page and then closes this dialog.
        /// </summary>
        public void OnClickGoVip()
        {
            UIVipPage.CreatePage(-1);//打开vip界面
            this.Close();
        }
    }
}
