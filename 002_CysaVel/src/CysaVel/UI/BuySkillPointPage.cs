/*
 * Confirmation box for buying skill points with rubies: DoOpen fills the cost and daily-count
 * labels and lays out the cost row, and OnClickBuy checks the remaining buys and the rubies before
 * asking SkillPointManager to buy.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class BuySkillPointPage : UIPage
    {
        public UILabel m_Decs;
        public UILabel m_CostRubyLb;
        public UILabel m_BuyTimeLb;
        public UILabel m_ConfirmBtnLb;
        public UISprite m_CostSp;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        private void Init()
        {
            SkillPoint sp = SkillPointManager.Instance.CurPlayerSkillPoint;
            m_Decs.text = LanguageManager.Instance.GetText("skill", "buySkillPointCostRuby") + LanguageManager.Instance.GetText("symbol", ":");
            m_CostRubyLb.text = sp.BuyCostRuby.ToString();
            m_BuyTimeLb.text = LanguageManager.Instance.GetText("skill", "todayBuyTime") + sp.BuyDayCount + "/" + sp.LeftBuyDayCount;
            m_ConfirmBtnLb.text = LanguageManager.Instance.GetText("common", "OKSpace");

            // Places the text, the sprite and the ruby amount side by side, each at the previous
            // one's x plus its width, with the row shifted left by half the total; e.g. widths
            // 200, 40 and 60 put them at -150, 50 and 90.
            m_Decs.transform.localPosition = new Vector3(-(m_Decs.width + m_CostRubyLb.width + m_CostSp.width) / 2, m_Decs.transform.localPosition.y, 0);
            m_CostSp.transform.localPosition = new Vector3(m_Decs.transform.localPosition.x + m_Decs.width, m_CostSp.transform.localPosition.y, 0);
            m_CostRubyLb.transform.localPosition = new Vector3(m_CostSp.transform.localPosition.x + m_CostSp.width, m_CostRubyLb.transform.localPosition.y,0);
        }

        public void OnClickBuy()
        {
            // The box closes before the checks, so any not-enough message appears after it is
            // gone.
            Close();
            SkillPoint sp = SkillPointManager.Instance.CurPlayerSkillPoint;
            if (sp.LeftBuyDayCount > 0)
            {
                if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= sp.BuyCostRuby)
                {
                    // With null callbacks the page neither waits for nor reacts to the result.
                    SkillPointManager.Instance.BuySkillPoint(null, null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noRuby"));
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("skill", "noBuyTime"));
            }
        }

        public void OnClickCancel()
        {
            Close();
        }
    }
}
