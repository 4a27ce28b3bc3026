/*
 * Records socket requests whose response arrives at or after the threshold time. Each send of a
 * configured request opcode is queued as pending under its mapped response opcode. Each receive of
 * that response opcode is paired with the oldest pending request, and only slow pairs move into
 * the inherited save queue. The filter, the opcode map and the threshold are inherited from
 * OutThresholdTimeWay.
 */
using System.Collections.Generic;
using supersdkUnity;
using CysaVel;
using CysaVel.PB;

/// <summary>
///  socket 超时统计
/// </summary>
public class SocketOutThresholdTimeWay : OutThresholdTimeWay
{
    /// <summary>
    /// Holds pending requests per response opcode in FIFO order. Request opcodes that map to the
    /// same response opcode share one queue, so responses pair with requests strictly in send
    /// order.
    /// </summary>
    Dictionary<int, Queue<OutThdModel>> m_CurSocketQueues = new Dictionary<int, Queue<OutThdModel>>();
    public SocketOutThresholdTimeWay(SCGetStatisticsInfo info) : base(info, StatWayEnum.SocketOutThresholdTimeWay)
    {

    }
    public override void ShutDown()
    {
        base.ShutDown();
        // ClearQueue(null) empties the pending requests; the map is then nulled, so later sends
        // are ignored.
        ClearQueue(null);
        m_CurSocketQueues = null;
    }
    public override void ClearQueue(object data)
    {
        base.ClearQueue(data);
        if (m_CurSocketQueues != null)
        {
            m_CurSocketQueues.Clear();
        }
    }
    public override void RecordSendMsg(int csCode)
    {
        if (!IsNeedStat(csCode))
        {
            return;
        }
        base.RecordSendMsg(csCode);
        if (m_CurSocketQueues == null)
        {
            return;
        }
        OutThdModel model = new OutThdModel()
        {
            csOpcode = csCode
        };
        // A request opcode without a mapped response opcode is logged and not tracked.
        if (m_OutOpCodes != null && m_OutOpCodes.ContainsKey(csCode))
        {
            model.scOpcode = m_OutOpCodes[csCode];
        }
        else
        {
            LogFact.Inst().LogError("服务器哥csCode是不是在sc里面" + csCode);
            return;
        }
        model.responseTime = 0;
        model.requestTime = ServerTimerTool.ServerUtcNow;
        if (m_CurSocketQueues.ContainsKey(model.scOpcode))
        {
            m_CurSocketQueues[model.scOpcode].Enqueue(model);
        }
        else
        {
            Queue<OutThdModel> ods = new Queue<OutThdModel>();
            ods.Enqueue(model);
            m_CurSocketQueues.Add(model.scOpcode, ods);
        }
    }
    public override void RecordReceiveMsg(int scCode)
    {
        if (!IsNeedStat(scCode))
        {
            return;
        }
        base.RecordReceiveMsg(scCode);
        if (m_CurSocketQueues.ContainsKey(scCode))
        {
            Queue<OutThdModel> tOt = m_CurSocketQueues[scCode];
            if (tOt.Count > 0)
            {
                // The pending request is consumed whether it is slow or not, and fast pairs are
                // discarded. With a threshold of 500, a request sent at 1000 and answered at 1600
                // takes 600, which is at least 500, so it is saved.
                OutThdModel ot = tOt.Dequeue();
                if (ServerTimerTool.ServerUtcNow - ot.requestTime >= m_thresholdTime)
                {
                    ot.responseTime = ServerTimerTool.ServerUtcNow;
                    ot.scOpcode = scCode;
                    ot.sceneName = GetSceneName;
                    if (IsMaxSaveQuene(m_saveQueues.Count))
                    {
                        m_saveQueues.Dequeue();
                    }
                    m_saveQueues.Enqueue(ot);
                }
            }
            // Queues that become empty are removed, so the map only keeps response opcodes that
            // still have pending requests.
            if (m_CurSocketQueues[scCode].Count <= 0)
            {
                m_CurSocketQueues.Remove(scCode);
            }
        }
    }
}
