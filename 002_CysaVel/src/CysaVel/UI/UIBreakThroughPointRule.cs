/*
 * Fills a point-rule popup with two labels: one gives the localized formula (total points equal
 * history points times a rate, plus today's points), and the other gives the player's current
 * numbers in the same shape. Destroying the GameObject is how the popup closes.
 */
namespace CysaVel.UI
{
    public class UIBreakThroughPointRule : UnityEngine.MonoBehaviour
    {
        #region Data

        public UILabel m_PointRuleTxtLb;
        public UILabel m_PointRuleDesLb;

        #endregion Data

        #region UI Logic

        public void Init()
        {
            var p = BreakThroughInfo.GetHistoryPointRate() * 100;
            m_PointRuleTxtLb.text = LanguageManager.Instance.GetText("breakThrough", "point") + "="
                + LanguageManager.Instance.GetText("breakThrough", "historyPoint") + "*" + p.ToString() + "%+"
                + LanguageManager.Instance.GetText("breakThrough", "todayPoint");
            // The history share is cut to an int, so 1,000 history points at a rate of 0.15 show
            // as 150; SumPoint is printed as stored, not recomputed here.
            int sumPint = (int)(BreakThroughManager.Instance.CurInfo.HistoryPoint
                * BreakThroughInfo.GetHistoryPointRate());
            m_PointRuleDesLb.text = BreakThroughManager.Instance.CurInfo.SumPoint
            + "=" + sumPint.ToString()
               + "+" + BreakThroughManager.Instance.CurInfo.DayPoint;
        }

        public void OnClickToHide()
        {
            UnityEngine.Object.DestroyImmediate(gameObject);
        }

        #endregion UI Logic
    }
}
