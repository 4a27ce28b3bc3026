/*
 * Singleton front end for title actions on the current player. The Generate helpers build
 * standalone Title objects for display, not tied to the player's own title. Four public request
 * methods each wrap an optional callback and custom object in a NetCustom and pass it to
 * NetManager.SendHttp with a matching handler; the handler gets it back from
 * receiveData.userCustomData. On success each handler applies the reply to the player's Title or
 * to the red-dot manager, then calls the callback with 0, the title or reply, and the custom
 * object. On failure the packet and NetCustom go to LogicCommon.HandleNetError.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 称号管理
    /// </summary>
    public class TitleManager
    {
        private static TitleManager m_instance = null;

        public static TitleManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TitleManager();
                    m_instance.Init();
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Destory runs before the field is cleared; the next Instance access creates and
        /// initialises a new manager.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }

            m_instance = null;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public TitleManager() { }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {

        }

        private void Destory()
        {

        }

        // 获取玩家爵位信息
        public Title GetCurPlayerTitle()
        {
            // Read from CurPlayer on each call, so handlers always update the title object the
            // player currently holds.
            return UserManager.Instance.CurPlayer.MyTitle;
        }

        public Title GenerateNextTitle(int titleId)
        {
            int nextLevel = 0;

            // Clamps to the top id. Example with max 20: titleId 25 or 20 gives 20, and titleId 7
            // gives 8.
            if (titleId >= Title.GetMaxId())
            {
                nextLevel = Title.GetMaxId();
            }
            else
            {
                nextLevel = titleId + 1;
            }

            // A separate Title; its attribute and red-dot caches start empty and fill on first
            // read.
            Title title = new Title();
            title.InitData(nextLevel);

            return title;
        }

        public List<Title> GenerateAllTitle()
        {
            List<Title> titles = new List<Title>();

            // Assumes ids run 1..max without gaps; each Title gets the default shown flag true.
            int count = Title.GetMaxId();
            for (int i = 1; i <= count; i++)
            {
                Title title = new Title();
                title.InitData(i);
                titles.Add(title);
            }

            return titles;
        }

        public Title GenerateTitle(int id)
        {
            // Returns a Title with the given id; the id is not checked against the table.
            Title title = new Title();

            if (title != null)
            {
                title.InitData(id);
                return title;
            }

            return null;
        }

        // 爵位升级
        // 升级成功失败都走回调
        public void LevelUp(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom tempData = new NetCustom();
            tempData.customDelegate = callBack;
            tempData.customObj = customData;

            SendHttpLevelUp(tempData);
        }

        // 发送爵位显示状态请求
        // 设置成功失败都走回调
        public void ShowTitle(bool bShowTitle, LogicDelegate callBack = null, object customData = null)
        {
            NetCustom tempData = new NetCustom();
            tempData.customDelegate = callBack;
            tempData.customObj = customData;

            SendHttpShowTitle(bShowTitle, tempData);
        }

        // 发送热血俸禄刷新请求
        // 是否领取成功失败都走回调
        public void RefreshTitleDailyInfo(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom tempData = new NetCustom();
            tempData.customDelegate = callBack;
            tempData.customObj = customData;

            SendHttpRefreshTitleDailyInfo(tempData);
        }

        // 发送热血俸禄领取请求
        // 是否领取成功失败都走回调
        public void GetTitleDailySalary(LogicDelegate callBack = null, object customData = null)
        {
            NetCustom tempData = new NetCustom();
            tempData.customDelegate = callBack;
            tempData.customObj = customData;

            SendHttpGetTitleDailySalary(tempData);
        }

        ///===========================================
        public void SendHttpLevelUp(NetCustom customData)
        {
            CSUpdateTitle csData = new CSUpdateTitle();
            // The request carries no fields; the new title id comes back in SCUpdateTitle.
            NetManager.Instance.SendHttp(OpDefine.CSUpdateTitle,
                                          csData,
                                          OnSendHttpLevelUp,
                                          customData);
        }

        public void OnSendHttpLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCUpdateTitle data = (SCUpdateTitle)receiveData.GetPacketBody(OpDefine.SCUpdateTitle);

                Title title = GetCurPlayerTitle();
                // The shown flag is passed unchanged as old and new. UpdateData sets the new id,
                // recomputes title attributes and fires the TitleChange event.
                title.UpdateData(title.Id, data.titleId, title.Show, title.Show);
                // Hero attributes are rebuilt after the title's id and attributes have been
                // updated.
                UserManager.Instance.CurPlayer.UpdateAllHeroAttribute();

                // 称号上报
                SubmitHonor();

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(0, title, customData.customObj);
                }
            }
            else
            {
                // The failure path hands over both the packet and the NetCustom, and the callback
                // is not called here.
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        // 称号上报
        private void SubmitHonor()
        {
            Title curTitle = GetCurPlayerTitle();
            string str_levelId = curTitle.Id.ToString();
            string str_name = curTitle.Name;
            PlatformSDK.Instance.SubmitData_Obtain_Honor(str_levelId, str_name);
        }

        ///===========================================
        public void SendHttpShowTitle(bool bShowTitle, NetCustom customData)
        {
            CSChangeShowTitle csData = new CSChangeShowTitle();
            // The requested flag; the handler applies the flag the server returns instead.
            csData.showTitle = bShowTitle;
            NetManager.Instance.SendHttp(OpDefine.CSChangeShowTitle,
                                          csData,
                                          OnSendHttpShowTitle,
                                          customData);
        }

        public void OnSendHttpShowTitle(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCChangeShowTitle data = (SCChangeShowTitle)receiveData.GetPacketBody(OpDefine.SCChangeShowTitle);

                Title title = GetCurPlayerTitle();
                // Uses the server's showTitle rather than the value sent, and keeps the id, so the
                // event reports the same old and new id.
                title.UpdateShowState(title.Id, title.Id, title.Show, data.showTitle);

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(0, title, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        ///===========================================
        public void SendHttpRefreshTitleDailyInfo(NetCustom customData)
        {
            CSRefreshTitleDailyInfo csData = new CSRefreshTitleDailyInfo();
            NetManager.Instance.SendHttp(OpDefine.CSRefreshTitleDailyInfo,
                                          csData,
                                          OnSendHttpRefreshTitleDailyInfo,
                                          customData);
        }

        public void OnSendHttpRefreshTitleDailyInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCRefreshTitleDailyInfo data = (SCRefreshTitleDailyInfo)receiveData.GetPacketBody(OpDefine.SCRefreshTitleDailyInfo);

                Title title = GetCurPlayerTitle();
                // The same canReceive value is stored on the title and drives the salary red dot.
                title.UpdateDailySalary(data.canReceive);

                // 刷新刷新俸禄红点
                TipRedManager.Instance.UpdateDayJunGongTipRed(data.canReceive);

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(0, title, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }

        public void SendHttpGetTitleDailySalary(NetCustom customData)
        {
            CSGetTitleDailyReward csData = new CSGetTitleDailyReward();
            NetManager.Instance.SendHttp(OpDefine.CSGetTitleDailyReward,
                                          csData,
                                          OnSendHttpGetTitleDailySalary,
                                          customData);
        }

        public void OnSendHttpGetTitleDailySalary(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom customData = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                // The reply body is read and handed to the callback.
                SCGetTitleDailyReward data = (SCGetTitleDailyReward)receiveData.GetPacketBody(OpDefine.SCGetTitleDailyReward);

                // 刷新俸禄红点
                TipRedManager.Instance.UpdateDayJunGongTipRed(false);

                if (customData.customDelegate != null)
                {
                    ((LogicDelegate)customData.customDelegate)(0, data, customData.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, customData);
            }
        }
    }
}
