/*
 * Client-side manager for each hero's TongXuan entries. It is a lazily created singleton that
 * keeps one shared TongXuanInfo, builds a hero's TongXuan set from dictionary data overlaid with
 * server records, and sends the main-info, level-up and reset HTTP requests. Each public request
 * wraps the caller's delegate and data in a NetCustom. The matching reply handler updates hero or
 * shared state, then invokes that delegate with 0 as its first argument; failed replies go to
 * LogicCommon.HandleNetError instead. m_tongXuanInfo stays null until a main-info reply succeeds
 * or SetTongXuanLevelSection runs, so readers must allow for null.
 */
using System.Collections.Generic;
using CysaVel.PB;
using Battle;

namespace CysaVel
{
    public class TongXuanManager
    {
        static TongXuanManager m_instance;

        TongXuanInfo m_tongXuanInfo;

        /*静态成员*/

        #region 静态成员

        public static TongXuanManager Instance
        {
            // The first access builds the instance and runs Init; Release clears it, so the next
            // access builds a fresh one.
            get
            {
                if (m_instance == null)
                {
                    m_instance = new TongXuanManager();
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

        #endregion

        private void Init()
        {
        }

        private void Destory()
        {
        }

        public TongXuanInfo TongXuanInfo
        {
            get { return m_tongXuanInfo; }
        }

        /// <summary>
        /// Returns null when HeroManager does not know the hero or the hero has no TongXuan with
        /// this id.
        /// </summary>
        public TongXuan GetTongXuan(int heroId, int id)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                if (hero.TongXuan.ContainsKey(id))
                {
                    return hero.TongXuan[id];
                }
            }

            return null;
        }

        /// <summary>
        /// Rounds level up to a whole number of sections and never returns less than 1. With
        /// LevelSection 10, level 25 gives 2 full sections plus remainder 5, so 3; level 20 gives
        /// exactly 2; level 0 gives 0, which is raised to 1.
        /// </summary>
        public int GetLevelSectionByLevel(int level)
        {
            int countryBig = 0;
            int countrySmall = 0;
            // Without info, or with a LevelSection that is not positive, both parts stay 0 and the
            // result falls back to 1.
            if (m_tongXuanInfo != null && m_tongXuanInfo.LevelSection > 0)
            {
                countryBig = level / m_tongXuanInfo.LevelSection;
                countrySmall = level % m_tongXuanInfo.LevelSection;
            }

            int countryType = countryBig + (countrySmall > 0 ? 1 : 0);
            if (countryType <= 0)
            {
                countryType = 1;
            }

            return countryType;
        }

        /// <summary>
        /// True as soon as any TongXuan of the hero has a level above 0; false for an unknown hero
        /// or when every level is 0.
        /// </summary>
        public bool IsCanReset(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            if (hero != null)
            {
                Dictionary<int, TongXuan>.Enumerator iter = hero.TongXuan.GetEnumerator();
                while (iter.MoveNext())
                {
                    if (iter.Current.Value.Level > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the unlock text from the type name, a space, the localized level label and
        /// needLevel. When xinjueLevel is above 0 it then adds a space-separated localized
        /// requirement followed by that level. An unknown type leaves only the second part, which
        /// then starts with a space.
        /// </summary>
        public string GetUnlockDecs(DictTongxuanLevelUnlock.Model unlockModel)
        {
            if (unlockModel == null)
            {
                return string.Empty;
            }

            System.Text.StringBuilder conBuilder = new System.Text.StringBuilder();
            DictTongxuanType.Model model = DictDataManager.Instance.dictTongxuanType.GetModel(unlockModel.type);
            if (model != null)
            {
                conBuilder.Append(model.name);
                conBuilder.Append(" ");
                conBuilder.Append(LanguageManager.Instance.GetText("TongXuan", "tongXuanLevel"));
                conBuilder.Append(unlockModel.needLevel);
            }

            if (unlockModel.xinjueLevel > 0)
            {
                conBuilder.Append(" ");
                conBuilder.Append(LanguageManager.Instance.GetText("TongXuan", "xingjue"));
                conBuilder.Append(" ");
                conBuilder.Append(LanguageManager.Instance.GetText("TongXuan", "xingjueStar"));
                conBuilder.Append(unlockModel.xinjueLevel);
            }

            return conBuilder.ToString();
        }

        /// <summary>
        /// Builds the full set for one hero: one default TongXuan per dictionary model, keyed by
        /// Id, keeping the first model when two share an Id. Server records for this hero then
        /// overwrite matching entries. Records for other heroes, or for ids absent from the
        /// dictionary, are ignored, and a null list leaves every entry at its defaults.
        /// </summary>
        public Dictionary<int, TongXuan> GenerateHeroTongXuans(int heroId, List<InstTongXuanInfo> instTongXuanInfos)
        {
            Dictionary<int, TongXuan> allTongXuans = new Dictionary<int, TongXuan>();
            foreach (DictTongxuan.Model model in DictDataManager.Instance.dictTongxuan.Dict.Values)
            {
                TongXuan tongXuan = new TongXuan();
                tongXuan.InitData(heroId, model);
                if (!allTongXuans.ContainsKey(tongXuan.Id))
                {
                    allTongXuans.Add(tongXuan.Id, tongXuan);
                }
            }

            if (instTongXuanInfos != null)
            {
                foreach (InstTongXuanInfo instTongXuanInfo in instTongXuanInfos)
                {
                    if (instTongXuanInfo.heroId == heroId)
                    {
                        if (allTongXuans.ContainsKey(instTongXuanInfo.id))
                        {
                            allTongXuans[instTongXuanInfo.id].InitData(instTongXuanInfo);
                        }
                    }
                }
            }

            return allTongXuans;
        }

        /// <summary>
        /// Requests the main info; the reply initializes or updates the shared TongXuanInfo and
        /// passes it to callBack.
        /// </summary>
        public void TongXuanMain(int heroId, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpTongxuanMain(heroId, custom);
        }

        /// <summary>
        /// Requests one level-up. The reply writes the new level into the hero's TongXuan,
        /// recomputes its attributes, refreshes the hero and passes that TongXuan to callBack.
        /// </summary>
        public void TongXuanLevelUp(int heroId, int tongxuanId, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpTongxuanLevelUp(heroId, tongxuanId, custom);
        }

        /// <summary>
        /// customData must be the hero id as a boxed int, because the reset reply handler casts
        /// customObj back to int to find the hero whose entries it clears.
        /// </summary>
        public void TongXuanReset(int heroId, LogicDelegate callBack, object customData)
        {
            NetCustom custom = new NetCustom();
            custom.customDelegate = callBack;
            custom.customObj = customData;

            SendHttpTongxuanReset(heroId, custom);
        }

        /// <summary>
        /// Creates the shared info on demand, so the section size can be set before any main-info
        /// reply arrives.
        /// </summary>
        public void SetTongXuanLevelSection(int levelSection)
        {
            if (m_tongXuanInfo == null)
            {
                m_tongXuanInfo = new TongXuanInfo();
            }

            m_tongXuanInfo.SetLevelSection(levelSection);
        }

        /* 协议 */

        private void SendHttpTongxuanMain(int heroId, NetCustom custom)
        {
            // 构造数据包
            CSTongxuanMainInfo msg = new CSTongxuanMainInfo();
            msg.heroId = heroId;

            // 发送数据包
            NetManager.Instance.SendHttp(OpDefine.CSTongxuanMainInfo, msg, OnSendHttpTongxuanMain, custom);
        }

        /// <summary>
        /// Only the first successful reply builds the shared info with Init; later replies go to
        /// UpdateInfo on the same object.
        /// </summary>
        private void OnSendHttpTongxuanMain(ReceivedPacket receiveData, bool bSuccess)
        {
            // 获取数据包
            NetCustom custom = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCTongxuanMainInfo msg = (SCTongxuanMainInfo) receiveData.GetPacketBody(OpDefine.SCTongxuanMainInfo);
                if (m_tongXuanInfo == null)
                {
                    m_tongXuanInfo = new TongXuanInfo();
                    m_tongXuanInfo.Init(msg);
                }
                else
                {
                    m_tongXuanInfo.UpdateInfo(msg);
                }

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate) custom.customDelegate)(0, m_tongXuanInfo, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        private void SendHttpTongxuanLevelUp(int heroId, int tongxuanId, NetCustom custom)
        {
            // 构造数据包
            CSTongxuanUpLevel msg = new CSTongxuanUpLevel();
            msg.heroId = heroId;
            msg.tongxuanId = tongxuanId;

            // 发送数据包
            NetManager.Instance.SendHttp(OpDefine.CSTongxuanUpLevel, msg, OnSendHttpTongxuanLevelUp, custom);
        }

        private void OnSendHttpTongxuanLevelUp(ReceivedPacket receiveData, bool bSuccess)
        {
            // 获取数据包
            NetCustom custom = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCTongxuanUpLevel msg = (SCTongxuanUpLevel) receiveData.GetPacketBody(OpDefine.SCTongxuanUpLevel);

                // The entry is looked up by the hero and id carried in the reply, not by the
                // values sent in the request.
                var tongxuan = GetTongXuan(msg.tongXuanInfo.heroId, msg.tongXuanInfo.id);
                if (tongxuan != null)
                {
                    tongxuan.UpdateData(msg.tongXuanInfo.level);
                    tongxuan.UpdateAttribute();
                }

                Hero hero = HeroManager.Instance.GetHero(tongxuan.HeroId);
                HeroManager.Instance.RefreshOthers(hero);

                if (custom.customDelegate != null)
                {
                    ((LogicDelegate) custom.customDelegate)(0, tongxuan, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

        private void SendHttpTongxuanReset(int heroId, NetCustom custom)
        {
            // 构造数据包
            CSTongxuanReset msg = new CSTongxuanReset();
            msg.heroId = heroId;

            // 发送数据包
            NetManager.Instance.SendHttp(OpDefine.CSTongxuanReset, msg, OnSendHttpTongxuanReset, custom);
        }

        private void OnSendHttpTongxuanReset(ReceivedPacket receiveData, bool bSuccess)
        {
            // 获取数据包
            NetCustom custom = (NetCustom) receiveData.userCustomData;
            if (bSuccess)
            {
                SCTongxuanReset msg = (SCTongxuanReset) receiveData.GetPacketBody(OpDefine.SCTongxuanReset);

                int heroId = (int)custom.customObj;
                Hero hero = HeroManager.Instance.GetHero(heroId);

                // Every entry of the hero drops to level 0 and recomputes its attributes before
                // the hero is refreshed once.
                foreach (TongXuan tongXuan in hero.TongXuan.Values)
                {
                    tongXuan.UpdateData(0);
                    tongXuan.UpdateAttribute();
                }

                HeroManager.Instance.RefreshOthers(hero);

                // The reset time is stored only when the shared info already exists.
                if (m_tongXuanInfo != null)
                {
                    m_tongXuanInfo.UpdateResetTime(msg.resetTime);
                }

                // Items returned by the reset are converted into a Reward list, which becomes the
                // callback's data argument.
                List<Reward> resetReturnRewards = Reward.GenrateRewardList(msg.resetReturnItem);
                if (custom.customDelegate != null)
                {
                    ((LogicDelegate) custom.customDelegate)(0, resetReturnRewards, custom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, custom);
            }
        }

    }
}
