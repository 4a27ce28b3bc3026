/*
 * Sets one promotion tab's caption from its index and stage type, and writes the same text to both
 * the light and dark labels. SERVER_SELECT gives the index number followed by the Fu text. LADDER
 * gives the manager's number text followed by the SaiQu text. FINAL and any other type log an
 * error and leave both labels empty.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKuafuPromotionTabButton : MonoBehaviour
    {
        public UILabel m_lightTextLab;
        public UILabel m_darkTextLab;

        public void Init(int index, KuafuStageType type)
        {
            var tabText = string.Empty;
            switch (type)
            {
                case KuafuStageType.SERVER_SELECT:
                    tabText = index.ToString() + KuaFuManager.Instance.GetBattleTextInChinese(EKuafuTextOther.Fu);
                    break;
                case KuafuStageType.LADDER:
                    tabText = KuaFuManager.Instance.GetNumberTextInChinese(index)+ KuaFuManager.Instance.GetBattleTextInChinese(EKuafuTextOther.SaiQu);
                    break;
                case KuafuStageType.FINAL:
                default:
                    LogFact.Inst().LogError("Wrong KuafuStageType");
                    break;
            }

            // Both labels get the same caption.
            m_lightTextLab.text = tabText;
            m_darkTextLab.text = tabText;
        }
    }
}
