/*
 * Rule tab: on each Show, fills its single label with the localized rule text.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITabActivityRule : UIFightPowerUpTabBase
    {
        public UILabel m_ruleLabel;

        protected override void Init()
        {
            base.Init();
            m_ruleLabel.text = LanguageManager.Instance.GetText("fightPowerUp", "ruleContent");
        }
    }
}
