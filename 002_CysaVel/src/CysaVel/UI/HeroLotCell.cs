/*
 * Fills one bond entry from a YuanFen. Init sets the name and description, swaps the decorative
 * sprite by active state, and gives active names a gold gradient. InitForActivity sets only the
 * description and the short name.
 */
using UnityEngine;


namespace CysaVel.UI
{
    //光环Item
    public class HeroLotCell : MonoBehaviour
    {
        public UILabel m_LotName;
        public UILabel m_LotDecs;
        public UISprite m_LotBg;
        public UISprite m_LotBg2;

        public void Init(YuanFen yf)
        {
            m_LotDecs.text = yf.Desc;

            if (yf.Active)
            {

                m_LotBg2.spriteName = "yx_img_zhuangshi1";

                m_LotName.text = yf.Name;
                m_LotName.gradientTop = new Color(1f, 0.9098039f, 0.73333335f);
                m_LotName.gradientBottom = new Color(0.9843137f, 0.8117647f, 0.4745098f);
            }
            else
            {
                m_LotBg2.spriteName = "yx_img_zhuangshi2";
                m_LotName.text = yf.Name;
            }
        }

        public void InitForActivity(YuanFen yf)
        {
            m_LotDecs.text = yf.Desc;
            m_LotName.text = yf.SimpleName;
        }
    }
}
