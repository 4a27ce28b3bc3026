/*
 * Builds an icon on IconTemplate from an id. InitData uses fixed frame and background sprite
 * names, looks up the icon through UICommon, and applies the CIRCLE shape. The collider on the
 * background sprite is enabled only when a click callback is given, and OnClickFrame forwards the
 * id and this icon to that callback.
 */
using UnityEngine;
using CysaVel.UI;


namespace CysaVel.UI
{
    public class XinJueIcon : IconTemplate
    {
        private int m_data_xinJueId;

        public delegate void ClickCallBack(int xinJueId, XinJueIcon icon);
        private ClickCallBack m_callBack = null;

        /// <summary>
        /// The callback is stored first, and then the sprites and texture are set. A null callback
        /// leaves the background collider disabled.
        /// </summary>
        public void InitData(int xinJueId, ClickCallBack callBack = null)
        {
            m_data_xinJueId = xinJueId;
            SetClickCallBack(callBack);

            string bgName = "zhujiemian_img_skill_di";
            string iconName = UICommon.GetXinJueIcon(m_data_xinJueId);
            string frameName = "xinjue_img_xinjuekuang";


            Init(frameName, bgName, iconName, UIIconTexture.IconType.XINJUE);
            // Applied after Init so the circle material goes onto the texture Init assigned.
            SetIconShape(ShapeType.CIRCLE);
        }

        public void UpdateData(int xinJueId, ClickCallBack callBack = null)
        {
            // Re-runs InitData completely, so an omitted callback replaces the old one with null
            // and disables the collider.
            InitData(xinJueId, callBack);
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            EnableCollider = callBack != null ? true : false;
            this.m_callBack = callBack;
        }

        /// <summary>
        /// The getter reports false when the background or its collider is missing.
        /// </summary>
        public bool EnableCollider
        {
            set
            {
                if (this.m_bg == null)
                {
                    return;
                }
                BoxCollider box = m_bg.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = value;
                }
            }
            get
            {
                if (this.m_bg == null)
                {
                    return false;
                }
                BoxCollider box = this.m_bg.GetComponent<BoxCollider>();
                if (box == null)
                {
                    return false;
                }
                return box.enabled;
            }
        }

        public void OnClickFrame()
        {
            // Does nothing when no callback was given.
            if (m_callBack != null)
            {
                m_callBack(m_data_xinJueId, this);
            }
        }
    }
}
