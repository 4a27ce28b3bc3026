/*
 * A tab button for one shop type, with an active look and an inactive look held in two child
 * objects. Init stores the type and gives each look its own label sprite. UIShopPage reads
 * shopTypeEnum to decide which tab to light, and Active swaps the two objects so that exactly one
 * is shown.
 */
using CysaVel;
using UnityEngine;

public class ShopBtn : MonoBehaviour
{
    public GameObject m_activeObj;

    public GameObject m_unactiveObj;

    public UISprite m_activeLabSpr;

    public UISprite m_unactiveLabSpr;

    private DictShopTypeEnum m_shopTypeEnum;

    /// <summary>
    /// Read by UIShopPage.SetShopByType to match this tab against the selected type.
    /// </summary>
    public DictShopTypeEnum shopTypeEnum
    {
        get
        {
            return m_shopTypeEnum;
        }
        set
        {
            m_shopTypeEnum = value;
        }
    }

    public void Init(DictShopTypeEnum shopType)
    {
        this.shopTypeEnum = shopType;
        m_activeLabSpr.spriteName = this.GetLabSprName(shopType, true);
        m_unactiveLabSpr.spriteName = this.GetLabSprName(shopType, false);
        // MakePixelPerfect resizes each sprite to its new image, so labels of different widths are
        // not stretched to the old size.
        m_activeLabSpr.MakePixelPerfect();
        m_unactiveLabSpr.MakePixelPerfect();
    }

    /// <summary>
    /// Maps a shop type and state to a sprite name. Every inactive name ends in "_changtai" and
    /// every active name lacks it. Any type without a case returns an empty string.
    /// </summary>
    private string GetLabSprName(DictShopTypeEnum shopType, bool isActive)
    {
        string labName = string.Empty;
        switch (shopType)
        {
            case DictShopTypeEnum.EquipShop:
                if (!isActive)
                {
                    labName = "shangdian_img_1_changtai";
                }
                else
                {
                    labName = "shangdian_img_1";
                }
                break;
            case DictShopTypeEnum.GroceriesShop:
                if (!isActive)
                {
                    labName = "shangdian_img_2_changtai";
                }
                else
                {
                    labName = "shangdian_img_2";
                }
                break;
            case DictShopTypeEnum.GloryShop:
                if (!isActive)
                {
                    labName = "shangdian_img_3_changtai";
                }
                else
                {
                    labName = "shangdian_img_3";
                }
                break;
            case DictShopTypeEnum.BreakThroughShop:
                if (!isActive)
                {
                    labName = "shangdian_img_4_changtai";
                }
                else
                {
                    labName = "shangdian_img_4";
                }
                break;
            case DictShopTypeEnum.GuildShop:
                if (!isActive)
                {
                    labName = "shangdian_img_5_changtai";
                }
                else
                {
                    labName = "shangdian_img_5";
                }
                break;
            case DictShopTypeEnum.CountryShop:
                if (!isActive)
                {
                    labName = "shangdian_img_6_changtai";
                }
                else
                {
                    labName = "shangdian_img_6";
                }
                break;
            case DictShopTypeEnum.MysteryShop:
                if (!isActive)
                {
                    labName = "shangdian_img_shenmiu_changtai";
                }
                else
                {
                    labName = "shangdian_img_shenmi";
                }
                break;
            // VipShop has its own names here, although UIShopPage never creates a VipShop tab.
            case DictShopTypeEnum.VipShop:
                if (!isActive)
                {
                    labName = "shangdian_txt_huiyuan_changtai";
                }
                else
                {
                    labName = "shangdian_txt_huiyuan";
                }
                break;
			case DictShopTypeEnum.CrossRaceShop:
				if (!isActive)
				{
					labName = "shangdian_img_7_changtai";
				}
				else
				{
					labName = "shangdian_img_7";
				}
				break;
        }

        return labName;
    }

    /// <summary>
    /// Exactly one of the two objects is active after each call, so the tab never shows both looks
    /// at once.
    /// </summary>
    public void Active(bool isActive)
    {
        if(isActive)
        {
            m_activeObj.SetActive(true);
            m_unactiveObj.SetActive(false);
        }
        else
        {
            m_activeObj.SetActive(false);
            m_unactiveObj.SetActive(true);
        }
    }
}
