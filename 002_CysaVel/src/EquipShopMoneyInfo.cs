/*
 * Shows a currency amount, setting the number text and picking the icon sprite and atlas from the
 * currency type.
 */
using System;
using UnityEngine;

public class EquipShopMoneyInfo : MonoBehaviour
{
    public UISprite m_icon;

    public UILabel m_numLab;

    public UIAtlas m_common;
    public UIAtlas m_common2;

    public void SetMoneyInfo(EquipShopMoneyInfo.Type type, string num)
    {
        this.m_numLab.text = num;
        // Only GOLD and EQUIP_FRAGMENT change the icon; any other value keeps the current sprite
        // and atlas but still updates the text and size.
        if (type != EquipShopMoneyInfo.Type.GOLD)
        {
            if (type == EquipShopMoneyInfo.Type.EQUIP_FRAGMENT)
            {
                this.m_icon.spriteName = "pu_img_diandangling";
                m_icon.atlas = m_common2;
            }
        }
        else
        {
            this.m_icon.spriteName = "pu_img_yuanbao";
            m_icon.atlas = m_common;

        }
        // Resizes the icon to the new sprite's native size.
        this.m_icon.MakePixelPerfect();
    }

    public enum Type
    {
        /// <summary>
        /// Values start at 1, so EQUIP_FRAGMENT is 2.
        /// </summary>
        GOLD = 1,
        EQUIP_FRAGMENT
    }
}
