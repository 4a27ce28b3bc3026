/*
 * Shows one star threshold: its star count, its property bonus as a whole percentage and the
 * progress toward it. Both info overloads reduce to the int overload and pass StarMax as both the
 * count and the target.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class StarPerfectionCell : MonoBehaviour
    {
        public UILabel m_ContentLb1;
        public UILabel m_ContentLb2;
        public UILabel m_ContentLb3;
        public void Init(HelpFightStarInfo info, int curStar)
        {
            // PropertyAdd is a fraction, so 0.12 becomes 12 after scaling by 100 and rounding.
            Init(info.StarMax, Mathf.RoundToInt(info.PropertyAdd * 100), info.StarMax, curStar);
        }
        public void Init(HelpFightXiaHunInfo info, int curStar)
        {
            Init(info.StarMax, Mathf.RoundToInt(info.PropertyAdd * 100), info.StarMax, curStar);

        }
        public void Init(int starCount, int transformation, int full, int cur)
        {
            m_ContentLb1.text = starCount.ToString();
            m_ContentLb2.text = string.Format(LanguageManager.Instance.GetText("HelpFight", "propertyTransformation"), transformation.ToString());
            // With cur 3 and full 5 this shows "3/5"; any cur of 5 or more shows the complete text
            // instead.
            m_ContentLb3.text = cur >= full ? LanguageManager.Instance.GetText("HelpFight", "complete") : cur.ToString() + "/" + full.ToString();
        }
    }
}
