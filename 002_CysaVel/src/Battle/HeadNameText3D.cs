/*
 * Lays out one name line: the name text, an optional VIP badge to its left made of a background
 * and one or two digit sprites, and an optional knife icon left of the badge or the name.
 * Positions are computed from sprite sizes and measured text width, each divided by 100.
 * ShowOrHideKnife reuses the badge position and current text, so it depends on an earlier
 * SetHeadNameInfo.
 */
using UnityEngine;

namespace Battle
{
    public class HeadNameText3D : MonoBehaviour
    {
        public GameObject m_vipObj;
        public UIText3D m_nameLab;
        public UISprite3D m_vipBG;
        public UISprite3D m_vipLevel;
        public UISprite3D m_vipLevel1;
        public GameObject m_knifeObj;

        public void SetHeadNameInfo(string name, int vipLevel, bool withKnife)
        {
            m_nameLab.text = name;
            m_knifeObj.SetActive(withKnife);

            // Both digit sprites are hidden and centred first, so each branch only turns on and
            // offsets what it needs.
            if (vipLevel > 0)
            {
                m_vipObj.SetActive (true);
                m_vipLevel.gameObject.SetActive(false);
                m_vipLevel1.gameObject.SetActive(false);
                m_vipLevel.transform.localPosition = new Vector3 (0f, 0f, -0.05f);
                m_vipLevel1.transform.localPosition = new Vector3 (0f, 0f, -0.05f);
                if (vipLevel <= 12)
                {
                    // The background index is (level - 1) / 3 + 1, giving 1 to 4 for levels 1 to
                    // 12; level 7 gives 6 / 3 + 1 = 3.
                    m_vipBG.spriteName = "zhujiemian_icon_" + ((vipLevel -1) / 3 +1).ToString ();
                    if(vipLevel < 10)
                    {
                        m_vipLevel.gameObject.SetActive(true);
                        m_vipLevel.spriteName = "font_huiyuan_0"+vipLevel;
                    }
                    else
                    {
                        // Levels 10 to 12 use two sprites: the one level 1 uses, then level - 10.
                        // The two sit on either side of centre, each offset by half its own width.
                        m_vipLevel.gameObject.SetActive(true);
                        m_vipLevel1.gameObject.SetActive(true);
                        m_vipLevel.spriteName="font_huiyuan_01";
                        m_vipLevel1.spriteName="font_huiyuan_0"+(vipLevel - 10);
                        m_vipLevel.transform.localPosition = new Vector3 (-m_vipLevel.size.x/100/2, 0f,-0.05f);
                        m_vipLevel1.transform.localPosition = new Vector3 (m_vipLevel1.size.x/100/2, 0f,-0.05f);
                    }
                }
                else
                {
                    // Above 12, the background stays at 4 and the second sprite takes level - 10,
                    // so level 13 uses font_huiyuan_03.
                    m_vipLevel.gameObject.SetActive(true);
                    m_vipLevel1.gameObject.SetActive(true);
                    m_vipBG.spriteName = "zhujiemian_icon_4";
                    m_vipLevel.spriteName="font_huiyuan_01";
                    m_vipLevel1.spriteName="font_huiyuan_0"+(vipLevel - 10);
                    m_vipLevel.transform.localPosition = new Vector3 (-m_vipLevel.size.x/100/2, 0f,-0.05f);
                    m_vipLevel1.transform.localPosition = new Vector3 (m_vipLevel1.size.x/100/2, 0f,-0.05f);
                }
                float vipSpace = 0.1f;
                int maxCount = 9;
                
                if(name.Length > maxCount){
                    maxCount = name.Length;
                }
                // maxCount is max(9, name length), so names shorter than 9 characters pull the
                // badge 0.04 closer per missing character. With text width 200, background 60 and
                // a 5-character name: 1.0 + 0.6 - 0.16 + 0.1 = 1.54.
                float vipPos = ViewTools.GetTextSizeX(name,m_nameLab.font,m_nameLab.font.fontSize)/100/2 + m_vipBG.size.x/100 - (maxCount - name.Length) * 0.04f + vipSpace;
                m_vipObj.transform.localPosition = new Vector3(-vipPos, 0, 0);

                if (withKnife)
                {
                    var knifeSize = m_knifeObj.GetComponent<UISprite3D>().size;
                    var knifeSpace = knifeSize.x / 100 + 0.1f;
                    // The knife goes left of the badge, with a gap of its own width / 100 plus
                    // 0.1.
                    m_knifeObj.transform.localPosition = new Vector3(-vipPos - knifeSpace, 0, 0);
                }
                // The whole line shifts 0.3 to the right when a badge is shown, and back to 0 when
                // it is not.
                gameObject.transform.localPosition = new Vector3 (0.3f, 0f, 0f);
            }
            else
            {
                m_vipObj.SetActive (false);
                if (withKnife)
                {
                    var knifeSpace = m_knifeObj.GetComponent<UISprite3D>().size.x / 100 + 0.1f;
                    // Without a badge, the knife sits left of half the name width.
                    m_knifeObj.transform.localPosition = new Vector3(- ViewTools.GetTextSizeX(name, m_nameLab.font, m_nameLab.font.fontSize) / 100 / 2 - knifeSpace, 0, 0);
                }
                gameObject.transform.localPosition = new Vector3 (0f, 0f, 0f);
            }
        }

        public void SetColor(Color nameColor)
        {
            m_nameLab.textColor = nameColor;
        }

        public void ShowOrHide(bool isShow)
        {
            gameObject.SetActive(isShow);
        }

        public void ShowOrHideKnife(bool isShow)
        {
            m_knifeObj.SetActive(isShow);
            if (isShow)
            {
                // The gap here is 0.2, measured from the badge's current position or from the
                // current text width.
                if (m_vipObj.activeSelf)
                {
                    var knifeSize = m_knifeObj.GetComponent<UISprite3D>().size;
                    var knifeSpace = knifeSize.x / 100 + 0.2f;
                    m_knifeObj.transform.localPosition = new Vector3(m_vipObj.transform.localPosition.x - knifeSpace, 0, 0);
                }
                else
                {
                    var knifeSpace = m_knifeObj.GetComponent<UISprite3D>().size.x / 100 + 0.2f;
                    m_knifeObj.transform.localPosition = new Vector3( - ViewTools.GetTextSizeX(m_nameLab.text, m_nameLab.font, m_nameLab.font.fontSize) / 100 / 2 - knifeSpace, 0, 0);
                }
            }
        }
    }
}
