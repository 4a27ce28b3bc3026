/*
 * Keeps the client's copy of field boss state and sends the player to a chosen boss. A server
 * request flows GetYewaiBossInfo → SendGetYewaibossInfo → OnSendGetYewaibossInfo, which rebuilds
 * two boss lists split by the limited flag, the remaining join count, two refresh-time strings and
 * the double-reward periods, and only then calls the caller's delegate. Travel goes through
 * EnterFindYeWaiBoss, which records the target in the static m_findbossid and then changes scene,
 * changes line or calls GoYeWaiBoss directly. GoYeWaiBoss routes to the boss position and clears
 * m_findbossid. Level checks against a boss read static dictionary tables, not the fetched lists.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using UnityEngine;
using CysaVel.PB;
using Math = System.Math;

namespace CysaVel
{
    /// <summary>
    /// Client-side record for one boss, built from one server YeWaiBossInfo entry by
    /// InitYewaiBossData; each reward list stays null when the server sends none.
    /// </summary>
    public class YewaiBossData
    {
        public int bossid;
        public int line;
        public int isdie; //0 活着 1死了
        /// <summary>
        /// Set from the server flag inverted: a server value of 0 makes this true, and it decides
        /// which of the two manager lists the entry joins.
        /// </summary>
        public bool isLimitBoss;
        public List<Reward> jionReward;
        public List<Reward> dropReward;
    }

    /// <summary>
    /// One double-reward period. DouleRewardTime treats start as inclusive and end as exclusive,
    /// and DouleRewardTimeDecs does its arithmetic on these values as milliseconds on the
    /// ServerTimerTool.ServerUtcNow clock.
    /// </summary>
    public class DoubleRewardTime
    {
        public long startTime;   //开始时间
        public long endTime;     //结束时间
    }

    public class YeWaiBossManager
    {
        /// <summary>
        /// Lazily created singleton, replaced with a fresh one after Release.
        /// </summary>
        private static YeWaiBossManager m_instance;
        private List<YewaiBossData> m_LimitBossinfos;
        private List<YewaiBossData> m_NoLimitBossinfos;
        private int m_LimitBossLeftCount;//限制boss剩余可参与次数
        private string m_limitNoRefreshTime;//不能刷新时间 用于显示文字 "num|2012-12-21 20:00"
        /// <summary>
        /// Same "num|time" layout as m_limitNoRefreshTime, used for the unlimited bosses.
        /// </summary>
        private string m_NolimitNoRefreshTime;

        private List<DoubleRewardTime> m_DoubleTimes; //双倍奖励时间段秒后是结束时间
        /// <summary>
        /// Static pending target shared by EnterFindYeWaiBoss and GoYeWaiBoss; 0 means no trip is
        /// pending. Because it is static, Release does not reset it.
        /// </summary>
        public static int m_findbossid;
        public static YeWaiBossManager Instance
        {
            get
            {
                // Built on first access, with Init running right after construction.
                if (m_instance == null)
                {
                    m_instance = new YeWaiBossManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Drops the instance so the next Instance access builds a new, empty one; data must then
        /// be fetched again.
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
            m_LimitBossinfos = null;
            m_NoLimitBossinfos = null;
        }

        public string LimitNoRefreshTineDecs
        {
            get
            {
                // Splits the stored string at '|' into a count and a time for the localized
                // "freshdecs" template. For example "3|20:00" gives the arguments 3 and 20:00;
                // with fewer than two parts both arguments are empty strings.
                string[] split = m_limitNoRefreshTime.Split('|');
                string num = string.Empty;
                string time = string.Empty;
                if (split != null && split.Length >= 2)
                {
                    num = split[0];
                    time = split[1];
                }
                return string.Format(LanguageManager.Instance.GetText("yewaiboss", "freshdecs"), num, time);
            }
        }

        public string NoLimitNoRefreshTineDecs
        {
            get
            {
                // Same parsing as LimitNoRefreshTineDecs, applied to the unlimited bosses' string.
                string[] split = m_NolimitNoRefreshTime.Split('|');
                string num = string.Empty;
                string time = string.Empty;
                if (split != null && split.Length >= 2)
                {
                    num = split[0];
                    time = split[1];
                }
                return string.Format(LanguageManager.Instance.GetText("yewaiboss", "freshdecs"), num, time);
            }
        }

        public string DouleRewardTimeDecs
        {
            get
            {
                // Remaining time of the active double-reward period as text, or empty when none is
                // active. The value end−now divided by 3,600,000 picks the format. With 5,400,000
                // left that gives 1.5, so DivisionTimeDescFormat gets 5400 seconds. With 1,800,000
                // left it gives 0.5, so DivisionTimeDescFormat_Minute1 gets 1800.
                DoubleRewardTime time = DouleRewardTime;
                if (time != null)
                {
                    long now = ServerTimerTool.ServerUtcNow;
                    double lastTime = time.endTime - now;
                    if (lastTime > 0)
                    {
                        double tempLasteTime = lastTime / 60 / 60 / 1000;
                        if (tempLasteTime >= 1)
                            return UICommon.DivisionTimeDescFormat((int)(lastTime / 1000));
                        else
                            return UICommon.DivisionTimeDescFormat_Minute1((int)(lastTime / 1000));
                    }
                }
                return string.Empty;
            }
        }

        public DoubleRewardTime DouleRewardTime
        {
            get
            {
                // Returns the first stored period that contains the current server time. It
                // returns null before any data has arrived or when no period matches; a period
                // whose end equals now no longer counts.
                long now = ServerTimerTool.ServerUtcNow;
                if (m_DoubleTimes == null)
                {
                    return null;
                }
                foreach (DoubleRewardTime item in m_DoubleTimes)
                {
                    if (now >= item.startTime && now < item.endTime)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 取得限制boss剩余参与次数
        /// </summary>
        public int LimitBossLeftCout
        {
            get
            {
                return m_LimitBossLeftCount;
            }
        }

        /// <summary>
        /// 取得限制boss数据
        /// </summary>
        public List<YewaiBossData> LimitYewaiBossInfo
        {
            get
            {
               return m_LimitBossinfos;
            }
        }

        /// <summary>
        /// 取得不限制boss数据
        /// </summary>
        public List<YewaiBossData> NoLimitBossInfo
        {
            get
            {
                return m_NoLimitBossinfos;
            }
        }
        /// <summary>
        ///  取得限制boss数据
        /// </summary>
        /// <param name="bossid"></param>
        /// <returns></returns>
        public YewaiBossData GetYewaiBossDataByBossId(int bossid)
        {
            // InitYewaiBossData fills both lists together, so a null list means no boss data is
            // held.
            if (LimitYewaiBossInfo == null || NoLimitBossInfo == null)
            {
                return null;
            }
            // Limited bosses are searched first, so an id present in both lists resolves to the
            // limited entry.
            foreach (YewaiBossData data in LimitYewaiBossInfo)
            {
                if (data.bossid == bossid)
                {
                    return data;
                }
            }
            foreach (YewaiBossData data in NoLimitBossInfo)
            {
                if (data.bossid == bossid)
                {
                    return data;
                }
            }
            return null;
        }
        /// <summary>
        /// 0 可以获取ok 1 等级差太多，不能获得奖励 2 、奖励减半
        /// </summary>
        /// <param name="bossid"></param>
        /// <returns></returns>
        public int IsCanGetGoodsCondi(int bossid)
        {
            // Resolves the boss level through three tables: boss, then scene enemy, then common
            // attribute model. Any missing link logs and returns -1, and having no current player
            // also gives -1.
            DictBossEnemy.Model bossmodel = DictDataManager.Instance.dictBossEnemy.Dict.ContainsKey(bossid) ? DictDataManager.Instance.dictBossEnemy.Dict[bossid] : null;
            if (bossmodel == null)
            {
                LogFact.Inst().LogError("DictBossEnemy no have " + bossid);
                return -1;
            }
            DictSceneEnemy.Model scenemodel = DictDataManager.Instance.dictSceneEnemy.GetModel(bossmodel.sceneEnemyId);
            if (scenemodel == null)
            {
                LogFact.Inst().LogError("DictSceneEnemy no have " + bossmodel.sceneEnemyId);
                return -1;
            }
            DictCommonAttributeManager.Model commonmodel = DictCommonAttributeManager.Instance.GetMemeryModel(scenemodel.commonMonsterID);
            if (commonmodel == null)
            {
                LogFact.Inst().LogError("DictCommonAttributeSceneEnemy no have " + scenemodel.commonMonsterID);
                return -1;
            }

            if (UserManager.Instance.CurPlayer != null)
            {
                int plevel = UserManager.Instance.CurPlayer.Level;
                // The config value is the allowed level gap. With a gap of 10, player 50 against
                // boss 45 gives 0. Player 60 against 45 is 15 above and gives 1. Player 30 against
                // 45 is 15 below and gives 2.
                int leftCount = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.BossMonsterRewardLimit);
                int monlevel = commonmodel.level;
                int num = plevel - monlevel;
                if (Math.Abs(plevel - monlevel) <= leftCount)
                {
                    return 0;
                }
                else if (num > 0 && Math.Abs(plevel - monlevel) > leftCount)
                {
                    return 1;
                }
                else if (num < 0 && Math.Abs(plevel - monlevel) > leftCount)
                {
                    return 2;
                }
                return 0;
            }
            return -1;

        }
        /// <summary>
        /// 获取野外Boss信息
        /// </summary>
        public void GetYewaiBossInfo(LogicDelegate callBack, object customData = null)
        {
            // Wraps the caller's delegate and data so OnSendGetYewaibossInfo can call back with
            // them when the response arrives.
            NetCustom customObj = new NetCustom();
            customObj.customDelegate = callBack;
            customObj.customObj = customData;
            SendGetYewaibossInfo(customObj);
        }
        /// <summary>
        /// //是否在副本界面传送过去 其它界面先关闭
        /// </summary>
        /// <param name="bossid"></param>
        public void EnterFindYeWaiBoss(int bossid, int line)
        {

            // Stored before any check so that GoYeWaiBoss, whether called now or later, knows the
            // target; passing 0 does nothing else.
            m_findbossid = bossid;
            if (m_findbossid != 0)
            {
                // Pages close before the table lookups, so they close even when a lookup then
                // fails and only logs.
                UIPageManager.Instance.ClosePagesRetainBottom();
                if (DictDataManager.Instance.dictBossEnemy.Dict.ContainsKey(m_findbossid))
                {
                    DictBossEnemy.Model bosss = DictDataManager.Instance.dictBossEnemy.Dict[m_findbossid];
                    if (DictDataManager.Instance.dictSceneEnemy.Dict.ContainsKey(bosss.sceneEnemyId))
                    {
                        DictSceneEnemy.Model sceneinfo = DictDataManager.Instance.dictSceneEnemy.Dict[bosss.sceneEnemyId];
                        // If the player is already in the boss's scene, it goes straight to the
                        // boss when on the right line, or otherwise asks for a line change. In
                        // another scene it requests a direct transfer to that scene and line. In
                        // both indirect cases m_findbossid stays set for a later GoYeWaiBoss.
                        if (SceneManager.Instance.m_curMmoSceneId == sceneinfo.scene_id)
                        {
                            if (line == ServerLineManager.Instance.CurLine)
                            {
                                GoYeWaiBoss();
                            }
                            else
                            {
                                ServerLineManager.Instance.ChangeLine(line, true);
                            }
                        }
                        else
                        {
                            SceneManager.Instance.RequestChangeMmoScene(sceneinfo.scene_id, CysaVel.PB.CSLeaveScene.LeaveReason.TRANSFER_DIRECT, line);
                        }

                    }
                    else
                    {
                        LogFact.Inst().LogError("DictSceneEnemy  is no " + bosss.sceneEnemyId);
                        return;
                    }
                }
                else
                {
                    LogFact.Inst().LogError("DictBossEnemy  is no " + m_findbossid);
                    return;
                }
            }

        }

        /// <summary>
        /// 寻找野外boss到boss身边去
        /// </summary>
        /// <param name="bossid"></param>
        public void EnterFindYeWaiBoss(int bossid)
        {
            // Looks up the boss's line in the fetched data and hands off to the two-argument
            // overload. If the limited list is null, the search stops without checking the
            // unlimited list. An id found in neither list does nothing.
            if (m_LimitBossinfos == null)
            {
                return;
            }
            foreach (YewaiBossData temp in m_LimitBossinfos)
            {
                if (temp.bossid == bossid)
                {
                    EnterFindYeWaiBoss(temp.bossid, temp.line);
                    return;
                }
            }

            if (m_NoLimitBossinfos == null)
            {
                return;
            }
            foreach (YewaiBossData temp in m_NoLimitBossinfos)
            {
                if (temp.bossid == bossid)
                {
                    EnterFindYeWaiBoss(temp.bossid, temp.line);
                    return;
                }
            }
        }
        /// <summary>
        /// 真正开始传送
        /// </summary>
        public void GoYeWaiBoss()
        {
            if (m_findbossid != 0)
            {
                // Routes to the scene and position set in the boss's scene-enemy row; the
                // remaining RouteManager arguments are null, null, 0f and 0.
                UIPageManager.Instance.ClosePagesRetainBottom();
                if (DictDataManager.Instance.dictBossEnemy.Dict.ContainsKey(m_findbossid))
                {
                    DictBossEnemy.Model tempbosss = DictDataManager.Instance.dictBossEnemy.Dict[m_findbossid];
                    if (DictDataManager.Instance.dictSceneEnemy.Dict.ContainsKey(tempbosss.sceneEnemyId))
                    {
                        DictSceneEnemy.Model sceneinfo = DictDataManager.Instance.dictSceneEnemy.Dict[tempbosss.sceneEnemyId];

                        RouteManager.Inst.GoToScenePosition(sceneinfo.scene_id, sceneinfo.position_id,
                            null, null, 0f, 0);
                    }
                    else
                    {
                        LogFact.Inst().LogError("DictSceneEnemy  is no " + tempbosss.sceneEnemyId);
                    }
                }
                else
                {
                    LogFact.Inst().LogError("DictBossEnemy  is no " + m_findbossid);
                }
            }
            // Cleared on every call, even after a failed lookup, so a repeated call does nothing
            // until EnterFindYeWaiBoss sets a new target.
            m_findbossid = 0;
        }

        public void ReleaseYewaiBoss()
        {
            // Resets the boss line on SceneManager, the pending target, and the line-boss flag on
            // ServerLineManager together.
            SceneManager.Instance.yewaiBossLine = 0;
            m_findbossid = 0;
            ServerLineManager.Instance.islineboss = false;
        }

        #region network
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="ds"></param>
        private void InitYewaiBossData(List<CysaVel.PB.YeWaiBossInfo> ds)
        {
            // Both lists are replaced on each response, so entries from earlier responses never
            // linger; each boss goes into exactly one of them.
            m_LimitBossinfos = new List<YewaiBossData>();
            m_NoLimitBossinfos = new List<YewaiBossData>();

            foreach (YeWaiBossInfo info in ds)
            {
                YewaiBossData data = new YewaiBossData();
                data.bossid = info.bossid;
                data.isdie = info.isdie;
                data.line = info.line;
                if (info.jionrewards != null)
                {
                    data.jionReward = new List<Reward>();
                    foreach (SingleObject so in info.jionrewards)
                    {
                        Reward temp = new Reward(so);
                        data.jionReward.Add(temp);
                    }
                }
                if (info.droprewards != null)
                {
                    data.dropReward = new List<Reward>();
                    foreach (SingleObject so in info.droprewards)
                    {
                        Reward temp = new Reward(so);
                        data.dropReward.Add(temp);
                    }
                }
                // A server value of 0 means limited; any other value means unlimited.
                data.isLimitBoss = info.isLimitBoss != 0 ? false : true;
                if (data.isLimitBoss)
                {
                    m_LimitBossinfos.Add(data);
                }
                else
                {
                    m_NoLimitBossinfos.Add(data);
                }
            }
        }

        /// <summary>
        /// 获取野外Boss信息
        /// </summary>
        private void SendGetYewaibossInfo(NetCustom customData)
        {
            CSGetYewaiBossInfo send = new CSGetYewaiBossInfo();
            // The caller's data is registered under the response opcode, and
            // OnSendGetYewaibossInfo takes it back out with GetDataAndRemove.
            SocketNetCustomDic.Instance.AddData(OpDefine.SCGetYewaiBossInfo, customData);
            MainSocketController.Instance.Send(OpDefine.CSGetYewaiBossInfo, send,
                OpDefine.SCGetYewaiBossInfo, OnSendGetYewaibossInfo);
        }

        private uint OnSendGetYewaibossInfo(object ipacket, bool success)
        {
            // Taken before the success check, so the entry is removed on both paths and passed to
            // HandleNetError on failure.
            NetCustom customData = SocketNetCustomDic.Instance.GetDataAndRemove(OpDefine.SCGetYewaiBossInfo);
            if (success)
            {
                SCGetYewaiBossInfo receive = (SCGetYewaiBossInfo)ipacket;
                // All manager state is updated before the delegate runs, so the callback sees the
                // new lists, count, strings and periods; the delegate gets 0 and null as its first
                // two arguments.
                InitYewaiBossData(receive.infos);
                m_limitNoRefreshTime = receive.limitNoRefrehTime;
                m_NolimitNoRefreshTime = receive.nolimitNoRefrehTime;
                m_LimitBossLeftCount = receive.leftGetCount;
                InitRefreshTime(receive.doubleRewardTime);

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(0, null, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(customData);
            }
            return 0;
        }

        public void InitRefreshTime(List<CysaVel.PB.TimePeroid> data)
        {
            // Replaces the periods with copies of the server's start and end values, kept in the
            // server's order, which decides which match DouleRewardTime returns first.
            m_DoubleTimes = new List<DoubleRewardTime>();
            foreach (TimePeroid info in data)
            {
                DoubleRewardTime ttemp = new DoubleRewardTime();
                ttemp.startTime = info.startTime;
                ttemp.endTime = info.endTime;
                m_DoubleTimes.Add(ttemp);
            }
        }
        #endregion
    }
}
