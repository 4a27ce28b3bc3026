/*
 * Holds which play modes the server has opened and a summary object per mode, and derives the
 * play-mode red dot from them. RequestAllMethodData sends the HTTP request. The reply goes to
 * Init(msg), which rebuilds both collections, passes ring-task and field-boss data to their
 * managers, and recomputes the red dot before the caller's delegate runs. Open ids with no model
 * in the local play-method dictionary are dropped, while ShowData keeps every summary the message
 * carries, keyed by module id.
 */
using System.Collections.Generic;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    public class PlayMethodManager
    {
        private static PlayMethodManager m_instance;

        /// <summary>
        /// 服务器开放的玩法
        /// </summary>
        private List<int> m_ShowMethod;

        /// <summary>
        /// 已经开启的玩法简要信息
        /// </summary>
        private Dictionary<int, PlayMethodUseInfo> m_ShowData = new Dictionary<int, PlayMethodUseInfo>();

        public PlayMethodManager()
        {
        }

        /// <summary>
        /// The parameterless Init this calls does nothing, so data only arrives through Init(msg).
        /// </summary>
        public static PlayMethodManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PlayMethodManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Destory nulls both collections. The next Instance access builds a new manager with an
        /// empty ShowData, and no ShowMethod until a reply arrives.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        private void Init()
        {
        }


        private void Destory()
        {
            m_ShowMethod = null;
            m_ShowData = null;
        }

        /// <summary>
        /// 开放的玩法列表
        /// </summary>
        public List<int> ShowMethod
        {
            get
            {
                return m_ShowMethod;
            }
        }

        /// <summary>
        /// 玩法数据简要信息
        /// </summary>
        public Dictionary<int, PlayMethodUseInfo> ShowData
        {
            get
            {
                return m_ShowData;
            }
        }

        public PlayMethodUseInfo GetPlayMethod(int methodId)
        {
            // ShowData is checked for null because Destory sets it to null; unknown ids return
            // null.
            if (ShowData != null && ShowData.ContainsKey(methodId))
            {
                return ShowData[methodId];
            }
            return null;
        }

        public void Init(SCGetPlayMethodBaseInfo msg)
        {
            m_ShowMethod = new List<int>(msg.openMethods);
            CleanOldClientId();
            // Clearing first lets this run again on each reply. Dictionary.Add throws on a
            // repeated key, so every summary in one message must report a distinct moduleid.
            m_ShowData.Clear();

            // These eight summaries are built from the message fields unconditionally; only the
            // two kuafu entries are skipped when absent.
            PlayMethodArenaSimpleInfo arena = new PlayMethodArenaSimpleInfo(msg.arenaInfo);
            m_ShowData.Add(arena.moduleid, arena);
            PlayMethodConvoyimpleInfo convoy = new PlayMethodConvoyimpleInfo(msg.convoyInfo);
            m_ShowData.Add(convoy.moduleid, convoy);
            PlayMethodDestroyEnemySimpleInfo destroyenemy = new PlayMethodDestroyEnemySimpleInfo(msg.destroyEnemyInfo);
            m_ShowData.Add(destroyenemy.moduleid, destroyenemy);
            PlayMethodBREAKTHROUGHSimpleInfo breakThrough = new PlayMethodBREAKTHROUGHSimpleInfo(msg.BreakInfo);
            m_ShowData.Add(breakThrough.moduleid, breakThrough);
            PlayMethodTeamCopySimpleInfo teamCopy = new PlayMethodTeamCopySimpleInfo(msg.teamCopyInfo);
            m_ShowData.Add(teamCopy.moduleid, teamCopy);
            PlayMethodStateWarSimpleInfo stateWar = new PlayMethodStateWarSimpleInfo(msg.BloodBattle);
            m_ShowData.Add(stateWar.moduleid, stateWar);
            PlayMethodCirculationTaskSimpleInfo ringTask = new PlayMethodCirculationTaskSimpleInfo(msg.circulationTaskInfo);
            m_ShowData.Add(ringTask.moduleid, ringTask);
            // The ring-task summary is also handed to RingTaskManager.
            RingTaskManager.Instance.RingTaskInfo = ringTask;
            PlayMethodDragonTreasureSimpleInfo dragonTreasure = new PlayMethodDragonTreasureSimpleInfo(msg.dragonTreasureInfo);
            m_ShowData.Add(dragonTreasure.moduleid, dragonTreasure);
            if (msg.kuafuRegionInfo != null)
            {
                PlayMethodKuafuRegionSimpleInfo kuafuRegion = new PlayMethodKuafuRegionSimpleInfo(msg.kuafuRegionInfo);
                m_ShowData.Add(kuafuRegion.moduleid, kuafuRegion);
            }
            if (msg.kuafuGlobalInfo != null)
            {
                PlayMethodKuafuGlobalSimpleInfo kuafuGlobal = new PlayMethodKuafuGlobalSimpleInfo(msg.kuafuGlobalInfo);
                m_ShowData.Add(kuafuGlobal.moduleid, kuafuGlobal);
            }

            YeWaiBossManager.Instance.InitRefreshTime(msg.outBossInfo.doubleRewardTime);
            // The red-dot state is recomputed last, after every summary is in ShowData.
            UpdatePlayMethodTipRedState();
        }



        /// <summary>
        /// 根据当前版本去掉服务器已经去掉玩法入口的Id
        /// </summary>
        private void CleanOldClientId()
        {
            // Walks backwards so that removing an entry does not shift the ones still to visit.
            // Example: openMethods [3, 8, 12], where 8 has no local model, leaves [3, 12].
            for (int i = m_ShowMethod.Count - 1; i >= 0; --i)
            {
                if (DictDataManager.Instance.dictPlayMethod.GetMethodModelByModuleId((DictModuleEnum)m_ShowMethod[i]) == null)
                {
                    m_ShowMethod.Remove(m_ShowMethod[i]);
                }
            }
        }

        /// <summary>
        /// 获取所有玩法的数据信息
        /// </summary>
        /// <param name="callBack">CallBack.</param>
        /// <param name="customData">Custom data.</param>
        public void RequestAllMethodData(LogicDelegate callBack, object customData = null)
        {
            // The callback rides with the request and is called with result 0 and null data once
            // Init(msg) has run.
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpGetPlayMethodBaseInfo(custom);
        }

        /// <summary>
        /// 发送http获取所有玩法开放的情况
        /// </summary>
        /// <param name="customData">自定义回调信息.</param>
        private void SendHttpGetPlayMethodBaseInfo(NetCustom customData)
        {
            CSGetPlayMethodBaseInfo data = new CSGetPlayMethodBaseInfo();
            // The request uses the CSGetPlayMethodBaseInfo id and the reply is read under
            // SCGetPlayMethodBaseInfo. These ids must stay paired.
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayMethodBaseInfo, data, OnSendHttpGetPlayMethodBaseInfo, customData);
        }

        private void OnSendHttpGetPlayMethodBaseInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom custom = receiveData.userCustomData as NetCustom;
            if (bSuccess)
            {
                SCGetPlayMethodBaseInfo msg = (SCGetPlayMethodBaseInfo)receiveData.GetPacketBody(OpDefine.SCGetPlayMethodBaseInfo);
                // The cache is rebuilt before the callback, so the callback can read ShowMethod
                // and ShowData. On failure the old data stays.
                Init(msg);
                if (custom.customDelegate != null)
                {
                    (custom.customDelegate as LogicDelegate)(0, null, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        public void UpdatePlayMethodTipRedState()
        {
            // Shows the red dot if any open mode's summary asks for it, else if the world boss
            // does; otherwise it hides it. Summaries whose id is not in ShowMethod are not
            // consulted, and the first Show found ends the scan.
            if (ShowMethod != null)
            {
                for (int i = 0; i < ShowMethod.Count; ++i)
                {
                    PlayMethodUseInfo info = GetPlayMethod(ShowMethod[i]);
                    if (info != null)
                    {
                        if (info.GetTipRedState() == TipRedState.Show)
                        {
                            TipRedManager.Instance.SetPlayMethodTipRedState(TipRedState.Show);
                            return;
                        }
                    }
                }
            }
            if (WorldBossManager.Instance.GetTipRedState() == TipRedState.Show)
            {
                TipRedManager.Instance.SetPlayMethodTipRedState(TipRedState.Show);
                return;
            }
            TipRedManager.Instance.SetPlayMethodTipRedState(TipRedState.Hide);
        }
    }
}
