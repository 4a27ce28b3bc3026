/*
 * Shows player experience as a slider filled to curExp / totalExp and a "cur/total" label; UpDate
 * repeats Init.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class PlayerExpSlider : MonoBehaviour
    {
        public UISlider m_PlayerExpSl;
        public UILabel m_PlayerExpLb;

        public void Init(int curExp, int totalExp)
        {
            // Example: 250 of 1000 gives a fill of 0.25 and the label 250/1000.
            m_PlayerExpSl.value = (float)curExp / (float)totalExp;
            m_PlayerExpLb.text = curExp + "/" + totalExp;
        }

        public void UpDate(int curExp, int totalExp)
        {
            Init(curExp, totalExp);
        }
    }
}
