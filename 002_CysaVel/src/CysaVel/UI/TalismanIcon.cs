/*
 * Shows a talisman through its goods dictionary entry: a frame and background chosen by quality,
 * the goods icon, and a count label fixed at 1. A click callback toggles the BoxCollider on the
 * frame sprite.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class TalismanIcon : IconTemplate
    {
        public UILabel m_number;
        private long m_talismanId = 0;
        private TalismanData m_talismanData = null;

        public delegate void ClickCallBack(int goodsId, TalismanIcon icon);
        private ClickCallBack m_callBack = null;

        /// <summary>
        /// data must not be null, since its goodId is read at once. The model's goodsQualityId
        /// picks the frame and background names, and its resourceName gives the icon.
        /// </summary>
        public void InitData(TalismanData data, ClickCallBack callback = null)
        {
            m_talismanData = data;

            DictGoods.Model model = DictDataManager.Instance.dictGoods.GetModel(m_talismanData.goodId);

            string frameName = UICommon.GetQualityFrame(model.goodsQualityId);
            string bgName = UICommon.GetQualityBg(model.goodsQualityId);
            string iconName = UICommon.GetGoodsIconName(model.resourceName);

            Init(frameName, bgName, iconName,UIIconTexture.IconType.GOODS);

            // The count is always 1 here; SetNum also makes the label visible.
            SetNum(1);

            // The callback is stored last; a null callback leaves the frame collider disabled.
            SetClickCallBack(callback);
        }

        void SetNum(int num)
        {
            m_number.gameObject.SetActive(true);
            m_number.text = num.ToString();
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            EnableCollider = callBack != null ? true : false;
            this.m_callBack = callBack;
        }

        /// <summary>
        /// Unlike the skill icons, this collider sits on the frame sprite. The getter reports false
        /// when the frame or its collider is missing.
        /// </summary>
        public bool EnableCollider
        {
            set
            {
                if (this.m_frame == null)
                {
                    return;
                }
                BoxCollider box = m_frame.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = value;
                }
            }
            get
            {
                if (this.m_frame == null)
                {
                    return false;
                }
                BoxCollider box = this.m_frame.GetComponent<BoxCollider>();
                if (box == null)
                {
                    return false;
                }

                return box.enabled;
            }
        }
    }
}
