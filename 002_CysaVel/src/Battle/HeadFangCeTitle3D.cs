/*
 * Shows a player's title above the head. When a title picture is given, the background shows that
 * image at scale 0.01 and the name label is hidden. Otherwise the name label sits on a background,
 * chosen by level in the string overload and by TitleBg in the Chenghao overload. An optional icon
 * is placed left of the text. ShowOrHide toggles the whole object.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    /// <summary>
    /// 玩家称号
    /// </summary>
    public class HeadFangCeTitle3D : MonoBehaviour
    {
        public UISprite3D m_bg;
        public UISprite3D m_leftPic;
        public UIText3D m_nameLab;
        public void ShowOrHide(bool isShow)
        {
            this.gameObject.SetActive(isShow);
        }

        public void Init(string titleName, int titleLevel, string titlePic, string titleIcon)
        {
            if (titlePic != null && titlePic != string.Empty)
            {
                m_bg.scale = 0.01f;
                m_bg.spriteName = titlePic;
                this.m_nameLab.gameObject.SetActive(false);
                this.m_leftPic.gameObject.SetActive(false);
            }
            else
            {
                // An empty name leaves the background and label as they were.
                if (titleName != string.Empty)
                {
                    this.SetChengHaoBg(titleLevel);
                    this.m_nameLab.text = titleName;
                    this.m_nameLab.gameObject.SetActive(true);
                }
                
                if (titleIcon != null && titleIcon != string.Empty)
                {
                    this.m_leftPic.gameObject.SetActive(true);
                    this.m_leftPic.spriteName = titleIcon; 
                    // Icon x is half the text width divided by 100, then 0.25 further left;
                    // textSize.x 200 gives -1.25.
                    this.m_leftPic.transform.localPosition = new Vector3(-m_nameLab.textSize.x / 100f / 2f - 0.25f, 0.05f, -0.1f) ;
                }else {
                    this.m_leftPic.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// A null m_data changes nothing.
        /// </summary>
        public void Init(Chenghao m_data)
        {
            if (m_data != null)
            {
                if (m_data.TitlePic != null && m_data.TitlePic != string.Empty)
                {
                    m_bg.scale = 0.01f;
                    m_bg.spriteName = m_data.TitlePic;
                    this.m_nameLab.gameObject.SetActive(false);
                    this.m_leftPic.gameObject.SetActive(false);
                }
                else if(m_data.TitleBg != null && m_data.TitleBg != string.Empty)
                {
                    m_bg.spriteName = m_data.TitleBg;
                    this.m_nameLab.text = m_data.TitleName;
                    this.m_nameLab.gameObject.SetActive(true);
                }

                // Unlike the string overload, this check also runs after the picture branch, so a
                // picture title that has an icon shows the icon again.
                if (m_data.TitleIcon != null && m_data.TitleIcon != string.Empty)
                {
                    this.m_leftPic.gameObject.SetActive(true);
                    this.m_leftPic.spriteName = m_data.TitleIcon;
                    this.m_leftPic.transform.localPosition = new Vector3(-m_nameLab.textSize.x / 100f / 2f - 0.25f, 0.05f, -0.1f);
                }
                else
                {
                    this.m_leftPic.gameObject.SetActive(false);
                }
            }
        }

        //根据称号的等级设置称号的背景图
        public void SetChengHaoBg(int level)
        {
            // Levels outside 1–5 keep string.Empty as the sprite name.
            string sprite = string.Empty;
            //1:绿;2:蓝;3:紫;4:橙;5:红
            switch (level)
            {
                case 1:
                    sprite = "chenghao_img_lv";
                    break;
                case 2:
                    sprite = "chenghao_img_lan";
                    break;
                case 3:
                    sprite = "chenghao_img_zi";
                    break;
                case 4:
                    sprite = "chenghao_img_cheng";
                    break;
                case 5:
                    sprite = "chenghao_img_hong";
                    break;
            }
            this.m_bg.spriteName = sprite;
        }
    }
}
