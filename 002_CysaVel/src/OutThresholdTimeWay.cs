using System.Collections.Generic;
using CysaVel.PB;

/// <summary>
/// One request that waits for its reply: its request and reply opcodes and times (server ms).
/// </summary>
public class OutThdModel : StatWayModel
{
    public int csOpcode;
    public int scOpcode;
    public long requestTime;
    public long responseTime;
}

/// <summary>
/// Base of the ways that keep the requests whose reply took at least the threshold. The server's
/// single-request info carries no fields, so the opcode pairs are those of the cycle info and the
/// threshold is the loading threshold (650 ms when the server gives none), as SlowNetWorkWay takes it.
/// </summary>
public class OutThresholdTimeWay : StatWayBase
{
    protected Dictionary<int, int> m_OutOpCodes;
    protected long m_thresholdTime = 650;

    public OutThresholdTimeWay(SCGetStatisticsInfo info, StatWayEnum type) : base(type, info)
    {
        if (info != null)
        {
            if (info.cycleInfo != null)
            {
                m_OutOpCodes = StatWayFact.CreatNewCodes(info.cycleInfo.statisticsOpCodeList);
            }
            if (info.loadingTime > 0)
            {
                m_thresholdTime = info.loadingTime;
            }
        }
    }

    public override void ShutDown()
    {
        base.ShutDown();
        m_OutOpCodes = null;
    }

    /// <summary>
    /// True for an opcode of a configured pair, request or reply, while the way is on.
    /// </summary>
    protected bool IsNeedStat(int opcode)
    {
        return EnableWay && m_OutOpCodes != null && (m_OutOpCodes.ContainsKey(opcode) || m_OutOpCodes.ContainsValue(opcode));
    }

    protected override void CreatNewSlowNetWorkJson(StatWayModel model, LitJson.JsonData json)
    {
        base.CreatNewSlowNetWorkJson(model, json);
        OutThdModel m = model as OutThdModel;
        json["type"] = "outThreshold";
        json["opCode"] = m.csOpcode;
        json["requestTime"] = m.requestTime;
        json["responseTime"] = m.responseTime;
        json["scene"] = m.sceneName;
    }
}

/// <summary>
/// HTTP replies come back under the request's opcode, so sends and replies pair by that opcode,
/// oldest send first. Built without server info it times every opcode and only measures (the
/// single timer of a PeriodWay cycle): CSOutAndPeriodStat marks a send, SCPeriodStat gives the time
/// since the oldest unanswered one.
/// </summary>
public class HttpOutThresholdTimeWay : OutThresholdTimeWay
{
    Dictionary<int, Queue<long>> m_sendTimes = new Dictionary<int, Queue<long>>();

    public HttpOutThresholdTimeWay(SCGetStatisticsInfo info) : base(info, StatWayEnum.HttpOutThresholdTimeWay)
    {
    }

    public override void ShutDown()
    {
        base.ShutDown();
        m_sendTimes.Clear();
    }

    public void CSOutAndPeriodStat(int csCode)
    {
        Queue<long> q;
        if (!m_sendTimes.TryGetValue(csCode, out q))
        {
            q = new Queue<long>();
            m_sendTimes.Add(csCode, q);
        }
        q.Enqueue(ServerTimerTool.ServerUtcNow);
    }

    /// <summary>
    /// -1 when no send of this opcode waits.
    /// </summary>
    public long SCPeriodStat(int csCode)
    {
        Queue<long> q;
        if (!m_sendTimes.TryGetValue(csCode, out q) || q.Count == 0)
        {
            return -1;
        }
        long t = ServerTimerTool.ServerUtcNow - q.Dequeue();
        if (q.Count == 0)
        {
            m_sendTimes.Remove(csCode);
        }
        return t;
    }

    public override void RecordSendMsg(int csCode)
    {
        if (!IsNeedStat(csCode))
        {
            return;
        }
        base.RecordSendMsg(csCode);
        CSOutAndPeriodStat(csCode);
    }

    public override void RecordReceiveMsg(int csCode)
    {
        if (!IsNeedStat(csCode))
        {
            return;
        }
        base.RecordReceiveMsg(csCode);
        long t = SCPeriodStat(csCode);
        if (t < m_thresholdTime || m_saveQueues == null)
        {
            return;
        }
        if (IsMaxSaveQuene(m_saveQueues.Count))
        {
            m_saveQueues.Dequeue();
        }
        long now = ServerTimerTool.ServerUtcNow;
        m_saveQueues.Enqueue(new OutThdModel()
        {
            csOpcode = csCode,
            scOpcode = csCode,
            requestTime = now - t,
            responseTime = now,
            sceneName = GetSceneName
        });
    }

    /// <summary>
    /// data is the opcode whose request timed out (null: all); its waiting sends are dropped.
    /// </summary>
    public override void ClearQueue(object data)
    {
        base.ClearQueue(data);
        int csCode;
        if (data == null)
        {
            m_sendTimes.Clear();
        }
        else if (int.TryParse(data.ToString(), out csCode))
        {
            m_sendTimes.Remove(csCode);
        }
    }
}
