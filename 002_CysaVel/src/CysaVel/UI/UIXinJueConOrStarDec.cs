/*
 * Shows one condition or star-level row in a reached or not-reached look. A reached row shows the
 * light sprite and a not-reached row the normal sprite, and the label text is wrapped in NGUI
 * colour tags taken from the constants.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIXinJueConOrStarDec : MonoBehaviour
    {
        const string lightColor = "64E181FF";
        const string normalColor = "D24141FF";
        const string skillLightColor = "de88f7";
        public UISprite m_lightSp;
        public UISprite m_normalSp;
        public UILabel m_decLb;
        public UILabel m_titleLb;

        /// <summary>
        /// Description-only form: it leaves the title label untouched and moves the description to
        /// the title's x position at y 0, so the text starts where a title would.
        /// </summary>
        public void Init(string dec,bool isReach)
        {
            m_lightSp.gameObject.SetActive(isReach);
            m_normalSp.gameObject.SetActive(!isReach);
            string color = "FFFFFF";
            if (isReach)
            {
                color = lightColor;
            }
            else
            {
                color = normalColor;
            }
            // [colour]text[-] is NGUI's inline colour markup. The [-] closes the colour, so any
            // text after it keeps the label's own colour.
            m_decLb.text = "[" + color + "]" + dec + "[-]";
            m_decLb.transform.localPosition = new Vector3(m_titleLb.transform.localPosition.x, 0, 0);
        }

        public void Init(string title,string dec, bool isReach)
        {
            m_lightSp.gameObject.SetActive(isReach);
            m_normalSp.gameObject.SetActive(!isReach);
            string color = "FFFFFF";
            if (isReach)
            {
                color = lightColor;
            }
            else
            {
                color = normalColor;
            }
            m_titleLb.text = "[" + color + "]" + title + "[-]";
            m_decLb.text = "[" + color + "]" + dec + "[-]";
        }

        /// <summary>
        /// Works like the title form, but reached rows use skillLightColor. The light sprite is
        /// switched to xinjue_img_02, and that sprite stays set on this instance for later calls.
        /// </summary>
        public void InitExtraSkill(string title, string dec, bool isReach)
        {
            m_lightSp.gameObject.SetActive(isReach);
            m_normalSp.gameObject.SetActive(!isReach);
            m_lightSp.spriteName = "xinjue_img_02";
            string color = "FFFFFF";
            if (isReach)
            {
                color = skillLightColor;
            }
            else
            {
                color = normalColor;
            }
            m_titleLb.text = "[" + color + "]" + title + "[-]";
            m_decLb.text = "[" + color + "]" + dec + "[-]";
        }
    }
}
