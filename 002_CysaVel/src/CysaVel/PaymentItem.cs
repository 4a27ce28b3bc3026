/*
 * Wraps one payable shop entry from the server and formats its prices for display. InitData copies
 * a CysaVel.PB.PaymentInfo and turns the type and currency strings into enums. MoneyStr and
 * DisCountMoneyStr then prefix the currency symbol. Whole amounts print as integers, with dot
 * grouping for KRW, and other amounts print with two decimals. Sort is the only writable value and
 * is set from outside after loading.
 */
using CysaVel;
using CysaVel.PB;
using System;

namespace CysaVel
{
    public class PaymentItem
    {
        public const string CanBuy = "canBuy";
        public const string CanClaim = "canClaim";
        public const string CannotClaim = "cannotClaim";
        public enum TypeEnum
        {
            Unkown = -1,
            MonthCard1 = 0,
            MonthCard2,
            GrowthPlan,
            Once,
            Gift,
            Count,
        }
        public enum MoneyTypeEnum
        {
            RMB = 0,
            USD,
            TWD,
            KRW,
            IDR,
            Other
        }
        
        private string m_id;
        private string m_name;
        private string m_desc;
        private TypeEnum m_type;
        private double m_money;
        private MoneyTypeEnum m_moneyType;
        private long m_chargeRuby;
        private long m_freeRuby;
        private float m_giftRate;
        private int m_giftRemain;
        private double m_trueMoney;        
        private int m_sort;
        private double m_showDisCountMoney;

        public PaymentItem()
        {
        }
        
        public string Id
        {
            get{return m_id;}
        }

        public double ShowDisCountMoney
        {
            get { return m_showDisCountMoney; }
        }
        public string Name
        {
            get { return m_name; }
        }
        public string Desc
        {
            get { return m_desc; }
        }
        public TypeEnum Type
        {
            get { return m_type; }
        }
        public double Money
        {
            get { return m_money; }
        }
        public double TrueMoney
        {
            get { return m_trueMoney; }
        }

        public bool IsShowDisCount
        {
            get 
            {
                // The discount shows only when its price is positive and strictly below Money;
                // zero or a price at or above the list price hides it.
                if (m_showDisCountMoney > 0 && m_showDisCountMoney < m_money)
                    return true;
                return false; 
            }
        }

        public string MoneyStr
        {
            get
            {
                string moneyStr = string.Empty;
                string sym = string.Empty;
                // Other has no case, so its amounts get no symbol.
                switch (MoneyType)
                {
                    case MoneyTypeEnum.RMB:
                        sym = "¥";
                        break;
                    case MoneyTypeEnum.USD:
                        sym = "$";
                        break;
                    case MoneyTypeEnum.TWD:
                        sym = "NT$";
                        break;
                    case MoneyTypeEnum.KRW:
                        sym = "₩";
                        break;
                    case MoneyTypeEnum.IDR:
                        sym = "Rp";
                        break;
                }
                // Whole amounts go through GetMoneyShowCount. Fractional amounts use "{0:N2}",
                // which always prints two decimals with the current culture's separators.
                if (MathsTools.IsInt(Money))
                {
                    int moneyInt = (int)Money;
                    string moneyShow = GetMoneyShowCount(moneyInt);

                    moneyStr = sym + moneyShow;
                }
                else
                {
                    moneyStr = sym + string.Format("{0:N2}", Money);
                }
                return moneyStr;
            }
        }

        /// <summary>
        /// Uses the same formatting as MoneyStr on the discount price, and prints whatever that
        /// field holds, including 0 when no discount was sent.
        /// </summary>
        public string DisCountMoneyStr
        {
            get
            {
                string moneyStr = string.Empty;
                string sym = string.Empty;
                switch (MoneyType)
                {
                    case MoneyTypeEnum.RMB:
                        sym = "¥";
                        break;
                    case MoneyTypeEnum.USD:
                        sym = "$";
                        break;
                    case MoneyTypeEnum.TWD:
                        sym = "NT$";
                        break;
                    case MoneyTypeEnum.KRW:
                        sym = "₩";
                        break;
                    case MoneyTypeEnum.IDR:
                        sym = "Rp";
                        break;
                }
                if (MathsTools.IsInt(m_showDisCountMoney))
                {
                    int moneyInt = (int)m_showDisCountMoney;
                    string moneyShow = GetMoneyShowCount(moneyInt);

                    moneyStr = sym + moneyShow;
                }
                else
                {
                    moneyStr = sym + string.Format("{0:N2}", m_showDisCountMoney);
                }
                return moneyStr;
            }
        }

        /// <summary>
        /// Returns plain digits for every currency except KRW, which gets a dot every three digits
        /// from the right.
        /// </summary>
        private string GetMoneyShowCount(int money)
        {
            string moneyShow = money.ToString();
            if (MoneyType == MoneyTypeEnum.KRW)
            {
                // Counts the dots needed: 1234567 has 7 digits, so (7 - 1) / 3 = 2, while 100
                // gives 0 and is left as it is.
                int count = (moneyShow.Length - 1) / 3;
                for (int i = 0; i < count; ++i)
                {
                    int index = i * 3 + 3;
                    // Each insert lengthens the string by one, so the position also subtracts the
                    // dots already added. For 1234567, i=0 inserts at 7-3=4, giving 1234.567; i=1
                    // inserts at 8-7=1, giving 1.234.567.
                    moneyShow = moneyShow.Insert(moneyShow.Length - (index + i), ".");
                }
            }
            return moneyShow;
        }

        public MoneyTypeEnum MoneyType
        {
            get { return m_moneyType; }
        }
        public long ChargeRuby
        {
            get { return m_chargeRuby; }
        }
        public long FreeRuby
        {
            get { return m_freeRuby; }
        }

        public float GiftRate
        {
            get { return m_giftRate; }
        }

        public int GiftRemain
        {
            get { return m_giftRemain;}
        }

        /// <summary>
        /// Written by PaymentInfo.SortItems, which ranks only Once items.
        /// </summary>
        public int Sort
        {
            get { return m_sort; }
            set { m_sort = value; }
        }

        public void InitData(CysaVel.PB.PaymentInfo payInfo)
        {
            m_id = payInfo.paymentId;
            m_name = payInfo.paymentName;
            m_desc = payInfo.paymentDesc;
            m_type = ToTypeEnum(payInfo.paymentType);
            m_money = payInfo.money;
            m_moneyType = ToMoneyTypeEnum(payInfo.moneyType);
            m_chargeRuby = payInfo.charge;
            m_freeRuby = payInfo.free;
            m_giftRate = payInfo.giftRate;            
            m_giftRemain = payInfo.giftRemain;

            // When tureMoney is 0, TrueMoney falls back to money.
            if (payInfo.tureMoney != 0)
            {
                m_trueMoney = payInfo.tureMoney;
            }
            else
            {
                m_trueMoney = payInfo.money;
            }

            m_showDisCountMoney = payInfo.showDiscountMoney;
        }

        /// <summary>
        /// Maps the server's type string to TypeEnum by comparison with each known value. Anything
        /// else, including a different letter case, gives Unkown.
        /// </summary>
        public TypeEnum ToTypeEnum(string type)
        {
            if (type.CompareTo("month1") == 0)
            {
                return TypeEnum.MonthCard1;
            }
            else if (type.CompareTo("month2") == 0)
            {
                return TypeEnum.MonthCard2;
            }
            else if (type.CompareTo("growth") == 0)
            {
                return TypeEnum.GrowthPlan;
            }
            else if (type.CompareTo("once") == 0)
            {
                return TypeEnum.Once;
            }
            else if (type.CompareTo("gift") == 0)
            {
                return TypeEnum.Gift;
            }
            return TypeEnum.Unkown;
        }

        /// <summary>
        /// Unrecognised currency codes map to Other, which MoneyStr shows without a symbol.
        /// </summary>
        public MoneyTypeEnum ToMoneyTypeEnum(string moneyType)
        {
            if (moneyType.CompareTo("RMB") == 0)
            {
                return MoneyTypeEnum.RMB;
            }
            else if (moneyType.CompareTo("USD") == 0)
            {
                return MoneyTypeEnum.USD;
            }
            else if (moneyType.CompareTo("TWD") == 0)
            {
                return MoneyTypeEnum.TWD;
            }
            else if (moneyType.CompareTo("KRW") == 0)
            {
                return MoneyTypeEnum.KRW;
            }
            else if (moneyType.CompareTo("IDR") == 0)
            {
                return MoneyTypeEnum.IDR;
            }
            return MoneyTypeEnum.Other;
        }
    }
}
