/*
 * Fills a title badge from the title table: bracketed name text colored by titleType, a step
 * background and a step sprite. It then shifts the name and the whole badge to line them up around
 * the background.
 */
using UnityEngine;

namespace Battle
{
    public class HeadTitle3D :MonoBehaviour
    {
        public UIText3D titleName;
        public UISprite3D titleStepsBg;
        public UISprite3D titleSteps;

        static Color32[] titleColorCode = new Color32[]{
            new Color32(167,192,199,255),
            new Color32(237,190,128,255),
            new Color32(126,200,235,255),
            new Color32(119,225,184,255),
            new Color32(138,236,125,255),
            new Color32(183,179,255,255),
            new Color32(169,195,255,255),
            new Color32(135,221,231,255),
            new Color32(225,147,231,255),
            new Color32(240,139,200,255),
            new Color32(238,189,132,255)
        };

        public void Init(int titleId)
        {
            DictTitle.Model model = DictDataManager.Instance.dictTitle.GetModel(titleId);

            // The color array is indexed by titleType directly, so types must fall within its
            // eleven entries, 0 to 10.
            titleName.textColor = titleColorCode[model.titleType];
            titleName.text = "〈" + model.titleName + "〉";
            titleStepsBg.spriteName = "steps_back_" + model.titleType;
            titleSteps.spriteName = "steps_" + model.titleSteps;
            // With text width 200 and background width 80: width = 1.0 + 0.4 = 1.4, the name sits
            // at x 1.4 and the badge at x -1.0, which is minus half the text width.
            float width = ViewTools.GetTextSizeX(titleName.text, titleName.font, titleName.font.fontSize) / 100 / 2 + titleStepsBg.size.x / 100 / 2;
            float posX = -(width - titleStepsBg.size.x / 100 / 2);
            titleName.transform.localPosition = new Vector3(width, 0, 0);
            gameObject.transform.localPosition = new Vector3(posX, 0, 0);
        }
    }
}
