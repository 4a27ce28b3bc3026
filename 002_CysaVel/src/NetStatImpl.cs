/*
 * Init must run first. It shuts down any earlier run, builds the HTTP and socket groups and the
 * slow-network and error ways from the server's settings, and starts them. Only after that does it
 * set m_canStat, which every Record, Clear and SendStatResult call checks before touching those
 * objects, so calls before Init or after ShutDown are ignored. NetStatFact keeps one shared
 * instance, made and awakened on first use; its Release shuts that instance down before dropping
 * it.
 */
using System.Collections.Generic;
using CysaVel.PB;
using LitJson;
using UnityEngine;

/// <summary>
/// The network statistics: off until Init brings the server's settings; then the HTTP and socket
/// traffic each feed a group of ways (timeouts over the threshold, cycle figures), and slow network
/// and error replies feed a way each. SendStatResult hands what was kept to StatHttpManager.
/// </summary>
public class NetStatImpl : NetStatInterface
{
    public enum GrpType
    {
        HTTP,
        SOCKET,
    }

    Dictionary<GrpType, StatGrp> m_grps = new Dictionary<GrpType, StatGrp>();
    SlowNetWorkWay m_slowWay;
    ErrorWay m_errorWay;
    bool m_canStat;

    /// <summary>
    /// Local area network gives "WIFI" and carrier data gives "MOBILE"; any other reachability,
    /// such as none, gives "NONE".
    /// </summary>
    public static string IsWifi()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                return "WIFI";
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                return "MOBILE";
        }
        return "NONE";
    }

    public void Awake()
    {
    }

    public void Init(SCGetStatisticsInfo info)
    {
        // Shutting down first lets Init run again with new settings without leaving the old groups
        // running. A null info leaves statistics off.
        ShutDown();
        if (info == null)
        {
            return;
        }
        m_grps[GrpType.HTTP] = new StatGrp(new int[] { (int)StatWayEnum.HttpOutThresholdTimeWay, (int)StatWayEnum.HttpPeriodWay }, info);
        m_grps[GrpType.SOCKET] = new StatGrp(new int[] { (int)StatWayEnum.SocketOutThresholdTimeWay, (int)StatWayEnum.SocketPeriodWay }, info);
        m_slowWay = new SlowNetWorkWay(info);
        m_errorWay = new ErrorWay(info);
        foreach (StatGrp grp in m_grps.Values)
        {
            grp.Start();
        }
        m_slowWay.Start();
        m_errorWay.Start();
        m_canStat = true;
    }

    /// <summary>
    /// StatGrp switches each whole group on or off. Any other value goes to every group's
    /// SetEnableWay and also to the matching single way. Before Init the dictionary is empty and
    /// the single ways are null, so nothing changes.
    /// </summary>
    public void SetEnableWay(StatWayEnum way, bool isOpen)
    {
        foreach (StatGrp grp in m_grps.Values)
        {
            if (way == StatWayEnum.StatGrp)
                grp.EnableWay = isOpen;
            else
                grp.SetEnableWay(way, isOpen);
        }
        if (way == StatWayEnum.SlowNetWorkWay && m_slowWay != null)
            m_slowWay.EnableWay = isOpen;
        if (way == StatWayEnum.ErrorWay && m_errorWay != null)
            m_errorWay.EnableWay = isOpen;
    }

    public void RecordHttpSendMsg(int cscode)
    {
        // The m_canStat check also guards the dictionary lookup, which would throw
        // KeyNotFoundException once ShutDown has cleared the groups.
        if (m_canStat) m_grps[GrpType.HTTP].RecordSendMsg(cscode);
    }

    public void RecordHttpReceiveMsg(int sccodde)
    {
        if (m_canStat) m_grps[GrpType.HTTP].RecordReceiveMsg(sccodde);
    }

    public void RecordSocketSendMsg(int cscode)
    {
        if (m_canStat) m_grps[GrpType.SOCKET].RecordSendMsg(cscode);
    }

    public void RecordSocketReceiveMsg(int sccode)
    {
        if (m_canStat) m_grps[GrpType.SOCKET].RecordReceiveMsg(sccode);
    }

    public void RecordErrorMsg(int errorCode)
    {
        if (m_canStat) m_errorWay.RecordError(errorCode);
    }

    public void SlowNetWorkMsg(int opcode, long sendTime = 0L, SlowNetWorkWay.NETWORKTYPE t = SlowNetWorkWay.NETWORKTYPE.COUNT)
    {
        if (m_canStat) m_slowWay.RecordSlowNetWork(opcode, sendTime, t);
    }

    /// <summary>
    /// s goes with the report as its "info"; nothing is sent when no way kept anything.
    /// </summary>
    public void SendStatResult(string s)
    {
        if (!m_canStat)
        {
            return;
        }
        // reportList is typed as an array up front, so its Count below works even when no group or
        // way adds an entry through GetStatisticsResult.
        JsonData data = new JsonData();
        data["info"] = s;
        data["reportList"] = new JsonData();
        data["reportList"].SetJsonType(JsonType.Array);
        foreach (StatGrp grp in m_grps.Values)
        {
            grp.GetStatisticsResult(data);
        }
        m_slowWay.GetStatisticsResult(data);
        m_errorWay.GetStatisticsResult(data);
        // An empty reportList means nothing was kept, so no submission is queued with
        // StatHttpManager.
        if (data["reportList"].Count > 0)
        {
            StatHttpManager.Instance.AddSubmitData(data);
        }
    }

    public void ShutDown()
    {
        // m_canStat goes false first so record calls stop before the groups are cleared. An empty
        // dictionary and null ways are handled, so Init can call this on a fresh instance.
        m_canStat = false;
        foreach (StatGrp grp in m_grps.Values)
        {
            grp.ShutDown();
        }
        m_grps.Clear();
        if (m_slowWay != null) m_slowWay.ShutDown();
        if (m_errorWay != null) m_errorWay.ShutDown();
        m_slowWay = null;
        m_errorWay = null;
    }

    public void Clear(GrpType t, object data)
    {
        // data is passed on to the chosen group's ClearQueue; the call is ignored while statistics
        // are off.
        if (m_canStat) m_grps[t].ClearQueue(data);
    }

    public bool IsCanStat()
    {
        return m_canStat;
    }
}

public class NetStatFact
{
    static NetStatInterface inst;

    /// <summary>
    /// Callers get the NetStatInterface; Awake runs once, when the instance is first created.
    /// </summary>
    public static NetStatInterface Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new NetStatImpl();
                inst.Awake();
            }
            return inst;
        }
    }

    public static void Release()
    {
        if (inst != null)
        {
            inst.ShutDown();
        }
        inst = null;
    }
}
