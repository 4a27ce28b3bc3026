/*
 * Shows a wave counter as "current/total", e.g. 2/5, and hides itself while the current wave is 0
 * or less.
 */
using UnityEngine;

namespace CysaVel
{
    public class UII_BattleWaveInfo : MonoBehaviour
    {

        public UILabel m_waveInfo;
        
        public void SetText(int curWave, int totalWave)
        {
            this.gameObject.SetActive(curWave > 0);
            string text = curWave.ToString() + "/" + totalWave.ToString();
            if (m_waveInfo != null)
            {
                m_waveInfo.text = text;
            }
        }
    }
}
