/*
 * Shows the currency a shop uses: its name, the player's current amount, a state text and an icon,
 * all looked up through ShopManager and UserManager for the stored shop type. The panel is visible
 * only for the glory, break-through, guild and cross-race shops, though its labels are filled
 * either way.
 */
namespace CysaVel.UI
{
	using System;
	using UnityEngine;
	using CysaVel;

	/// <summary>
	/// shop economyInfo.
	/// </summary>
	public class ShopEconomyInfo : MonoBehaviour
	{
		public UILabel m_economyNameLab;

		public UILabel m_economyNumLab;

		public UILabel m_economyStateLab;

		public UISprite m_economySpr;

		private DictShopTypeEnum m_shopType;

		public void Init(DictShopTypeEnum shopType)
		{
			m_shopType = shopType;
			Boolean isShow = IsShowShopEconomy(shopType);
			this.gameObject.SetActive(isShow);
			m_economyNameLab.text = ShopManager.Instance.GetShopEconomyNameLab(shopType);
			m_economyNumLab.text = UserManager.Instance.GetCurPlayerEconomy(ShopManager.Instance.GetShopEconomyType(shopType)).ToString();
			m_economyStateLab.text = ShopManager.Instance.GetShopEconomyStateLab(shopType);
			m_economySpr.spriteName = ShopManager.Instance.GetShopEconomySpr(shopType);
			m_economySpr.MakePixelPerfect();
		}

		/// <summary>
		/// Re-runs Init with the saved type so the shown amount is read again, for example after a
		/// purchase or a shop refresh.
		/// </summary>
		public void Refresh()
		{
			Init(m_shopType);
		}

		private Boolean IsShowShopEconomy(DictShopTypeEnum shopType)
		{
			Boolean isShow = false;
			switch (shopType)
			{
				case DictShopTypeEnum.GroceriesShop:
				case DictShopTypeEnum.CountryShop:
					isShow = false;
					break;
				case DictShopTypeEnum.GloryShop:
				case DictShopTypeEnum.BreakThroughShop:
				case DictShopTypeEnum.GuildShop:
				case DictShopTypeEnum.CrossRaceShop:
					isShow = true;
					break;
				default:
					isShow = false;
					break;
			}

			return isShow;
		}
	}
}
