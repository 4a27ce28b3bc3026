using CysaVel.PB;

/// <summary>
/// Cycle statistics of HTTP requests; their replies come back under the request's opcode, so the
/// cycle's own pairing applies as it is.
/// </summary>
public class HttpPeriodWay : PeriodWay
{
    public HttpPeriodWay(SCGetStatisticsInfo info) : base(info, StatWayEnum.HttpPeriodWay)
    {
    }
}
