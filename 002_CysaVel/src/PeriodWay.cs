/*
 * Tracks request opcodes in fixed time windows. Sending a configured request opcode either opens a
 * window or feeds the one already open, and later receives add response times to it. Open windows
 * live in m_cycleCurData, keyed by request opcode. A window is closed once it is older than
 * periodTime; closed windows go through SaveCycleData into the inherited m_saveQueues, and
 * GetStatisticsResult writes them out as JSON reports. Opcodes with a positive configured response
 * code are timed through a per-window HttpOutThresholdTimeWay, while the rest only count sends.
 * Expiry is checked lazily on sends, receives and result requests, not by a timer.
 */
using System;
using System.Collections.Generic;
using supersdkUnity;
using LitJson;
using UnityEngine;
using CysaVel;
using CysaVel.PB;
/// <summary>
///  周期统计
/// </summary>
public class PeriodWay : StatWayBase
{
    /// <summary>
    /// Maps each request opcode to its configured response opcode; a value of 0 marks an opcode
    /// whose sends are only counted.
    /// </summary>
    protected Dictionary<int, int> m_cycleOpCodes;              // 需要统计的指令集
    /// <summary>
    /// Window length: the configured cycle multiplied by 60000, so a cycle of 5 gives 300000,
    /// compared against differences of ServerTimerTool.ServerUtcNow.
    /// </summary>
    private long periodTime;
    /// <summary>
    /// Holds at most one open window per request opcode, because the dictionary key is the request
    /// opcode.
    /// </summary>
    protected Dictionary<int, CycleModel> m_cycleCurData = new Dictionary<int, CycleModel>();    // 当前统计中的周期映射

    public PeriodWay(SCGetStatisticsInfo info, StatWayEnum type) : base(type, info)
    {
        m_cycleOpCodes = StatWayFact.CreatNewCodes(info.cycleInfo.statisticsOpCodeList);
        periodTime = info.cycleInfo.cycle * 60 * 1000;
    }

    public override void ShutDown()
    {
        base.ShutDown();
        // Both maps are cleared and nulled, so IsStat returns false for every opcode from here on.
        if (m_cycleCurData != null)
        {
            m_cycleCurData.Clear();
            m_cycleCurData = null;
        }
        if (m_cycleOpCodes != null)
        {
            m_cycleOpCodes.Clear();
            m_cycleOpCodes = null;
        }
    }
    public override void RecordSendMsg(int csCode)
    {
        base.RecordSendMsg(csCode);
        if (IsStat(csCode))
        {
            // A positive mapped response code selects a timed window; 0, including an sc string
            // that failed to parse in StatWayFact.CreatNewCodes, selects a count-only window.
            if (m_cycleOpCodes[csCode] > 0)          // 接受某指令值
            {
                DoStatPeriod(csCode);
            }
            else                                    // 只发某指令值
            {
                DoStatCount(csCode);
            }
        }
    }
    public override void RecordReceiveMsg(int csCode)
    {
        base.RecordReceiveMsg(csCode);
        long time = ServerTimerTool.ServerUtcNow;
        // Receives are matched by request opcode; SocketPeriodWay translates a response opcode
        // into its request opcode before calling here.
        if (csCode != 0 && m_cycleCurData.ContainsKey(csCode))
        {
            // An expired window is saved and dropped here without a replacement; the next send of
            // that opcode opens a new one.
            if (time - m_cycleCurData[csCode].startTime > periodTime)
            {
                SaveCycleData(m_cycleCurData[csCode]);
                m_cycleCurData.Remove(csCode);
            }
            else
            {
                // Count-only windows have no per-window stat, so a receive never changes their
                // totals.
                if (m_cycleCurData[csCode].signle != null)
                {
                    // The returned value is treated as the elapsed time for this response; only
                    // non-negative values add to totleTime and opcodeCount, so in timed windows
                    // opcodeCount counts timed responses.
                    long tDis = m_cycleCurData[csCode].signle.SCPeriodStat(csCode);
                    if (tDis >= 0)
                    {
                        m_cycleCurData[csCode].totleTime += tDis;
                        m_cycleCurData[csCode].opcodeCount++;
                    }
                    else
                    {
                        LogFact.Inst().LogError("PeriodWay  void RecordReceiveMsg t<0???? :" + csCode);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 统计周期法统计
    /// </summary>
    private void DoStatPeriod(int ogcode)
    {
        long nowArriveTimer = ServerTimerTool.ServerUtcNow;
        // If the open window has not expired, the send is forwarded to its stat and nothing else
        // happens; if it has expired, it is saved and control falls through to open a fresh window
        // starting now.
        if (m_cycleCurData.ContainsKey(ogcode))            // （接受某指令值）
        {
            if (nowArriveTimer - m_cycleCurData[ogcode].startTime > periodTime)
            {
                SaveCycleData(m_cycleCurData[ogcode]);
                m_cycleCurData.Remove(ogcode);
            }
            else
            {
                m_cycleCurData[ogcode].signle.CSOutAndPeriodStat(ogcode);
                return;
            }
        }
        CycleModel model = new CycleModel()
        {
            csOpcode = ogcode
        };
        if (m_cycleOpCodes != null && m_cycleOpCodes.ContainsKey(ogcode))
        {
            model.scOpcode = m_cycleOpCodes[ogcode];
        }
        model.startTime = nowArriveTimer;
        model.totleTime = 0;
        model.opcodeCount = 0;
        // Each timed window gets its own HttpOutThresholdTimeWay, built without config; the first
        // send is recorded before the window is stored.
        model.signle = new HttpOutThresholdTimeWay(null);
        model.signle.CSOutAndPeriodStat(ogcode);
        m_cycleCurData.Add(ogcode, model);
    }
    private void DoStatCount(int csCode)
    {
        long nowTimer = ServerTimerTool.ServerUtcNow;
        if (m_cycleCurData.ContainsKey(csCode))
        {
            if (nowTimer - m_cycleCurData[csCode].startTime > periodTime)
            {
                SaveCycleData(m_cycleCurData[csCode]);
                m_cycleCurData.Remove(csCode);
            }
            else
            {
                // In count-only windows opcodeCount counts sends and starts at 1, so three sends
                // inside one window give 3.
                m_cycleCurData[csCode].opcodeCount++;
                return;
            }
        }
        CycleModel model = new CycleModel()
        {
            csOpcode = csCode
        };
        model.scOpcode = 0;
        model.startTime = nowTimer;
        model.opcodeCount = 1;   // 第一次
        model.totleTime = 0;
        m_cycleCurData.Add(csCode, model);
    }
    private void SaveCycleData(CycleModel c)
    {
        // The per-window stat is shut down before the model is queued, so queued models keep no
        // live stat.
        if (c.signle != null)
        {
            c.signle.ShutDown();
            c.signle = null;
        }
        // Windows with a zero count are dropped. If the queue is full, its oldest entry is removed
        // first, so the queue never grows past the limit.
        if (c != null && c.opcodeCount != 0)
        {
            if (IsMaxSaveQuene(m_saveQueues.Count))
            {
                m_saveQueues.Dequeue();
            }
            m_saveQueues.Enqueue(c);
        }
    }
    protected bool IsStat(int csCode)
    {
        if (m_cycleOpCodes != null)
        {
            return m_cycleOpCodes.ContainsKey(csCode);
        }
        else
        {
            Debug.LogError("m_cycleOpCodes  is null");
            return false;
        }
    }
    public override void GetStatisticsResult(JsonData data)
    {
        List<int> tDelCycl = new List<int>();
        // Keys are collected first because removing entries while enumerating Keys would throw.
        // This check uses >=, whereas the checks on send and receive use >, so a window exactly
        // periodTime old is flushed only here.
        foreach (int ogCode in m_cycleCurData.Keys)
        {
            if ((ServerTimerTool.ServerUtcNow - m_cycleCurData[ogCode].startTime) >= periodTime)
            {
                tDelCycl.Add(ogCode);
            }
        }
        foreach (int ogCode in tDelCycl)
        {
            CycleModel tCyModel = m_cycleCurData[ogCode];
            SaveCycleData(tCyModel);
            m_cycleCurData.Remove(ogCode);
        }
        base.GetStatisticsResult(data);

    }
    protected override void CreatNewSlowNetWorkJson(StatWayModel model, JsonData json)
    {
        base.CreatNewSlowNetWorkJson(model, json);
        CycleModel m = model as CycleModel;
        json["type"] = "cycleAgree";
        json["opCode"] = m.csOpcode;
        // costAvg is an integer average: a totleTime of 900 over 3 responses gives 300. Count-only
        // windows have a totleTime of 0 and report 0.
        json["costAvg"] = m.totleTime != 0 ? m.totleTime / m.opcodeCount : 0;
        json["opTimes"] = m.opcodeCount;
    }
    public override void ClearQueue(object data)
    {
        base.ClearQueue(data);
        int tCsCode = 0;
        if (data != null)
        {
            // data is read as a request opcode, and a failed parse leaves 0. Only that window's
            // per-window stat queue is cleared; the window itself stays open.
            int.TryParse(data.ToString(), out tCsCode);
            if (m_cycleCurData.ContainsKey(tCsCode) && m_cycleCurData[tCsCode].signle != null)
            {
                m_cycleCurData[tCsCode].signle.ClearQueue(null);
            }
        }
    }

    /// <summary>
    /// The state of one window: the opcode pair, the start time, the count, the summed response
    /// time and, for timed windows, the stat that pairs sends with responses.
    /// </summary>
    public class CycleModel : StatWayModel
    {
        public int csOpcode;
        public int scOpcode;
        public long opcodeCount;    // 收到SC的次数
        public long totleTime;      // 某次应答的总时间
        public long startTime;      // 开始时间
        public HttpOutThresholdTimeWay signle;     // 单次统计器
    }
}
