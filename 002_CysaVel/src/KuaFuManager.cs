/*
 * Singleton access point for cross-server play. It owns a ladder object created at Init and a team
 * object supplied through UpdateTeamInfo, releases both on Release, and keeps the region and
 * global time windows used by the in-week checks. Each request follows one pattern: a public Get
 * method wraps the callback and data in a NetCustom. A private Send method passes it with an HTTP
 * request or parks it in SocketNetCustomDic under an opcode before a socket send. The matching
 * Recv method takes it back and invokes the callback with code 0 and the result.
 */
using UnityEngine;

using CysaVel.PB;
using CysaVel.UI;

public class KuaFuManager
{
    /// <summary>
    /// Created with its ladder object on first Instance access; after Release the next access
    /// starts with no team and zero time windows.
    /// </summary>
    private static KuaFuManager m_instance;
    private CysaVel.KuafuTianTi m_TiantiManager;   //跨服天梯
    /// <summary>
    /// Null until UpdateTeamInfo supplies one; Destory releases whatever is stored here at that
    /// time.
    /// </summary>
    private CysaVel.KuafuTeamInfo m_kuafuTeam;
    /// <summary>
    /// The four window bounds stay 0 until the activity-time reply fills them; the in-week checks
    /// compare them with ServerTimerTool.ServerUtcNow.
    /// </summary>
    private long m_regionStartTime;

    private long m_regionEndTime;

    private long m_globalStartTime;

    private long m_globalEndTime;

    /// <summary>
    /// KuaFu管理器实例
    /// </summary>
    public static KuaFuManager Instance
    {
        get {
            if (m_instance == null) {
                m_instance = new KuaFuManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 释放单例
    /// </summary>
    public static void Release()
    {
        if (m_instance != null) {
            m_instance.Destory();
        }
        m_instance = null;
    }

    // 初始化
    private void Init()
    {
        m_TiantiManager = new CysaVel.KuafuTianTi();
    }

    void Destory()
    {
        // Each owned object is released and its field cleared; a null field is skipped.
        if (m_TiantiManager != null) {
            m_TiantiManager.Release();
            m_TiantiManager = null;
        }
        if (m_kuafuTeam != null)
        {
            m_kuafuTeam.Release();
            m_kuafuTeam = null;
        }
        
    }

    public CysaVel.KuafuTianTi TiantiManager 
    { get { return m_TiantiManager; } }

    public CysaVel.KuafuTeamInfo KuafuTeam
    {
        get { return m_kuafuTeam; }
    }

    /// <summary>
    /// 跨服规则及奖励
    /// </summary>
    public void GetRulesRewardsInfo(CysaVel.PB.Kuafutype t,CysaVel.LogicDelegate callBack, object customData = null)
    {
        // customData defaults to null and comes back unchanged as the callback's third argument.
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendCSRulesReward(t, netCustom);
    }

    public void UpdateTeamInfo(CysaVel.KuafuTeamInfo t)
    {
        m_kuafuTeam = t;
    }

    /// <summary>
    /// //数字转化成汉字（阿拉伯数字 转成中文样式的数字，用于玩法的类型标识）
    /// </summary>
    /// <param name="n"></param>
    /// <returns></returns>
    public string GetNumberTextInChinese(int n)
    {
        return GetTest(n);
    }

    /// <summary>
    /// 玩法类型对应的文字标识
    /// </summary>
    /// <param name="textType"></param>
    /// <returns></returns>
    public string GetBattleTextInChinese(EKuafuTextOther textType)
    {
        // Each battle text type maps to one marker character; any other value yields an empty
        // string.
        switch (textType)
        {
            case EKuafuTextOther.Fu:
                return "#";
            case EKuafuTextOther.Qiang:
                return "%";
            case EKuafuTextOther.SaiQu:
                return "&";
            case EKuafuTextOther.JueSai:
                return "$";
        }
        return string.Empty;
    }

    private string GetTest(int num)
    {
        // Splits the number into tens and ones. 25 gives shi 2 and ge 5, producing 二十五. 14 gives
        // shi 1, producing 十四 with no leading 一. 20 gives 二十, because GetNumText returns empty for
        // 0.
        int shi = (int)(num * 0.1);
        int ge = num - shi * 10;
        string result = string.Empty;

        if (shi == 1)
        {
            result += "十";
            result += GetNumText(ge);
        }
        else if(shi < 1)
        {
            // Single digits map straight through; 0 yields an empty string.
            result = GetNumText(ge);
        }
        else
        {
            // Tens above 1 need their digit before 十. GetNumText covers only 1 to 9, so output
            // follows this pattern for numbers 1 to 99.
            result += GetNumText(shi);
            result += "十";
            result += GetNumText(ge);
        }

        return result;
    }
    private string GetNumText(int n)
    {
        // Covers digits 1 to 9 only; 0 and any other value return an empty string, which drops the
        // trailing zero in 十 and 二十.
        switch (n)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return "七";
            case 8:
                return "八";
            case 9:
                return "九";
        }

        return string.Empty;
    }

    /// <summary>
    /// 发送请求跨服规则及奖励
    /// </summary>
    /// <param name="t"></param>
    /// <param name="netCustom"></param>
    private void SendCSRulesReward(CysaVel.PB.Kuafutype t, CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSRulesReward();
        msg.type = t;
        // Stored under the reply opcode SCRulesReward, the key OnSendSCRulesReward reads back. The
        // other socket requests here key by their request opcode instead, and each Send and Recv
        // pair must use the same key.
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.SCRulesReward, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSRulesReward, msg,
            CysaVel.PB.OpDefine.SCRulesReward, OnSendSCRulesReward, true);
    }

    /// <summary>
    /// 跨服规则请求 收到服务端回应
    /// </summary>
    /// <param name="ipacket"></param>
    /// <param name="bSuccess"></param>
    /// <returns></returns>
    private uint OnSendSCRulesReward(object ipacket, bool bSuccess)
    {
        // Fetched before the success check, so it is read on both outcomes; the callback runs only
        // on success.
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.SCRulesReward);
        if (bSuccess)
        {
            CysaVel.PB.SCRulesReward msg = (CysaVel.PB.SCRulesReward)ipacket;
            RulesRewardData data = new RulesRewardData();
            // The raw reply is turned into RulesRewardData, and that object is what the callback
            // receives.
            data.Init(msg);
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, data, netCustom.customObj);
            }

        }
        // Returns the success code whatever the outcome.
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }

    public long RegionStartTime
    {
        get { return m_regionStartTime; }
    }

    public long RegionEndTime
    {
        get { return m_regionEndTime; }
    }

    public long GlobalStartTime
    {
        get { return m_globalStartTime; }
    }

    public long GlobalEndTime
    {
        get { return m_globalEndTime; }
    }

    /// <summary>
    /// 是否是在区域战周内
    /// </summary>
    /// <returns></returns>
    public bool IsInKuafuRegionWeek()
    {
        bool isInWeek = false;
        long serverTime = ServerTimerTool.ServerUtcNow;
        // Strict bounds, so the exact start or end instant counts as outside. Before the
        // activity-time reply all bounds are 0, so a positive server time fails serverTime < 0 and
        // the result is false.
        if (serverTime < RegionEndTime && serverTime > RegionStartTime)
        {
            isInWeek = true;
        }
        return isInWeek;
    }
    /// <summary>
    /// 是否是在国战周内
    /// </summary>
    /// <returns></returns>
    public bool IsInKuafuGlobalWeek()
    {
        bool isInWeek = false;
        long serverTime = ServerTimerTool.ServerUtcNow;
        // Same strict window test as IsInKuafuRegionWeek, using the global bounds.
        if (serverTime < GlobalEndTime && serverTime > GlobalStartTime)
        {
            isInWeek = true;
        }
        return isInWeek;
    }

    #region 请求跨服相关数据

    /// <summary>
    /// 发送跨服开启时间
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void GetKuafuActivityTime(CysaVel.LogicDelegate callBack, object customData = null)
    {
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendGetKuafuActivityTime(netCustom);
    }

    /// <summary>
    /// 获取跨服战详情
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void GetKuafuActivityInfo(CysaVel.LogicDelegate callBack, object customData = null)
    {
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendGetKuafuActivityInfo(netCustom);
    }
    /// <summary>
    /// 获取跨服战晋级八强
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void GetKuafuPromotionList(int stageType, int serverindex, int activityIndex, CysaVel.LogicDelegate callBack, object customData = null)
    {
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendGetKuafuPromotionList(stageType, serverindex, activityIndex, netCustom);
    }
    /// <summary>
    /// 获取上届跨服战基本信息
    /// </summary>
    /// <param name="callBack"></param>
    /// <param name="customData"></param>
    public void GetKuafuPreviousInfoList(CysaVel.LogicDelegate callBack, object customData = null)
    {
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendGetKuafuPreviousInfoList(netCustom);
    }

    public void GetKuafuPlayerInfo(long playerId, int serverId, CysaVel.LogicDelegate callBack, object customData = null)
    {
        var netCustom = new CysaVel.NetCustom();
        netCustom.customDelegate = callBack;
        netCustom.customObj = customData;

        SendGetKuafuPlayerDetailInfo(playerId,serverId, netCustom);
    }
    #endregion
    #region 发送请求
    /// <summary>
    /// 获取跨服开始时间
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuActivityTime(CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuActivityTime();

        // Unlike the other requests here, this one goes over HTTP, so the NetCustom rides with the
        // request and returns as receiveData.userCustomData.
        CysaVel.NetManager.Instance.SendHttp(CysaVel.PB.OpDefine.CSGetKuafuActivityTime, msg,
           RecvGetKuafuActivityTime, netCustom, true, true);
    }

    private void RecvGetKuafuActivityTime(CysaVel.ReceivedPacket receiveData, bool bSuccess)
    {
        CysaVel.NetCustom netCustom = (CysaVel.NetCustom)receiveData.userCustomData;
        if (bSuccess)
        {
            SCGetKuafuActivityTime msg = (SCGetKuafuActivityTime)receiveData.GetPacketBody(CysaVel.PB.OpDefine.SCGetKuafuActivityTime);
            // Stores the four bounds read by the in-week checks and the time properties; the
            // callback then receives null rather than the message.
            m_regionStartTime = msg.regionStartTime;
            m_regionEndTime = msg.regionEndTime;
            m_globalStartTime = msg.globalStartTime;
            m_globalEndTime = msg.globalEndTime;
            CysaVel.LogFact.Inst().LogMsg(msg.regionStartTime.ToString());
            CysaVel.LogFact.Inst().LogMsg(msg.regionEndTime.ToString());
            CysaVel.LogFact.Inst().LogMsg(msg.globalStartTime.ToString());
            CysaVel.LogFact.Inst().LogMsg(msg.globalEndTime.ToString());
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, null, netCustom.customObj);
            }
        }
        else
        {
            // Only this handler reports failures, through LogicCommon.HandleNetError; the socket
            // handlers here skip the callback on failure.
            CysaVel.LogicCommon.HandleNetError(receiveData, netCustom);
        }
        
    }

    /// <summary>
    /// 发送跨服详情
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuActivityInfo(CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuActivityInfo();
        // Stored under the request opcode, the same key RecvGetKuafuActivityInfo reads back.
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuActivityInfo, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuActivityInfo, msg,
            CysaVel.PB.OpDefine.SCGetKuafuActivityInfo, RecvGetKuafuActivityInfo, true);
    }

    private uint RecvGetKuafuActivityInfo(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuActivityInfo);
        if (success)
        {
            CysaVel.PB.SCGetKuafuActivityInfo msg = (CysaVel.PB.SCGetKuafuActivityInfo)ipacket;
            // The callback receives the raw reply message, as it does in the remaining socket
            // handlers below.
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }

        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 发送跨服晋升八强
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuPromotionList(int stageType,int serverindex,int activityIndex, CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuPromotionList();
        // The three parameters are copied into the request unchanged.
        msg.stageType = stageType;
        msg.serverIndex = serverindex;
        msg.activityIndex = activityIndex;
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuPromotionList, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuPromotionList, msg,
            CysaVel.PB.OpDefine.SCGetKuafuPromotionList, RecvGetKuafuPromotionList, true);
    }

    private uint RecvGetKuafuPromotionList(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuPromotionList);
        if (success)
        {
            CysaVel.PB.SCGetKuafuPromotionList msg = (CysaVel.PB.SCGetKuafuPromotionList)ipacket;
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }
        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 发送获取上届跨服基本信息
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuPreviousInfoList(CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuPreviousInfoList();
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuPreviousInfoList, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuPreviousInfoList, msg,
            CysaVel.PB.OpDefine.SCGetKuafuPreviousInfoList, RecvGetKuafuPreviousInfoList, true);
    }

    private uint RecvGetKuafuPreviousInfoList(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuPreviousInfoList);
        if (success)
        {
            CysaVel.PB.SCGetKuafuPreviousInfoList msg = (CysaVel.PB.SCGetKuafuPreviousInfoList)ipacket;
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }

        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 发送获取上届跨服对战
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuPreviousAgainstInfo(int index,CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuPreviousAgainstInfo();
        // index is sent as kuafuId.
        msg.kuafuId = index;
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuPreviousAgainstInfo, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuPreviousAgainstInfo, msg,
            CysaVel.PB.OpDefine.SCGetKuafuPreviousAgainstInfo, RecvGetKuafuPreviousAgainstInfo, true);
    }

    private uint RecvGetKuafuPreviousAgainstInfo(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuPreviousAgainstInfo);
        if (success)
        {
            CysaVel.PB.SCGetKuafuPreviousAgainstInfo msg = (CysaVel.PB.SCGetKuafuPreviousAgainstInfo)ipacket;
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }
        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }
    /// <summary>
    /// 发送对战组
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuAgainstRecordList(int index,CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuAgainstRecordList();
        // index is sent as groupId.
        msg.groupId = index;
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuAgainstRecordList, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuAgainstRecordList, msg,
            CysaVel.PB.OpDefine.SCGetKuafuAgainstRecordList, RecvGetKuafuAgainstRecordList, true);
    }

    private uint RecvGetKuafuAgainstRecordList(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuAgainstRecordList);
        if (success)
        {
            CysaVel.PB.SCGetKuafuAgainstRecordList msg = (CysaVel.PB.SCGetKuafuAgainstRecordList)ipacket;
            if (netCustom.customDelegate != null)
            {
            ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }
        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }

    /// <summary>
    /// 发送获取具体玩家信息
    /// </summary>
    /// <param name="netCustom"></param>
    private void SendGetKuafuPlayerDetailInfo(long playerId, int serverId, CysaVel.NetCustom netCustom)
    {
        var msg = new CysaVel.PB.CSGetKuafuPlayerDetailInfo();
        // Identifies the player by id together with the player's server id.
        msg.playerId = playerId;
        msg.serverId = serverId;
        CysaVel.SocketNetCustomDic.Instance.AddData(CysaVel.PB.OpDefine.CSGetKuafuPlayerDetailInfo, netCustom);
        CysaVel.MainSocketController.Instance.Send(CysaVel.PB.OpDefine.CSGetKuafuPlayerDetailInfo, msg,
            CysaVel.PB.OpDefine.SCGetKuafuPlayerDetailInfo, RecvKuafuPlayerDetailInfo, true);
    }

    private uint RecvKuafuPlayerDetailInfo(object ipacket, bool success)
    {
        CysaVel.NetCustom netCustom = CysaVel.SocketNetCustomDic.Instance.GetDataAndRemove(CysaVel.PB.OpDefine.CSGetKuafuPlayerDetailInfo);
        if (success)
        {
            CysaVel.PB.SCGetKuafuPlayerDetailInfo msg = (CysaVel.PB.SCGetKuafuPlayerDetailInfo)ipacket;
            if (netCustom.customDelegate != null)
            {
                ((CysaVel.LogicDelegate)netCustom.customDelegate)(0, msg, netCustom.customObj);
            }
        }
        return CysaVel.LogicCommon.SUCCESS_CODE;
    }
    #endregion

}
