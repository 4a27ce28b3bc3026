/*
 * Holds the client-side state of the dragon treasure PVP activity as a lazily created singleton
 * and carries it between server messages and the UI. Activity times arrive over HTTP. Activity
 * info, sign-up, layer info, protection types, clicks and team changes go over the main socket,
 * and the public Recv methods take the matching server messages and write into the shared fields.
 * UI code reads those fields through properties and subscribes to multicast callbacks, which the
 * Recv methods fire after updating state. One countdown timer and one progress bar are tracked at
 * a time, each new one replacing the last. Release stops the timer and drops the singleton.
 */
using CysaVel.PB;
using CysaVel.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CysaVel
{
    // 神龙宝库活动PVP
    public class DragonTreasureManager
    {
        /// <summary>
        /// Created on first access to Instance and cleared by Release; a later Instance call builds
        /// a fresh object with every field back at its default.
        /// </summary>
        private static DragonTreasureManager m_instance = null;

        // 报名开始时间
        private long m_signStartTime = 0;
        // 报名结束时间
        private long m_signEndTime = 0;
        // 战斗开始时间
        private long m_warStartTime = 0;
        // 战斗结束时间
        private long m_warEndTime = 0;

        // 当前层结束时间(复活倒计时)
        private long m_curLayerEndtime = 0;
        // 当前层
        private int m_curLayerIndex = 0;

        // 主界面信息
        private DragonTreasureOpenInfo m_activityInfo = null;
        // 进入战斗界面时用
        private int m_sceneId = 0;
        // 复活CD,复活时用
        private int m_rebornCoolTime = 0;

        // 收集中的宝物个数
        private int m_curHaveTreasureCount = 0;
        // 背包中总宝物个数
        private int m_totalCanHaveCount = 0;

        // 活动开始时回调
        private Void_Void m_activityBegin_callback = null;
        // 点击宝箱回调
        private Void_Object m_clickBox_callback = null;
        // 点击建筑回调
        private Void_Object m_clickBuilding_callback = null;
        // 点击掉落回调
        private Void_Object m_clickDrop_callback = null;

        // 宝物个数变化回调
        private Void_Void m_treasureCountChange_callback = null;

        // 可以隔绝的保护类型
        private List<int> m_protectTypeList = new List<int>();

        // 读条条
        private BattleUIGeneralProgress m_loadingProgress = null;

        // CD Timer
        private int m_timerId;
        /// <summary>
        /// Seconds still to show. ShowCountDownUI sets it, and whichever countdown method the timer
        /// runs lowers it by one per tick, so both countdown kinds share it together with
        /// m_timerId.
        /// </summary>
        private int m_CDLeftSeconds;

        #region 基础方法
        public DragonTreasureManager()
        {

        }

        public static DragonTreasureManager Instance
        {
            get
            {
                if (null == m_instance)
                {
                    m_instance = new DragonTreasureManager();
                    // Init runs right after construction, before the new instance is returned.
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Stops the countdown timer through Destory and nulls the singleton; ReleaseData is not
        /// called here.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }

            m_instance = null;
        }

        //初始化
        private void Init()
        {

        }

        //释放数据
        private void Destory()
        {
            ReleaseAllTimer();
        }

        /// <summary>
        /// Clears the protect types and the activity info's reward list; the activity info object
        /// with its team map, the layer, the counts and the times keep their values.
        /// </summary>
        public void ReleaseData()
        {
            m_protectTypeList.Clear();

            if (m_activityInfo != null)
            {
                m_activityInfo.Release();
            }
        }

        public long SignStartTime
        {
            get
            {
                return m_signStartTime;
            }
        }

        public long SignEndTime
        {
            get
            {
                return m_signEndTime;
            }
        }

        public long WarStartTime
        {
            get
            {
                return m_warStartTime;
            }
        }

        public long WarEndTime
        {
            get
            {
                return m_warEndTime;
            }
        }

        public long CurLayerEndtime
        {
            get
            {
                return m_curLayerEndtime;
            }
        }

        public DragonTreasureOpenInfo DragonTreasureActivityInfo
        {
            get
            {
                return m_activityInfo;
            }
        }

        /// <summary>
        /// Returns the manager's own list rather than a copy, so a caller that changes it changes
        /// the stored protect types.
        /// </summary>
        public List<int> ProtectTypeList
        {
            get
            {
                return m_protectTypeList;
            }
        }

        public int SceneId
        {
            get
            {
                return m_sceneId;
            }

            set
            {
                m_sceneId = value;
            }
        }

        public string SceneResId
        {
            get
            {
                // Looks up m_sceneId in the scene table and returns the model's sence_res_id, or
                // an empty string when the table has no model for that id.
                DictScene.Model sceneModel = DictDataManager.Instance.dictScene.GetModel(m_sceneId);

                if (null != sceneModel)
                {
                    return sceneModel.sence_res_id;
                }

                return string.Empty;
            }
        }

        public int RebornCoolTime
        {
            get
            {
                return m_rebornCoolTime;
            }

            set
            {
                m_rebornCoolTime = value;
            }
        }

        public int CurLayerIndex
        {
            get
            {
                return m_curLayerIndex;
            }
        }

        public int CurHaveTreasureCount
        {
            get
            {
                return m_curHaveTreasureCount;
            }
        }

        public int TotalCanHaveTreasureCount
        {
            get
            {
                return m_totalCanHaveCount;
            }
        }

        #endregion

        #region 回调注册

        /// <summary>
        /// Callbacks are multicast: each Register adds one more handler, so registering the same
        /// handler twice makes it run twice, and each UnRegister removes one occurrence.
        /// </summary>
        public void RegisterActivityBeginCallback(Void_Void cb)
        {
            m_activityBegin_callback += cb;
        }
        public void UnRegisterActivityBeginCallback(Void_Void cb)
        {
            m_activityBegin_callback -= cb;
        }

        public void RegisterClickBoxCallback(Void_Object cb)
        {
            m_clickBox_callback += cb;
        }
        public void UnRegisterClickBoxCallback(Void_Object cb)
        {
            m_clickBox_callback -= cb;
        }

        public void RegisterClickBuildingCallback(Void_Object cb)
        {
            m_clickBuilding_callback += cb;
        }
        public void UnRegisterClickBuildingCallback(Void_Object cb)
        {
            m_clickBuilding_callback -= cb;
        }

        public void RegisterClickDropCallback(Void_Object cb)
        {
            m_clickDrop_callback += cb;
        }
        public void UnRegisterClickDropCallback(Void_Object cb)
        {
            m_clickDrop_callback -= cb;
        }

        public void RegisterTreasureCountChangeCallback(Void_Void cb)
        {
            m_treasureCountChange_callback += cb;
        }
        public void UnRegisterTreasureCountChangeCallback(Void_Void cb)
        {
            m_treasureCountChange_callback -= cb;
        }
        #endregion

        #region 活动时间HTTP协议

        // 请求活动时间
        public void SendGetDragonTreasureTime(LogicDelegate callback, object customData = null)
        {
            // The NetCustom travels with the request as user data so the response handler can
            // reach the caller's callback and customData.
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callback;
            netCustom.customObj = customData;

            CSGetDragonTreasureTime msgBody = new CSGetDragonTreasureTime();

            // Sent over HTTP with RecvGetDragonTreasureTime as the handler and NetManager's shared
            // retry count.
            NetManager.Instance.SendHttp(OpDefine.CSGetDragonTreasureTime, msgBody,
                     new HttpHandler(RecvGetDragonTreasureTime), netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }

        // 收到活动时间返回
        private void RecvGetDragonTreasureTime(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            // Only on success are the four times stored and the caller's callback invoked with
            // SUCCESS_CODE and its customData; on failure nothing is stored and the callback is
            // not called.
            if (bSuccess)
            {
                SCGetDragonTreasureTime msgBody = (SCGetDragonTreasureTime)receiveData.GetPacketBody(OpDefine.SCGetDragonTreasureTime);

                m_signStartTime = msgBody.signStartTime;
                m_signEndTime = msgBody.signEndTime;

                // The war times are taken from the message's activityStartTime and activityEndTime
                // fields.
                m_warStartTime = msgBody.activityStartTime;
                m_warEndTime = msgBody.activityEndTime;

                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate))(LogicCommon.SUCCESS_CODE, null, netCustom.customObj);
                }
            }
        }
        #endregion

        #region 活动界面

        // 请求活动信息
        public void SendGetDragonTreasureInfo(Ipacket.PacketHandler excuteEnent)
        {
            CSGetDragonTreasureInfo sendData = new CSGetDragonTreasureInfo();

            NetCustom netCustom = new NetCustom();
            // The NetCustom is registered under the request opcode before sending; the socket send
            // names SCGetDragonTreasureInfo as the expected reply and excuteEnent as its handler.
            SocketNetCustomDic.Instance.AddData(OpDefine.CSGetDragonTreasureInfo, netCustom);

            MainSocketController.Instance.Send(OpDefine.CSGetDragonTreasureInfo, sendData, OpDefine.SCGetDragonTreasureInfo, excuteEnent, true, false);
        }

        // 收到活动信息返回
        public void RecvGetDragonTreasureInfo(SCGetDragonTreasureInfo msg)
        {
            // The existing info object is reused, and its Init clears and refills rewards and
            // team, so UI code holding this object sees the refreshed data.
            if (null == m_activityInfo)
            {
                m_activityInfo = new DragonTreasureOpenInfo();
            }

            m_activityInfo.Init(msg);
        }

        // 发协议报名
        public void SendDragonTreasureSign(Ipacket.PacketHandler excuteEnent)
        {
            // Same pattern as the info request: NetCustom registered under the opcode, and the
            // SCDragonTreasureSign reply handled by excuteEnent.
            CSDragonTreasureSign msg = new CSDragonTreasureSign();

            NetCustom netCustom = new NetCustom();
            SocketNetCustomDic.Instance.AddData(OpDefine.CSDragonTreasureSign, netCustom);

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureSign, msg, OpDefine.SCDragonTreasureSign, excuteEnent, true, false);
        }

        // 发协议取消报名
        public void SendDragonTreasureCancleSign(Ipacket.PacketHandler excuteEnent)
        {
            // Same pattern again, with SCDragonTreasureCancleSign as the expected reply.
            CSDragonTreasureCancleSign msg = new CSDragonTreasureCancleSign();

            NetCustom netCustom = new NetCustom();
            SocketNetCustomDic.Instance.AddData(OpDefine.CSDragonTreasureCancleSign, netCustom);

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureCancleSign, msg, OpDefine.SCDragonTreasureCancleSign, excuteEnent, true, false);
        }
        #endregion

        #region 活动中
        /// <summary>
        /// Sends the chosen protect types, and a null list sends an empty set. No reply opcode or
        /// handler is registered (-1, null), and m_protectTypeList stays unchanged until
        /// RecvDragonTreasureSetProtect arrives.
        /// </summary>
        public void SendDragonTreasureSetProtect(List<int> list)
        {
            CSDragonTreasureSetProtect msg = new CSDragonTreasureSetProtect();

            if (list != null)
            {
                foreach (int temp in list)
                {
                    msg.protectTypes.Add(temp);
                }
            }

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureSetProtect, msg, -1, null, false, false);
        }

        // 收到隔绝返回
        public void RecvDragonTreasureSetProtect(SCDragonTreasureSetProtect msg)
        {
            // Replaces the whole list with the server's set instead of merging into it.
            m_protectTypeList.Clear();

            foreach (int temp in msg.protectTypes)
            {
                m_protectTypeList.Add(temp);
            }
        }

        // 发协议获取活动主UI信息
        public void SendGetDragonTreasureCurLayerInfo(Ipacket.PacketHandler excuteEnent)
        {
            // Asks for the current layer data; the SCGetDragonTreasureCurLayerInfo reply goes to
            // excuteEnent.
            CSGetDragonTreasureCurLayerInfo sendData = new CSGetDragonTreasureCurLayerInfo();

            NetCustom netCustom = new NetCustom();
            SocketNetCustomDic.Instance.AddData(OpDefine.CSGetDragonTreasureCurLayerInfo, netCustom);

            MainSocketController.Instance.Send(OpDefine.CSGetDragonTreasureCurLayerInfo, sendData, OpDefine.SCGetDragonTreasureCurLayerInfo, excuteEnent, true, false);
        }

        // 收到层信息返回
        public void RecvCurLayerInfo(SCGetDragonTreasureCurLayerInfo msg)
        {
            // Overwrites the layer end time, layer index and both treasure counts. Unlike
            // RecvTreasureCountChange, it fires no treasure count callback.
            m_curLayerEndtime = msg.layerEndTime;
            m_curLayerIndex = msg.layerIndex;
            m_curHaveTreasureCount = msg.curTreasureCount;
            m_totalCanHaveCount = msg.totalTreasureCount;

            // Protect types are replaced here too, so both this message and the set-protect reply
            // keep the list equal to the server's.
            m_protectTypeList.Clear();
            foreach(var temp in msg.protectTypes)
            {
                m_protectTypeList.Add(temp);
            }
        }

        // 发协议点击宝箱
        public bool SendDragonTreasureClickBox(long guid)
        {
            // No reply handler is registered and true is returned whatever happens to the send;
            // the outcome comes back through RecvDragonTreasureClickBox.
            CSDragonTreasureClickBox msg = new CSDragonTreasureClickBox();
            msg.boxGuid = guid;

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureClickBox, msg, -1, null, false, false);
            return true;
        }

        // 收到点击宝箱返回
        public void RecvDragonTreasureClickBox(SCDragonTreasureClickBox msg)
        {
            // Hides the progress bar first, then hands the raw message as an object to every
            // registered box listener.
            HideProgressBar();
            if (null != m_clickBox_callback)
            {
                m_clickBox_callback(msg);
            }
        }
        

        // 发协议点击建筑
        public bool SendDragonTreasureClickBuilding(long guid)
        {
            CSDragonTreasureClickBuilding msg = new CSDragonTreasureClickBuilding();
            msg.buildingGuid = guid;

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureClickBuilding, msg, -1, null, false, false);
            return true;
        }

        // 收到点击建筑返回
        public void RecvDragonTreasureClickBuilding(SCDragonTreasureClickBuilding msg)
        {
            // Same order as the box reply: hide the bar, then notify the building listeners with
            // the message.
            HideProgressBar();
            if (null != m_clickBuilding_callback)
            {
                m_clickBuilding_callback(msg);
            }
        }

        // 发协议点击掉落
        public bool SendDragonTreasureClickDrop(long guid)
        {
            CSDragonTreasureClickDrop msg = new CSDragonTreasureClickDrop();
            msg.dropId = guid;

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureClickDrop, msg, -1, null, false, false);
            return true;
        }

        // 收到点击掉落返回
        public void RecvDragonTreasureClickDrop(SCDragonTreasureClickDrop msg)
        {
            // Same order for drops: hide the bar, then notify the drop listeners.
            HideProgressBar();
            if (null != m_clickDrop_callback)
            {
                m_clickDrop_callback(msg);
            }
        }

        // 收到活动/层 开启 倒计时通知
        public void RecvDragonTreasureStartCD(SCDragonTreasureStartCD msg)
        {
            // A zero-second LAYER_END notice moves the player on. With layer index below 3 a new
            // battle is requested, at index 3 the scene is left and activity data is released, and
            // above 3 nothing happens. Example: at layer 2 a battle is requested, and at layer 3
            // the player leaves.
            if(msg.seconds == 0 && msg.type == DragTreasureCDType.LAYER_END)
            {
                if (m_curLayerIndex < 3)
                {
                    // 手动进入下一层
                    SceneManager.Instance.RequestDragonTreasureBattle(SCCheckEnterDragonTreasureSceneHandler.CheckEnterType.FROM_DRAGON_TREASURE);
                }
                else if (m_curLayerIndex == 3)
                {
                    SceneManager.Instance.RequstLeaveDragonTreasure();
                    ReleaseData();
                }
            }

            // A positive countdown of either type goes to the timer display; zero or negative
            // seconds show nothing.
            if(msg.seconds > 0)
            {
                ShowCountDownUI(msg.type, msg.seconds);
            }
        }

        // 收到活动开始广播
        public void RecvDragonTreasureActivityBegin(SCDragonTreasureActivityBegin msg)
        {
            // Handled only in the MMO battle type. If the dragon treasure page is already current,
            // the begin listeners are notified; otherwise the page is opened and those callbacks
            // are not fired.
            if(SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                if (CysaVel.UI.UIPageManager.Instance.CurPage is UIDragonTreasurePage)
                {
                    if (null != m_activityBegin_callback)
                    {
                        m_activityBegin_callback();
                    }
                }
                else
                {
                    UIDragonTreasurePage.OpenDragonTreasurePage();
                }
            }
        }

        // 收到掉落表现通知
        public void DragonTreasureDropShow(SCDragonTreasureDropItem msg)
        {
            // Each dropped item becomes its own Battle_GetDropItem scene event marked as not sent
            // by email, so three items raise three events.
            foreach(var item in msg.dropItems)
            {
                Battle_GetDropItem temp = new Battle_GetDropItem();
                temp.classId = item.classId;
                temp.objId = item.objId;
                temp.numVal = item.number;
                temp.isEmailSend = false;

                SceneEventManager.SendEvent(temp);
            }
        }

        // 收到宝物个数变化通知
        public void RecvTreasureCountChange(SCDragonTreasureHaveTreasureCountChange msg)
        {
            // Both counts are stored before the callback fires, so listeners read the new values.
            m_curHaveTreasureCount = msg.curTreasureCount;
            m_totalCanHaveCount = msg.totalTreasureCount;

            if(null != m_treasureCountChange_callback)
            {
                m_treasureCountChange_callback();
            }
        }

        public void SendDragonTreasureChangeZhenrong(Dictionary<int, int> team, Ipacket.PacketHandler excuteEnent)
        {
            CSDragonTreasureHeroChange msg = new CSDragonTreasureHeroChange();
            // Each team entry maps its key to roleType and its value to heroId and becomes one
            // BattleHero; the SCDragonTreasureHeroChange reply goes to excuteEnent.
            foreach (var temp in team)
            {
                BattleHero member = new BattleHero();
                member.roleType = temp.Key;
                member.heroId = temp.Value;
                msg.hero.Add(member);
            }

            MainSocketController.Instance.Send(OpDefine.CSDragonTreasureHeroChange, msg, OpDefine.SCDragonTreasureHeroChange, excuteEnent, true, false);
        }
        #endregion

        #region 主界面UI倒计时Timer

        /// <summary>
        /// The display method runs once at once, then the old timer is removed and a timer with
        /// interval 1000 calls the same method each tick. Example: 3 seconds shows 3 now, then 2, 1
        /// and 0 on ticks, and the tick after 0 removes the timer. A type outside the two cases
        /// only sets the count.
        /// </summary>
        private void ShowCountDownUI(DragTreasureCDType type, int seconds)
        {
            if (seconds > 0)
            {
                m_CDLeftSeconds = seconds;
                switch (type)
                {
                    case DragTreasureCDType.LAYER_END:
                        ShowEachCountDown(string.Empty);
                        // Removing before creating keeps m_timerId pointing at the single live
                        // countdown timer, so a new countdown replaces a running one.
                        TimerFactory.GetInstance().Remove(m_timerId);
                        m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, ShowEachCountDown, true, false, true);
                        break;
                    case DragTreasureCDType.REFRESH_BOX:
                        ShowEachCountDownBig(string.Empty);
                        TimerFactory.GetInstance().Remove(m_timerId);
                        m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, ShowEachCountDownBig, true, false, true);
                        break;
                }
            }
        }

        private void ShowEachCountDown(string str)
        {
            // Shows the remaining seconds as a popup only while in the dragon treasure battle
            // type. Once the count is below 0, or the battle type has changed, the timer is
            // removed. The count drops on every call, including the call that removes the timer.
            if (m_CDLeftSeconds >= 0 && SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
            {
                string tempStr = string.Format(LanguageManager.Instance.GetText("dragonTreasure", "toCloseLayerSeconds"), m_CDLeftSeconds);
                BoxManager.intance.CreatPopMsgBoxWithNewY(tempStr, -200, 100);
            }
            else
            {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            m_CDLeftSeconds--;
        }

        private void ShowEachCountDownBig(string str)
        {
            // Same countdown rules as ShowEachCountDown, but shows a large seconds display instead
            // of popup text.
            if (m_CDLeftSeconds >= 0 && SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
            {
                BoxManager.intance.CreateBigSecondsCD(m_CDLeftSeconds);
            }
            else
            {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            m_CDLeftSeconds--;
        }
        #endregion

        #region 公共方法
        // 拼凑层数
        public string GetCurLayerString()
        {
            string layerName = string.Empty;

            // Layer index 0 or below gives an empty string; otherwise the index fills the
            // localized layer format, e.g. index 2 goes into its placeholder.
            if(m_curLayerIndex > 0)
            {
                layerName = string.Format(LanguageManager.Instance.GetText("dragonTreasure", "dijiceng"), m_curLayerIndex);
            }

            return layerName;
        }

        /// <summary>
        /// Returns true when the counts differ or some entry of newList is missing from the current
        /// list; order is ignored. Example: current [2,5] against new [5,2] gives false, and
        /// against [5,7] gives true at 7. With equal counts only the membership of new entries is
        /// checked, so new [2,2] against current [2,5] gives false.
        /// </summary>
        public bool IsProtectTypeChanged(List<int> newList)
        {
            bool ret = false;

            if(newList.Count == m_protectTypeList.Count)
            {
                for(int i = 0; i < newList.Count; i++)
                {
                    bool isFind = false;

                    for(int j = 0; j < m_protectTypeList.Count; j++)
                    {
                        if(newList[i] == m_protectTypeList[j])
                        {
                            isFind = true;
                        }
                    }

                    if(!isFind)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            else
            {
                ret = true;
            }

            return ret;
        }

        // 释放所有计时器
        public void ReleaseAllTimer()
        {
            // Removes only the countdown timer tracked in m_timerId.
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        // 读条条
        public void CreateProgressBar(int seconds, bool finishHide)
        {
            // Any earlier bar is logged and hidden before the new one is shown, so at most one bar
            // is tracked.
            if (null != m_loadingProgress)
            {
                LogFact.Inst().LogMsg("Last DragonTreasure ProgressBar is not finished !!!!");
                m_loadingProgress.Hide();
            }

            // The bar is BattleUIMgr's GeneralProgress UI. It gets the given seconds,
            // OnProgressFinish as its finish callback and the hide-on-complete flag, is shown, and
            // is then stored.
            BattleUIGeneralProgress loadingProgressBarUI = BattleUIMgr.Instance.GetBattleUI(BattleUIType.GeneralProgress) as BattleUIGeneralProgress;

            loadingProgressBarUI.SetProgressTime(seconds);
            loadingProgressBarUI.m_callBack = OnProgressFinish;

            loadingProgressBarUI.CompleteHide = finishHide;

            loadingProgressBarUI.Show();

            m_loadingProgress = loadingProgressBarUI;
        }

        /// <summary>
        /// Empty finish callback; completing the bar changes no manager state.
        /// </summary>
        void OnProgressFinish(BattleUIBase uibase)
        {

        }

        private void HideProgressBar()
        {
            // Every click reply calls this. The field keeps its reference after hiding, so the
            // next CreateProgressBar call still takes its non-null branch and logs.
            if (null != m_loadingProgress)
            {
                m_loadingProgress.Hide();
            }
        }
        #endregion
    }
}
