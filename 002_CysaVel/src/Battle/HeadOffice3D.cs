/*
 * Fills an office badge from the country title table: the name text, a color picked by office id
 * and two background sprites named from that id.
 */
using UnityEngine;

namespace Battle
{
    public class HeadOffice3D : MonoBehaviour
    {
        public UISprite3D titleLeftBG;
        public UISprite3D titleRightBG;
        public UIText3D titleName;

        static Color32[] titleColorCode = new Color32[]{
            new Color32(255,255,255,255),
            new Color32(138,236,125,255),
            new Color32(241,172,245,255),
            new Color32(240,141,218,255),
            new Color32(242,218,103,255),
            new Color32(197,236,150,255),
            new Color32(244,200,105,255)
        };

        public void Init(int officeId)
        {
            DictCountryTitle.Model model = DictDataManager.Instance.dictCountryTitle.GetModel(officeId);
            titleName.text = model.titleName;
            // The color array is indexed by officeId directly, so ids must fall within its seven
            // entries, 0 to 6.
            titleName.textColor = titleColorCode[officeId];
            titleLeftBG.spriteName = "steps_back_" + (officeId+10);
            titleRightBG.spriteName = "countryTitle_back_" + officeId;
            // Id 0 shows only the left background.
            if (officeId == 0)
            {
                titleRightBG.gameObject.SetActive(false);
            }
            else
            {
                titleRightBG.gameObject.SetActive(true);
            }
        }
    }
}
