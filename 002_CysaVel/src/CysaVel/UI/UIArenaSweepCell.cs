/*
 * Fills one row of the arena sweep results with its battle number, win or loss text, and point
 * change.
 */
using UnityEngine;

namespace CysaVel.UI {
    public class UIArenaSweepCell : MonoBehaviour {
        [SerializeField]
        private UILabel m_labBattleNum;
        [SerializeField]
        private UILabel m_labBattleResult;
        [SerializeField]
        private UILabel m_labBattlePoint;

        public void Init(int battleNum, PB.ArenaSweepInfo sweep) {
            m_labBattleNum.text = string.Format(LanguageManager.Instance.GetText("zhengbaChangeTeam", "battleIndex"),battleNum.ToString());
            if (sweep.result) {
                m_labBattleResult.text = LanguageManager.Instance.GetText("arena", "youWin");
            }
            else {
                // NGUI color tags draw a loss in red and reset the color afterward.
                m_labBattleResult.text = "[ff0000]" + LanguageManager.Instance.GetText("arena", "youLose") + "[-]";
            }
            m_labBattlePoint.text = string.Format(LanguageManager.Instance.GetText("arena", "pointReward"),GetPointText(sweep.gainPoint));
        }


        /// <summary>
        /// Non-negative values get a plus sign: 0 gives "+0", 5 gives "+5", and -3 stays "-3".
        /// </summary>
        string GetPointText(int n) {
            if (n >= 0) {
                return "+" + n.ToString();
            }
            return n.ToString();
        }
        
    }
}
