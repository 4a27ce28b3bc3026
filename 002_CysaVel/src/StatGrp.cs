/*
 * Groups several statistic ways behind the StatWayBase interface. The constructor builds one child
 * for each requested way id through StatWayFact. Each lifecycle, recording, result and clear call
 * first runs the group's own base call, then goes to each enabled child. Children are keyed by
 * StatWayEnum, so the group holds at most one way of each type. When results are collected, every
 * child writes into the same JSON object.
 */
using System.Collections.Generic;
using supersdkUnity;
using LitJson;
using CysaVel.PB;
/// <summary>
/// 统计集
/// </summary>
public class StatGrp : StatWayBase
{
    Dictionary<StatWayEnum, StatWayBase> m_childWays;

    public StatGrp(int[] ways, SCGetStatisticsInfo info) : base(StatWayEnum.StatGrp, info)
    {
        m_childWays = new Dictionary<StatWayEnum, StatWayBase>();
        foreach (int i in ways)
        {
            // The factory returns null for ids it does not handle or when the needed config part
            // is missing, and those ids are skipped. A repeated id makes Dictionary.Add throw
            // ArgumentException.
            StatWayBase wayBase = StatWayFact.CreatStatWay((StatWayEnum)i, info);
            if (wayBase != null)
            {
                m_childWays.Add((StatWayEnum)i, wayBase);
            }
        }
    }
    public void Add(StatWayBase way)
    {
        // Add and Remove are ignored while the group is disabled. Adding a type that is already
        // present keeps the existing child.
        if (!EnableWay)
        {
            return;
        }
        if (m_childWays != null && !m_childWays.ContainsKey(way.m_type))
        {
            m_childWays.Add(way.m_type, way);
        }
    }
    public void Remove(StatWayBase way)
    {
        if (!EnableWay)
        {
            return;
        }
        if (m_childWays != null && m_childWays.ContainsKey(way.m_type))
        {
            m_childWays.Remove(way.m_type);
        }
    }
    public void SetEnableWay(StatWayEnum way, bool isOpen)
    {
        // This works even while the group is disabled; an unknown type is ignored.
        if (m_childWays != null && m_childWays.ContainsKey(way))
        {
            m_childWays[way].EnableWay = isOpen;
        }
    }
    public override void Start()
    {
        base.Start();
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                // Disabled children are not started. At ShutDown they are not shut down either;
                // they are simply dropped when the map is cleared.
                if (way.EnableWay)
                {
                    way.Start();
                }
            }
        }
    }
    public override void ShutDown()
    {
        base.ShutDown();
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    way.ShutDown();
                }
            }
            m_childWays.Clear();
            // After ShutDown the map is null, so all later forwarding does nothing.
            m_childWays = null;
        }
    }

    public override void RecordSendMsg(int csCode)
    {
        // A disabled group stops forwarding to every child, whatever each child's own flag says.
        if (!EnableWay)
        {
            return;
        }
        base.RecordSendMsg(csCode);
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    way.RecordSendMsg(csCode);
                }
            }
        }
    }
    public override void RecordReceiveMsg(int scCode)
    {
        if (!EnableWay)
        {
            return;
        }
        base.RecordReceiveMsg(scCode);
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    way.RecordReceiveMsg(scCode);
                }
            }

        }
    }
    public override void RecordSlowNetWork(int scCode, long sendTime = 0, SlowNetWorkWay.NETWORKTYPE t = SlowNetWorkWay.NETWORKTYPE.COUNT)
    {
        if (!EnableWay)
        {
            return;
        }
        base.RecordSlowNetWork(scCode, sendTime, t);
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    way.RecordSlowNetWork(scCode, sendTime, t);
                }
            }
        }
    }
    public override void GetStatisticsResult(JsonData json)
    {
        if (!EnableWay)
        {
            return;
        }
        base.GetStatisticsResult(json);
        if (m_childWays != null)
        {
            // Each child appends its own reports to the json reportList, so the output order
            // follows the dictionary order.
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    way.GetStatisticsResult(json);
                }
            }
        }
    }

    public override void ClearQueue(object data)
    {
        if (!EnableWay)
        {
            return;
        }
        base.ClearQueue(data);
        if (m_childWays != null)
        {
            foreach (StatWayBase way in m_childWays.Values)
            {
                if (way.EnableWay)
                {
                    // The same data goes to every child; PeriodWay reads it as a request opcode.
                    way.ClearQueue(data);
                }
            }
        }
    }



}
