/*
 * Shows one clear condition on a copy result: its description, a star sprite, and a colored,
 * localized success or failure tag. AniClose hides the effect object and plays the scale tween
 * forward.
 */
using UnityEngine;

namespace CysaVel.UI{
    public class CopyConditionCell : MonoBehaviour {

        public UISprite m_StarPr;
        public UILabel m_ConditionDecs;
        public UILabel m_ConditionStage;

        public UITweener m_Tween;
        public UITweener m_tweenScale;

        public GameObject m_effect;

        public void Init(bool isSuccess ,string decs) 
        {

            m_ConditionDecs.text = decs;

            if (isSuccess)
            {
                m_ConditionDecs.color = Color.white;
                m_StarPr.spriteName = "pu_img_xx_8";
                // The bracketed hex codes are NGUI color tags and [-] ends the color, so only the
                // tag inside is tinted.
                m_ConditionStage.text = "[69cb67]（" + LanguageManager.Instance.GetText("battle_result", "isSuccess") + "）[-]";
            }
            else
            {
                m_ConditionDecs.color = UICommon.Color_UnEnoughStar;
                m_StarPr.spriteName = "pu_img_xx_9";
                m_ConditionStage.text = "[d4706b]（" + LanguageManager.Instance.GetText("battle_result", "noSuccess") + "）[-]";
            }
        }

    public void AniClose()
    {
        // The effect is hidden before the scale tween starts playing forward.
        m_effect.SetActive(false);
        m_tweenScale.enabled = true;
        m_tweenScale.PlayForward();
    }
}
}
