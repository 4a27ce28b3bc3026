/*
 * Builds statistic ways and opcode maps from the server's statistics config. CreatStatWay picks
 * the concrete way for an enum value. CreatNewCodes turns the configured string opcode pairs into
 * the request-to-response map used by the threshold and period ways.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
/// <summary>
/// 统计 工厂
/// </summary>
public class StatWayFact
{
    public static StatWayBase CreatStatWay(StatWayEnum w, SCGetStatisticsInfo info)
    {
        StatWayBase b = null;
        switch (w)
        {
            case StatWayEnum.HttpOutThresholdTimeWay:
                // The single-request ways need singleInfo and the period ways need cycleInfo;
                // without them null is returned, which StatGrp skips. Unlisted enum values also
                // give null, and info is dereferenced, so it must not be null for these cases.
                if (info.singleInfo != null)
                {
                    b = new HttpOutThresholdTimeWay(info);
                }
                break;
            case StatWayEnum.SocketOutThresholdTimeWay:
                 if (info.singleInfo != null)
                {
                    b = new SocketOutThresholdTimeWay(info);
                }
                break;
            case StatWayEnum.HttpPeriodWay:
                if (info.cycleInfo != null)
                {
                    b = new HttpPeriodWay(info);
                }
                break;
            case StatWayEnum.SocketPeriodWay:
                if (info.cycleInfo != null)
                {
                    b = new SocketPeriodWay(info);
                }
                break;
            case StatWayEnum.SlowNetWorkWay:
                b = new SlowNetWorkWay(info);
                break;
            case StatWayEnum.ErrorWay:
                b = new ErrorWay(info);
                break;
        }
        return b;
    }
    public static Dictionary<int, int> CreatNewCodes(List<StatisticsOpCode> codes)
    {
        Dictionary<int, int> c = new Dictionary<int, int>();
        if (codes != null)
        {
            foreach (StatisticsOpCode item in codes)
            {
                int cs = 0;
                int sc = 0;
                // A failed parse gives 0. A cs of 0 is logged and its pair is skipped, while an sc
                // of 0 is kept, which PeriodWay treats as count-only.
                int.TryParse(item.cs, out cs);
                int.TryParse(item.sc, out sc);
                if (cs != 0)
                {
                    // For a duplicate cs the first pair is kept and later ones are logged; a null
                    // list gives an empty map.
                    if (!c.ContainsKey(cs))
                    {
                        c.Add(cs, sc);
                    }
                    else
                    {
                        LogFact.Inst().LogError("服务器传过来的 cs 有重复的  statisticsOpCodeList  cscode：" + cs);
                    }
                }
                else
                {
                    LogFact.Inst().LogError("服务器传过来的 cs sc 不能转成int  statisticsOpCodeList  ");
                }
            }
        }
        return c;
    }
}
