/*
 * Fills one row of a detail list from a ClientHongbaoRecord: name, amount, a coin or ruby icon,
 * and a luck label.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIHongbaoResultCell : MonoBehaviour
    {
        public UILabel m_labName;
        public UILabel m_labLucky;
        public UILabel m_labCoinCount; 
        public UISprite m_iconSp; 

        public void Init(ClientHongbaoRecord record)
        {
            m_labName.text = record.m_playerName;
            m_labCoinCount.text = record.m_rewardNum.ToString();
            // Any type other than COIN gets the ruby sprite; the scale is set after
            // MakePixelPerfect, so the icon ends at 70% of its pixel-perfect size.
            if (record.m_hongbaoType == (int)CysaVel.PB.HongbaoRecord.HongbaoType.COIN)
            {
                m_iconSp.spriteName = "pu_img_tongqian"; 
            }
            else
            {
                m_iconSp.spriteName = "pu_img_yuanbao"; 
            }
            m_iconSp.MakePixelPerfect();
            m_iconSp.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

            // Only BEST and WORST get a text; every other value clears the label.
            switch (record.m_luckType)
            {
                case CysaVel.PB.HongbaoRecord.LukyType.BEST:
                    m_labLucky.text = LanguageManager.Instance.GetText("Chat", "mostLuck"); 
                    break;
                case CysaVel.PB.HongbaoRecord.LukyType.WORST: 
                    m_labLucky.text = LanguageManager.Instance.GetText("Chat", "bedLuck"); 
                    break;
                default:
                    m_labLucky.text = string.Empty; 
                    break;
            }
        }
    }
}
