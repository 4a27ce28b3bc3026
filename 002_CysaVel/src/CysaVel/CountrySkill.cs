/*
 * Holds the client-side state of two timed country buffs, HuangEn and TunLiang, each with an open
 * flag, an end time and a derived open time in milliseconds. UpdateHuangEn and UpdateTunLiang copy
 * the server info in and work out the open time from a configured duration. The *Dec properties
 * compare these times with ServerTimerTool.ServerUtcNow and format the remaining whole seconds for
 * display. Once the time has passed, they return an empty string.
 */
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    public class CountrySkill
    {
        protected bool m_isOpenHuangEn = false; //皇恩好荡是否开启
        protected long m_huangEnEndTime = 0;   //皇恩好荡结束时间
        protected bool m_isOpenTunLiang = false; //兵粮吞粮是否开启
        protected long m_tunLiangEndTime = 0; //兵粮吞粮结束时间
        protected long m_HuangEnOpenTime = 0;  //皇恩好荡开启时间戳
        protected long m_TunLiangOpenTime = 0; //兵粮吞粮开启时间戳

        /// <summary>
        /// The open timestamps are not reset here; they keep their initial value of 0 until an
        /// update sees the buff open.
        /// </summary>
        public CountrySkill()
        { 
            m_isOpenHuangEn = false;
            m_huangEnEndTime = 0;
            m_isOpenTunLiang = false;
            m_tunLiangEndTime =0;
        }


        public bool IsOpenHuangEn
        {
            get { return m_isOpenHuangEn; }
        }

        public bool IsOpenTunLiang
        {
            get { return m_isOpenTunLiang; }
        }

        public long HuangEnEndTime
        { 
            get{return m_huangEnEndTime;}
        }

        public long TunLiangEndTime
        {
            get { return m_tunLiangEndTime; }
        }

        public long HuangEnBeginTime
        {
            get { return m_HuangEnOpenTime; }
        }

        public long TunLiangBeginTime
        {
            get { return m_TunLiangOpenTime; }
        }

        /// <summary>
        /// Countdown until HuangEn opens. For example, an open time 90 000 ms after server now
        /// passes 90 to the formatter.
        /// </summary>
        public string HuangEnBeginTimeDec
        {
            get
            {
                if (m_isOpenHuangEn && m_HuangEnOpenTime > ServerTimerTool.ServerUtcNow) { 
                    // Only while open and before the open time, so the formatter never gets a
                    // negative second count.
                    int time = (int)((m_HuangEnOpenTime - ServerTimerTool.ServerUtcNow)/1000);
                    return UICommon.DivisionTimeDescFormat(time);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same rule as HuangEnBeginTimeDec, for TunLiang: empty while closed or once the open time
        /// is reached.
        /// </summary>
        public string TunLiangBeginTimeDec
        {
            get
            {
                if (m_isOpenTunLiang && m_TunLiangOpenTime > ServerTimerTool.ServerUtcNow)
                {
                    int time = (int)((m_TunLiangOpenTime - ServerTimerTool.ServerUtcNow) / 1000);
                    return UICommon.DivisionTimeDescFormat(time);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the begin countdown, this does not check the open flag. Any end time still in the
        /// future gives a countdown, and an end time of 0 or one in the past gives an empty string.
        /// </summary>
        public string HuangEnEndTimeDec
        {
            get { 
                if(m_huangEnEndTime > ServerTimerTool.ServerUtcNow){
                    int time = (int)((m_huangEnEndTime - ServerTimerTool.ServerUtcNow)/1000);
                    return UICommon.DivisionTimeDescFormat(time);
                }
                
                return string.Empty;
            }
        }

        public string TunLiangEndTimeDec
        {
            get
            {
                if (m_tunLiangEndTime > ServerTimerTool.ServerUtcNow)
                {
                    int time = (int)((m_tunLiangEndTime - ServerTimerTool.ServerUtcNow) / 1000);
                    return UICommon.DivisionTimeDescFormat(time);
                }

                return string.Empty;
            }
        }


        public void UpdateHuangEn(HuangEnHaoDangInfo info)
        {
            // The configured duration is multiplied by 1000 to match the millisecond end time. For
            // example, end time 1 000 000 with duration 600 gives open time 400 000.
            int totalTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountryTaskKingBuffDurance);
            if (info != null)
            {
                m_huangEnEndTime = info.huangenBuffEndTime;
                m_isOpenHuangEn = info.isOpenHuangEnHaoDang;
                // A null info leaves every field unchanged. When the buff is reported closed, the
                // previous open time is kept, not cleared.
                if (m_isOpenHuangEn)
                {
                    m_HuangEnOpenTime = info.huangenBuffEndTime - totalTime * 1000;
                }
                
            }
        }


        public void UpdateTunLiang(BeiZhanTunLiangInfo info)
        {
            // Same scheme as UpdateHuangEn, using the TunLiang duration config. The open time is
            // recomputed only while the buff is open.
            int totalTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountryTunliangBuffDurance);
            if (info != null)
            {
                m_tunLiangEndTime = info.tunliangBuffEndTime;
                m_isOpenTunLiang = info.isOpenBeiZhanTunLiang;
                if (m_isOpenTunLiang)
                {
                    m_TunLiangOpenTime = info.tunliangBuffEndTime - totalTime * 1000;
                }
            }
        }

    }
}
