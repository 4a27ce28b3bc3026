/*
 * Builds an icon on IconTemplate from an id, using fixed frame and background sprite names and an
 * icon looked up through UICommon. Unlike the other subclasses, it applies no shape, so the
 * texture keeps its current material. A click callback enables the collider on the background
 * sprite and receives the id and this icon.
 */
using UnityEngine;
using CysaVel.UI;


namespace CysaVel.UI
{
    public class XueIcon : IconTemplate
    {
        private int m_data_xueId;

        public delegate void ClickCallBack(int xueId, XueIcon icon);
        private ClickCallBack m_callBack = null;

        public void InitData(int xueId, ClickCallBack callBack = null)
        {
            m_data_xueId = xueId;

            SetClickCallBack(callBack);

            string bgName = "zhujiemian_img_skill_di";
            string iconName = UICommon.GetXueIcon(m_data_xueId);
            string frameName = "zuoqi_img_jineng";


            // No SetIconShape call follows, so the icon texture's material is left as it was.
            Init(frameName, bgName, iconName, UIIconTexture.IconType.XUE);
        }

        public void UpdateData(int xueId, ClickCallBack callBack = null)
        {
            // Re-runs InitData completely, so an omitted callback replaces the old one with null
            // and disables the collider.
            InitData(xueId, callBack);
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            EnableCollider = callBack != null ? true : false;
            this.m_callBack = callBack;
        }

        /// <summary>
        /// The collider sits on the background sprite. The getter reports false when the background
        /// or its collider is missing.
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
                m_callBack(m_data_xueId, this);
            }
        }
    }
}
