/*
 * Holds the current player's gold finger buy count for today, set from player data or from
 * ShopManager's responses.
 */
namespace CysaVel
{    
    public class ShopUserData
    {
        public ShopUserData()
        {
        }

        private int m_dayBuyGoldFingerNum = 0;
        public int DayBuyGoldFingerNum
        {
            get { return m_dayBuyGoldFingerNum; }
        }

        public void InitData(CysaVel.PB.InstPlayerShopData instPlayerShopData)
        {
            // A null argument leaves the stored count unchanged.
            if (instPlayerShopData == null)
                return;
            m_dayBuyGoldFingerNum = instPlayerShopData.goldFingerDayBuyCount;
        }
        public void UpdateGoldFingerDayBuyCount(int dayBuyCount)
        {
            m_dayBuyGoldFingerNum = dayBuyCount;
        }
    }
}
