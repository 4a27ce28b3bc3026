/*
 * Records slow-network events as SlowNetWorkModel entries in the inherited save queue; these are
 * later written as "netWork" reports. An event is an HTTP timeout, a socket timeout, or a load
 * whose duration reaches a threshold. The loading threshold comes from the server config and is
 * static, so every instance shares it and the most recent constructor sets it.
 */
using CysaVel;
using CysaVel.PB;
using supersdkUnity;
using LitJson;
using UnityEngine;
public class SlowNetWorkWay : StatWayBase
{
    public class SlowNetWorkModel : StatWayModel
    {
        public int opCode;
        public long requestTime;
        public long sendTime;
        public NETWORKTYPE networkType;
    }

    public enum NETWORKTYPE
    {
        NONE,
        httpOutTime,        // http 请求超时
        socketOutTime,        // socket请求超时
        loading,              //加载时间长
        COUNT
    }
    /// <summary>
    /// A value of 0 turns off loading events, as IsNeedStatSlowNetWord checks; ShutDown sets it
    /// back to 0.
    /// </summary>
    static long loadingThresholdTime;
    public SlowNetWorkWay(SCGetStatisticsInfo info) : base(StatWayEnum.SlowNetWorkWay, info)
    {
        if (info.loadingTime == 0)
        {
            // A server value of 0 falls back to 650.
            loadingThresholdTime = 650;
            LogFact.Inst().LogWarning("CysaVel.PB.SCGetStatisticsInfo loadingTime这个值 服务器没给 :" + info.loadingTime);
        }
        else
        {
            loadingThresholdTime = info.loadingTime;
        }
    }
    public override void Start()
    {
        base.Start();
    }

    public override void ShutDown()
    {
        base.ShutDown();
        loadingThresholdTime = 0;
    }
    public override void RecordSlowNetWork(int opcode, long sendTime = 0, NETWORKTYPE t = NETWORKTYPE.COUNT)
    {
        base.RecordSlowNetWork(opcode, sendTime, t);
        // An event that fails the filter, or any event after ShutDown has nulled the queue, is
        // ignored.
        if (m_saveQueues == null || !IsNeedStatSlowNetWord(sendTime, ServerTimerTool.ServerUtcNow, t))
        {
            return;
        }
        // A full queue loses its oldest entry before the new one is added, so its size stays at
        // the limit.
        if (m_saveQueues != null && IsMaxSaveQuene(m_saveQueues.Count) && m_saveQueues.Count > 0)
        {
            m_saveQueues.Dequeue();
        }
        SlowNetWorkModel m = new SlowNetWorkModel()
        {
            opCode = opcode,
            sendTime = sendTime,
            requestTime = ServerTimerTool.ServerUtcNow,
            networkType = t,
            sceneName = GetSceneName
        };
        m_saveQueues.Enqueue(m);
    }
    private bool IsNeedStatSlowNetWord(long sendTime, long receiveTime, NETWORKTYPE t)
    {
        long co;
        // Both timeout types always pass, while NONE and the default COUNT never do, so a call
        // without a type records nothing. For loading with sendTime 1000, now 1700 and threshold
        // 650, the duration is 700, which is recorded.
        switch (t)
        {
            case NETWORKTYPE.httpOutTime:
                return true;
            case NETWORKTYPE.socketOutTime:
                return true;
            case NETWORKTYPE.loading:
                co = receiveTime - sendTime;
                if (loadingThresholdTime != 0 && co >= loadingThresholdTime)
                {
                    return true;
                }
                break;
        }
        return false;
    }
    protected override void CreatNewSlowNetWorkJson(StatWayModel model, JsonData json)
    {
        base.CreatNewSlowNetWorkJson(model, json);
        SlowNetWorkModel m = model as SlowNetWorkModel;
        json["type"] = "netWork";
        json["opCode"] = m.opCode;
        json["requestTime"] = m.requestTime;
        json["sendTime"] = m.sendTime;
        json["netWorkType"] = m.networkType.ToString();
        json["scene"] = m.sceneName;
    }
}
