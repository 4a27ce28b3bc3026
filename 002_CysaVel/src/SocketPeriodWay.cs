/*
 * Adapts PeriodWay to socket traffic, where a receive arrives as a response opcode. Each receive
 * is mapped back to the request opcode of an open window with a matching configured response
 * opcode, then handled by PeriodWay.
 */
using supersdkUnity;
using CysaVel.PB;

public class SocketPeriodWay : PeriodWay
{
    public SocketPeriodWay(SCGetStatisticsInfo info) : base(info, StatWayEnum.SocketPeriodWay)
    {
        
    }

    public override void RecordReceiveMsg(int scCode)
    {
        // 因为期间只统计某个收到的指令 不存放  所以需要把  csCode 找出来
        if (!EnableWay || m_cycleCurData == null)
        {
            return;
        }
        int csCode = 0;
        if (m_cycleCurData != null)
        {
            // The first matching window in dictionary order wins. If none matches, csCode stays 0
            // and the receive is ignored.
            foreach (int cc in m_cycleCurData.Keys)
            {
                if (m_cycleCurData[cc].scOpcode == scCode)
                {
                    csCode = cc;
                    break;
                }
            }
        }
        if (csCode == 0)
        {
            return;
        }
        base.RecordReceiveMsg(csCode);
    }

}
