/*
 * Lazily created singleton that drives the sparring flow over the main socket: checking and
 * inviting a player, fetching invitation details, accepting or declining, and entering or leaving
 * the sparring scene. Each request with a callback stores its NetCustom in SocketNetCustomDic
 * under the response opcode, and the response handler takes it back out by that same opcode before
 * checking success. Deadlines are kept as absolute server times, and DownTime and PkDwonTime
 * return what remains against ServerTimerTool.ServerUtcNow. RegisterDonwTimer starts a countdown
 * from DownTime. When it fires, the invitation is declined, the timer slot is freed, the red-dot
 * flag is cleared and an event is raised.
 */
using LitJson;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

public class QieCuoDataManager
{
    private static QieCuoDataManager m_instance;
    public static QieCuoDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new QieCuoDataManager();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    public static void Release()
    {
        if (m_instance != null)
        {
            m_instance.Destory();
        }

        m_instance = null;
    }

    void Init()
    {
    }

    /// <summary>
    /// Stops any running countdown so a released manager cannot send a decline afterwards.
    /// </summary>
    void Destory()
    {
        UnRegisterDonwTimer();
    }

    /// <summary>
    /// Read from config on every access, not cached.
    /// </summary>
    public int QieCuoSceneId
    {
        get 
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.QiecuoSceneId);
        }
    }

    /// <summary>
    /// Absolute deadline, set from SCEnterQiecuoScene.downTime or through the PkDwonTime setter.
    /// </summary>
    private long m_pkdownTime;
    /// <summary>
    /// The setter stores an absolute time while the getter returns the time remaining. For example,
    /// a stored 10000 with a current server time of 7000 reads 3000, and the value turns negative
    /// once the deadline passes.
    /// </summary>
    public long PkDwonTime
    {
        get
        {
            long serverNow = ServerTimerTool.ServerUtcNow;
            return m_pkdownTime - serverNow;
        }
        set { m_pkdownTime = value; }
    }

    /// <summary>
    /// True only when the server flag is on and the QIECUO module is unlocked for the player.
    /// </summary>
    public bool IsOpenQieCuo
    {
        get { if (SerOpenQieCuo && ModuleManager.Instance.IsUnlock(DictModuleEnum.QIECUO)) return true; return false; }
    }

    /// <summary>
    /// Set by outside code and false until then, which keeps IsOpenQieCuo false.
    /// </summary>
    public bool SerOpenQieCuo
    {
        get;
        set;
    }

    /// <summary>
    /// 是否显示切搓按钮
    /// </summary>
    public bool IsShowQieCuoBtn
    {
        // Adds one condition to IsOpenQieCuo: the current battle type must be MMO.
        get
        {
            bool result = false;
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO )
            {
                if (IsOpenQieCuo)
                    result = true;
            }
            return result;
        }
    }

    private bool m_isHaveRed = false;
    public bool IsHaveRed
    {
        get { return m_isHaveRed; }
        set { m_isHaveRed = value; }
    }

    /// <summary>
    /// Absolute deadline for answering an invitation. DownTime reads it as time remaining, like
    /// PkDwonTime.
    /// </summary>
    private long m_douwnTime;
    /// <summary>
    /// 接受不接受倒计时
    /// </summary>
    public long DownTime
    {
        get
        {
            long serverNow = ServerTimerTool.ServerUtcNow;
            return m_douwnTime  - serverNow;

        }
        set { m_douwnTime = value; }
    }

    /// <summary>
    /// customObj is left null, so the callback receives null as its custom data.
    /// </summary>
    public void CheckQieCuoPlayer(long playerid, LogicDelegate callback = null)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callback;
        SendCheckQieCuoPlayer(playerid, netCustom);
    }

    public void GetQieCuoInfo(LogicDelegate callback)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callback;
        SendGetQieCuoPInfo(netCustom);
    }

    /// <summary>
    /// The accept flag is stored in customObj because OnSendAcceptQieCuo casts it back to bool. Any
    /// path into that handler must set it.
    /// </summary>
    public void AcceptQieCuo(bool accept,long fromplayerid, LogicDelegate callback)
    {
        NetCustom netCustom = new NetCustom();
        netCustom.customDelegate = callback;
        netCustom.customObj = accept;
        SendAcceptQieCuo(accept,fromplayerid,netCustom);
    }

    /// <summary>
    /// Starting at 0 lets the first shout pass the cool-down check as long as server time exceeds
    /// coldTime seconds.
    /// </summary>
    long lastCallTime = 0;
    public void OneKeyCall()
    {
        int coldTime =  ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
        // Integer division floors the elapsed seconds. With coldTime 30, 30999 elapsed gives 30,
        // which is not above 30, so the shout is refused; it succeeds from 31000.
        if ((ServerTimerTool.ServerUtcNow - lastCallTime) / 1000 > coldTime)
        {
            TeamManager.Instance.OnekeyShout(10,true);
            lastCallTime = ServerTimerTool.ServerUtcNow;
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutSended"));
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutcolddown"));
        }
    }

    void SendCheckQieCuoPlayer(long playerid, NetCustom netCustom)
    {
        CSCheckQiecuo send = new CSCheckQiecuo();
        send.toPlayerId = playerid;
        SocketNetCustomDic.Instance.AddData(OpDefine.SCCheckQiecuo, netCustom);
        MainSocketController.Instance.Send(OpDefine.CSCheckQiecuo, send, OpDefine.SCCheckQiecuo, OnSendCheckQieCuoPlayer, true);
    }

    /// <summary>
    /// The NetCustom is removed before the success check, so a failed reply discards it without
    /// invoking the callback. The return value is always 0.
    /// </summary>
    uint OnSendCheckQieCuoPlayer(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCCheckQiecuo);
        if (success)
        {
            SCCheckQiecuo receive = (SCCheckQiecuo)ipacket;
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Qiecuo", "inviteSuccess"));
            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)(netCustom.customDelegate)).Invoke(LogicCommon.SUCCESS_CODE, null, netCustom.customObj);
            }
        }
        return 0;
    }

    void SendGetQieCuoPInfo( NetCustom netCustom)
    {
        CSGetQiecuoInfo send = new CSGetQiecuoInfo();
        SocketNetCustomDic.Instance.AddData(OpDefine.SCGetQiecuoInfo, netCustom);
        MainSocketController.Instance.Send(OpDefine.CSGetQiecuoInfo, send, OpDefine.SCGetQiecuoInfo, OnSendGetQieCuoPInfo, true);

    }

    uint OnSendGetQieCuoPInfo(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCGetQiecuoInfo);
        if (success)
        {
            SCGetQiecuoInfo receive = (SCGetQiecuoInfo)ipacket;
            QiecuoInfo info = new QiecuoInfo();
            // A mismatch between the stored invitation and the reply is only logged. The reply's
            // fromPlayerId is used regardless.
            if(InvitFromPlayerId != 0 && InvitFromPlayerId != receive.fromPlayerId)
            {
                LogFact.Inst().LogError("服务器前后发过来的playerid不对 red  InvitFromPlayerId："+ InvitFromPlayerId+"SCGetQiecuoInfo :"+receive.fromPlayerId);
            }
            info.FromPlayerId = receive.fromPlayerId;
            List<PreviewPlayerSimple> myinfo = new List<PreviewPlayerSimple>();
            // Invitees become the My list and inviters the Enemy list. Only those two keys are
            // added, never Count.
            foreach (var item in receive.invitee)
            {
                PreviewPlayerSimple player = new PreviewPlayerSimple();
                player.InitData(item);
                myinfo.Add(player);
            }

            List<PreviewPlayerSimple> eninfo = new List<PreviewPlayerSimple>();
            foreach (var item in receive.inviter)
            {
                PreviewPlayerSimple player = new PreviewPlayerSimple();
                player.InitData(item);
                eninfo.Add(player);
            }
            info.DictPlayers = new Dictionary<QiecuoInfo.PlayerInfo, List<PreviewPlayerSimple>>();
            info.DictPlayers.Add(QiecuoInfo.PlayerInfo.Enemy, eninfo);
            info.DictPlayers.Add(QiecuoInfo.PlayerInfo.My, myinfo);

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)(netCustom.customDelegate)).Invoke(LogicCommon.SUCCESS_CODE, info,netCustom.customObj);
            }
       
        }
        return 0;
    }

    void SendAcceptQieCuo(bool accept,long fromplayerid, NetCustom netCustom)
    {
        CSAcceptQiecuo send = new CSAcceptQiecuo();
        send.accept = accept;
        send.fromPlayerId = fromplayerid;
        SocketNetCustomDic.Instance.AddData(OpDefine.SCAcceptQiecuo, netCustom);
        MainSocketController.Instance.Send(OpDefine.CSAcceptQiecuo, send, OpDefine.SCAcceptQiecuo, OnSendAcceptQieCuo, true);
    }

    uint OnSendAcceptQieCuo(object ipacket, bool success)
    {
        NetCustom netCustom = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCAcceptQiecuo);
        if (success)
        {
            // customObj must be the bool set in AcceptQieCuo. Only when it is true is the reply
            // body cast to SCAcceptQiecuo.
            if ((bool)netCustom.customObj)
            {
                SCAcceptQiecuo receive = (SCAcceptQiecuo)ipacket;
            }

            if (netCustom.customDelegate != null)
            {
                ((LogicDelegate)(netCustom.customDelegate)).Invoke(LogicCommon.SUCCESS_CODE, null, netCustom.customObj);
            }
        }
        return 0;
    }


    /// <summary>
    /// 进入切搓
    /// </summary>
    public void SendCSEnterQieCuo()
    {
        // Logging happens only when Unity's logger is enabled. The request is sent either way.
        if (Debug.logger.logEnabled)
            LogFact.Inst().LogWarning("send SendCSEnterQieCuo");

        CSEnterQiecuoScene send = new CSEnterQiecuoScene();
        MainSocketController.Instance.Send(OpDefine.CSEnterQiecuoScene, send, OpDefine.SCEnterQiecuoScene, OnSendCSEnterQieCuo, true);

    }
    uint OnSendCSEnterQieCuo(object ipacket, bool success)
    {
        if (success)
        {
            SCEnterQiecuoScene receive = (SCEnterQiecuoScene)ipacket;
            // The deadline is stored before the scene callbacks run, so code they reach can
            // already read PkDwonTime.
            m_pkdownTime = receive.downTime;
            EnterQieCuoSceneCallback(receive);
        }
        return 0;
    }

    private void EnterQieCuoSceneCallback(SCEnterQiecuoScene msg)
    {
        SceneManager.Instance.OnScEnterScene();
        SceneManager.Instance.m_netReceiveManger.OnSCEnterQieCuoCallBack(msg);
        SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(msg);
    }

    /// <summary>
    /// 离开切搓
    /// </summary>
    public void SendCSLeaveQieCuo()
    {
        if (Debug.logger.logEnabled)
            LogFact.Inst().LogWarning("send CSLeaveQieCuo");

        CSLeaveQiecuoScene send = new CSLeaveQiecuoScene();
        // No response handler is registered, so nothing here reacts to the leave reply.
        MainSocketController.Instance.Send(OpDefine.CSLeaveQiecuoScene, send, OpDefine.SCLeaveQiecuoScene, null, true);

    }


    /// <summary>
    /// Set by outside code for the current invitation. The timeout decline and the mismatch check
    /// in OnSendGetQieCuoPInfo both read it.
    /// </summary>
    public long InvitFromPlayerId
    {
        get;
        set;
    }
    /// <summary>
    /// 0 means no countdown is running. UnRegisterDonwTimer resets it so that a new invitation can
    /// register its own.
    /// </summary>
    private int timerid = 0;
    public void RegisterDonwTimer()
    {
        // The remaining DownTime is cast to int as the timer duration. A second registration while
        // one is running is logged and ignored, so the first timer stays.
        if(timerid == 0)
            timerid = TimerFactory.GetInstance().CreateAndStart((int)Instance.DownTime, TimeDownCallBack, false, false, true);
        else
        {
            LogFact.Inst().LogError("服务器在  切磋邀请前一个倒计时还没结束又发了一个倒计时");
        }
    }

    public void UnRegisterDonwTimer()
    {
        if (timerid != 0)
        {
            TimerFactory.GetInstance().Remove(timerid);
            timerid = 0;
        }
    }

    /// <summary>
    /// Declines with a null callback, which the null check in OnSendAcceptQieCuo tolerates. It then
    /// frees the timer slot before clearing the red-dot flag and notifying listeners.
    /// </summary>
    void TimeDownCallBack(string s)
    {
        AcceptQieCuo(false, InvitFromPlayerId, null);
        UnRegisterDonwTimer();
        m_isHaveRed = false;
        SceneEventManager.SendEvent(new SceneEvent_QieCuo_RedPoint());
    }
}

/// <summary>
/// Result of OnSendGetQieCuoPInfo: the inviting player's id and the two sides' player previews,
/// keyed by PlayerInfo.
/// </summary>
public class QiecuoInfo
{
    public enum PlayerInfo
    {
        Enemy,
        My,
        /// <summary>
        /// Not used as a key by OnSendGetQieCuoPInfo, which adds only Enemy and My.
        /// </summary>
        Count
    }

    public QiecuoInfo()
    {

    }

    public long FromPlayerId
    {
        get;
        set;
    }

    public Dictionary<PlayerInfo, List<PreviewPlayerSimple>> DictPlayers
    {
        get;
        set;
    }
}
