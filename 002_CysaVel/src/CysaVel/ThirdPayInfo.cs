/*
 * Turns the third-party card-payment part of SCGetPaymentInfo into client objects: one
 * ThirdPayChannelInfo per channel, each with its price tiers, and each tier holding a pair of
 * ExchangeInfo amounts. PaymentManager builds a fresh ThirdPayInfo from every payment-info reply.
 * RalvilorPayPriceInfo.ExchangeInfo formats a tier as a display label.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ThirdPayInfo
    {
        public ThirdPayInfo()
        {
        }

        /// <summary>
        /// Null until InitData runs.
        /// </summary>
        public List<ThirdPayChannelInfo> PaymentList
        {
            get
            {
                return m_paymentList;
            }
        }

        public void InitData(CysaVel.PB.SCGetPaymentInfo msg)
        {
            // Replaces the list on each call, so a reply with no thirdPayInfos leaves it empty
            // rather than null.
            m_paymentList = new List<ThirdPayChannelInfo>();
            for (int i = 0; i < msg.thirdPayInfos.Count; ++i)
            {
                ThirdPayChannelInfo payInfo = new ThirdPayChannelInfo();
                payInfo.Init(msg.thirdPayInfos[i]);
                m_paymentList.Add(payInfo);
            }
        }

        /// <summary>
        /// 三方点卡支付类型列表
        /// </summary>
        private List<ThirdPayChannelInfo> m_paymentList;
    }

    public class ThirdPayChannelInfo
    {
        public ThirdPayChannelInfo()
        {
        }

        /// <summary>
        /// 对应的面额列表
        /// </summary>
        public List<RalvilorPayPriceInfo> ThridPayInfo
        {
            get
            {
                return m_thirdPayInfo;
            }
        }

        /// <summary>
        /// 对应的三方支付点卡类型
        /// </summary>
        public int ThridPayType
        {
            get
            {
                return m_thridPayType;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="msg"></param>
        public void Init(CysaVel.PB.ThirdPayInfo msg)
        {
            m_thirdPayInfo = new List<RalvilorPayPriceInfo>();
            // The channel id is cast to int and exposed as ThridPayType.
            m_thridPayType = (int)msg.channelId;
            for (int i = 0; i < msg.ralvilorPayInfos.Count; ++i)
            {
                RalvilorPayPriceInfo info = new RalvilorPayPriceInfo();
                info.Init(msg.ralvilorPayInfos[i]);
                m_thirdPayInfo.Add(info);
            }
        }

        /// <summary>
        /// 对应的面额列表
        /// </summary>
        private List<RalvilorPayPriceInfo> m_thirdPayInfo;

        /// <summary>
        /// 对应的三方支付点卡类型
        /// </summary>
        private int m_thridPayType = 0;
    }

    public class RalvilorPayPriceInfo
    {
        public RalvilorPayPriceInfo()
        {
        }

        /// <summary>
        /// 游戏内信息
        /// </summary>
        public ExchangeInfo LeftInfo
        {
            get
            {
                return m_leftInfo;
            }
        }

        /// <summary>
        /// 人民币信息
        /// </summary>
        public ExchangeInfo RightInfo
        {
            get
            {
                return m_rightInfo;
            }
        }

        /// <summary>
        /// 转换值样式
        /// </summary>
        public string ExchangeInfo()
        {
            // Number must be an integer string, since int.Parse throws otherwise. Amounts of 1000
            // and up are shown in thousands by integer division: "20000" gives "20K VND = "
            // followed by RightInfo.Number and the gameRuby text, and "1500" gives "1K". Smaller
            // amounts such as "500" give "500VND = ". The VND text is written literally here
            // rather than taken from CurrentUnit.
            int leftInfoValue = int.Parse(LeftInfo.Number);
            System.Text.StringBuilder exchangeValue = new System.Text.StringBuilder();
            if (leftInfoValue >= 1000)
            {
                leftInfoValue /= 1000;
                exchangeValue.Append(leftInfoValue.ToString());
                exchangeValue.Append("K VND = ");
                exchangeValue.Append(RightInfo.Number);
                exchangeValue.Append(LanguageManager.Instance.GetText("payment", "gameRuby"));
                return exchangeValue.ToString();
            }
            exchangeValue.Append(leftInfoValue.ToString());
            exchangeValue.Append("VND = ");
            exchangeValue.Append(RightInfo.Number);
            exchangeValue.Append(LanguageManager.Instance.GetText("payment", "gameRuby"));
            return exchangeValue.ToString();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="msg"></param>
        public void Init(CysaVel.PB.RalvilorPayInfo msg)
        {
            // Both sides are rebuilt from the message on each call, replacing any earlier pair.
            m_rightInfo = new ExchangeInfo();
            m_rightInfo.Init(msg.rightInfo);
            m_leftInfo = new ExchangeInfo();
            m_leftInfo.Init(msg.leftInfo);
        }

        /// <summary>
        /// 游戏内信息
        /// </summary>
        private ExchangeInfo m_leftInfo;

        /// <summary>
        /// 人民币信息
        /// </summary>
        private ExchangeInfo m_rightInfo;
    }

    public class ExchangeInfo
    {
        public ExchangeInfo()
        {
        }

        /// <summary>
        /// 数字
        /// </summary>
        public string Number
        {
            get
            {
                return m_number;
            }
            set
            {
                m_number = value;
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string CurrentUnit
        {
            get
            {
                return m_currentUnit;
            }
            set
            {
                m_currentUnit = value;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="msg"></param>
        public void Init(CysaVel.PB.ExchangeInfo msg)
        {
            // The amount stays a string; ExchangeInfo() parses the left amount only when
            // formatting.
            m_number = msg.money;
            m_currentUnit = msg.currencyUnit;
        }

        /// <summary>
        /// 数字
        /// </summary>
        private string m_number;

        /// <summary>
        /// 单位
        /// </summary>
        private string m_currentUnit;
    }
}
