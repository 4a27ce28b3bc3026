/*
 * Mirrors a server shop instance: the refresh cost, the next auto-refresh time, and one
 * ShopItemData per ShopItem. InitData clears and refills the existing list, so a list reference
 * taken earlier sees the new items unless the setter replaced the list. The cooldown helpers
 * compare the stored refresh time with ServerTimerTool.ServerUtcNow. Each ShopItemData copies one
 * item's fields and checks its title and VIP requirements against the current player.
 */
using UnityEngine;
using Battle;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
	public class ShopData
	{
		private int m_refreshCost;

		private long m_refreshCDTime;

		public int refreshCost{get{return m_refreshCost;}}

		private List<ShopItemData> m_shopItemDataList = new List<ShopItemData>();

		public List<ShopItemData> shopItemDataList
		{
			set{
			    m_shopItemDataList = value;
			 }

			get{ return m_shopItemDataList; }
		}

		public string GetCdTimeDesc()
		{
			// A zero or negative remainder shows "00:00" instead of a formatted time.
			int surplusTime = (int)GetTruckTime ();
			if (surplusTime > 0)
			{
				return UICommon.DivisionTimeDescFormat ((int)GetTruckTime (), ":");
			}
			else
			{
				return "00:00";
			}
		}

		private long GetTruckTime ()
		{  
            // Integer division by 1000 truncates. A difference of 1999 gives 1, but 999 gives 0,
            // so the text reads "00:00" while IsCdEnd is still false.
            return (m_refreshCDTime - ServerTimerTool.ServerUtcNow) / 1000;
		}

		public bool IsCdEnd()
		{
			// A refresh time of 0 counts as no cooldown at all.
			return m_refreshCDTime == 0 || ServerTimerTool.ServerUtcNow >= m_refreshCDTime;
		}

		public void InitData(InstShopData _shopData)
		{
			m_refreshCost = _shopData.refreshCost;
			m_refreshCDTime = _shopData.nextAutoRefreshTime;
            // The list is cleared rather than replaced, so holders of the old reference see the
            // rebuilt contents.
            m_shopItemDataList.Clear();
			foreach(ShopItem _shopItem in _shopData.shopItems)
			{
				ShopItemData shopItemData = new ShopItemData();
				shopItemData.InitData(_shopItem);
				m_shopItemDataList.Add(shopItemData);
			}
		}
	}

	public class ShopItemData
	{
		private int m_shopItemId;

		private int m_shopId;

		private int m_position;

		private int m_goodsObjId;

		private int m_itemNum;

		private int m_costType;

		private long m_price;
		
		private bool m_isSelled;

		private int m_needTitleId;

		private int m_canBuyMaxNum;

		private int m_limitMinLevel;

		private int m_buyVip;

		public ShopItemData()
		{
		}

		public void InitData(ShopItem shopItemData)
		{
			m_shopItemId = shopItemData.shopItemId;
			m_shopId = shopItemData.shopId;
			m_position = shopItemData.position;
			// The nested singleObject is flattened into a goods id and a count.
			m_goodsObjId = shopItemData.singleObject.objId;
			m_itemNum = shopItemData.singleObject.valNum;
			m_costType = shopItemData.costType;
			m_price = shopItemData.price;
			m_isSelled = shopItemData.isSelled;
			m_needTitleId = shopItemData.titleId;
			m_canBuyMaxNum = shopItemData.canMaxNum;
			m_limitMinLevel = shopItemData.limitMinLevel;
			m_buyVip = shopItemData.vipMinLevel;
		}

		public int shopItemId { get { return m_shopItemId; } }

		public int goodsObjId { get { return m_goodsObjId; } }
		
		public int itemNum { get { return m_itemNum; } }

		public int costType { get { return m_costType; } }

		public int position { get { return m_position; } }

		public long price { get { return m_price; } }
		
		public bool isSelled { get { return m_isSelled; } set{ m_isSelled = value;} }

		public int needTitleId { get { return m_needTitleId; } }

		public int canBuyMaxNum { get { return m_canBuyMaxNum; } }

		public int limitMinLevel { get{return m_limitMinLevel;}}//玩家需要达到的最小等级

		public int needVipId { get { return m_buyVip; } }	//因为玩家vip达不到最小限制不能购买
		
		/// <summary>
		/// 称号是否达到解锁
		/// </summary>
		public bool IsTitleUnLock()
		{
			// Unlocking compares ids numerically: the player's current title id must be at least
			// the required id.
			bool loaded = UserManager.Instance.CurPlayer.MyTitle.Id >= m_needTitleId;
			return loaded;
		}
		
		public bool IsVipUnLock()
		{
			// Unlocked when the player's VIP level is at least vipMinLevel.
			bool loaded = UserManager.Instance.CurPlayer.VipLevel >= m_buyVip;
			return loaded;
		}
		
		public DictGoods.Model GoodsModel
		{
			get
			{
				// On a missing model, an error naming the objId is logged and null is returned, so
				// callers must handle null.
				if (GetGoodsModel(m_goodsObjId) != null)
				{
					return GetGoodsModel(m_goodsObjId);
				}
				else
				{
					LogFact.Inst().LogError("Error! ShopItemData GoodsModel is null" + " objId:" + m_goodsObjId);
				}
				return null;
			}
		}
		
		public EconomyEnum EconomyType
		{
			get
			{
				// The cost type is converted through PropIdToEconomyId before the cast to
				// EconomyEnum.
				return (EconomyEnum)PlayerEconomy.PropIdToEconomyId(m_costType);
			}
		}
		
		public static DictGoods.Model GetGoodsModel(int id)
		{
			return DictDataManager.Instance.dictGoods.GetModel(id);
		}
	}
}
