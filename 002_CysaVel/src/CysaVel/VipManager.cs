/*
 * Answers VIP questions for the current player from dictionary tables: level thresholds, per-level
 * right parameters and their display text, gift rewards, whether a gift can be bought, and the
 * chat name color. A lazily created singleton holds the only mutable state: the set of bought gift
 * ids and a multicast callback. Both are replaced or fired when a buy-gift HTTP reply arrives. The
 * bought set starts null, so InitHaveBuyVipGiftIds or UpdateHaveBuyVipGiftIds must run before
 * IsHaveBuyVipGift or IsHaveGiftCanBuy. Right parameters are stored as one string per VIP level,
 * indexed by level, and are converted or formatted on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using LitJson;
using CysaVel.UI;
using CysaVel.PB;
namespace CysaVel
{
    public class VipManager
    {
        /// <summary>
        /// Created on first access to Instance and cleared by Release; the next access builds a
        /// fresh object whose bought-gift set is null again.
        /// </summary>
        static VipManager m_instance = null;
        /// <summary>
        /// Stays null until InitHaveBuyVipGiftIds or UpdateHaveBuyVipGiftIds runs. Each call
        /// replaces the whole set rather than merging into it, and duplicate ids in the input
        /// collapse to one entry.
        /// </summary>
        private HashSet<int> m_haveBuyVipGiftIds;
        /// <summary>
        /// Multicast delegate fired after every successful buy-gift reply, once per registration,
        /// so a callback registered twice runs twice.
        /// </summary>
        Void_Void m_buyVipGift_callBack;

        public VipManager()
        {
           
        }

        public static VipManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // Init runs right after construction and before the instance is first
                    // returned.
                    m_instance = new VipManager();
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

        void Destory()
        {

        }

        public void InitHaveBuyVipGiftIds(List<int> vipGiftIds)
        {
            // The HashSet constructor copies the ids, so later changes to the caller's list do not
            // affect lookups.
            m_haveBuyVipGiftIds = new HashSet<int>(vipGiftIds);
        }

        public void UpdateHaveBuyVipGiftIds(List<int> vipGiftIds)
        {
            m_haveBuyVipGiftIds = new HashSet<int>(vipGiftIds);
        }

        public void RegisterBuyVipGift(Void_Void callBack)
        {
            // Adding with += keeps earlier subscribers. Removing a callback that was never added
            // with -= leaves the delegate unchanged.
            m_buyVipGift_callBack += callBack;
        }

        public void UnRegisterBuyVipGift(Void_Void callBack)
        {
            m_buyVipGift_callBack -= callBack;
        }

        #region Vip相关接口
      
        /// <summary>
        /// 当前玩家Vip等级  
        /// </summary>
        public int CurPlayerVipLevel
        {
            get
            { 
                // Reads through to UserManager on every access; nothing is cached here.
                return UserManager.Instance.CurPlayer.VipLevel;
            }
        }

        /// <summary>
        /// 玩家一共充值红宝石数量
        /// </summary>
        public long RechargeRuby
        {
            get 
            {
                return UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.RechargeRuby);
            }
        }

        /// <summary>
        /// 获得Vip等级需求的充值数量
        /// </summary>
        public int GetNeedRechargeRubyForVipLevel(int vipLevel)
        { 
            // A level with no row in the VIP table yields 0 instead of failing.
            DictVip.Model model = GetVipModel(vipLevel);
            if(model != null)
            {
                return model.needRechargeRuby;
            }
            return 0;
        }

        /// <summary>
        /// 获得玩家可以看到最大Vip等级信息
        /// </summary>
        public int GetCanSeeMaxVipLv()
        {
            // Uses the current player's own row; if the current level has no row, the result is 0.
            DictVip.Model model = GetVipModel(CurPlayerVipLevel);
            if (model != null)
            {
                return model.canSeeVipLv;
            }
            return 0;
        }

        #endregion


        #region Vip字典相关
        public static DictVip.Model GetVipModel(int vipLevel)
        {
            return DictDataManager.Instance.dictVip.GetModel(vipLevel);
        }

        public static DictVipGift.Model GetVipGiftModel(int vipGiftId)
        {
            return DictDataManager.Instance.dictVipGift.GetModel(vipGiftId);
        }

        public static DictVipRight.Model GetVipRightModel(int vipRight)
        {
            return DictDataManager.Instance.dictVipRight.GetModel(vipRight);
        }

        public static int GetMaxVipLevel()
        {
            return DictDataManager.Instance.dictVip.GetVipMaxLevel();
        }
        #endregion



        #region Vip Right特权信息
        /// <summary>
        /// 获得Vip特权参数
        /// </summary>
        public string GetVipRight(DictVipRightEnum vipRightEnum,int vipLevel = -1)
        {
            // A value of -1 means the current player's level; every typed getter below passes this
            // default through.
            if (vipLevel == -1)
            {
                vipLevel = CurPlayerVipLevel;
            }
            DictVipRight.Model model = GetVipRightModel((int)vipRightEnum);
            if (model != null)
            {
                // The parameter list must hold one entry per level from 0 through the max, so a
                // max level of 15 needs 16 entries. On a mismatch the row is logged and the empty
                // string is returned instead of indexing.
                if (model.vipParams.Count != GetMaxVipLevel() +1)
                {
                    LogFact.Inst().LogError("Vip特权表：id=" + model.id + "参数个数和vip等级数不相符合");
                }
                else
                {
                    // Indexes by level directly, so vipLevel is expected to lie in 0 through the
                    // max level.
                    return model.vipParams[vipLevel];
                }
            }
            return string.Empty;
        }

        public string GetVipRight_StringValue(DictVipRightEnum VipRightEnum,int vipLevel = -1)
        {
            string vipRightParam = GetVipRight(VipRightEnum,vipLevel);
            return vipRightParam;
        }

        public int GetVipRight_IntValue(DictVipRightEnum vipRightEnum,int vipLevel = -1)
        {
             string vipRightParam = GetVipRight(vipRightEnum,vipLevel);
            return Convert.ToInt(vipRightParam); 
        }

        public double GetVipRight_DoubleValue(DictVipRightEnum vipRightEnum,int vipLevel = -1)
        {
            string vipRightParam = GetVipRight(vipRightEnum,vipLevel);
            return Convert.ToDouble(vipRightParam);
        }
        public bool GetVipRight_BoolValue(DictVipRightEnum vipRightEnum,int vipLevel = -1)
        {
            string vipRightParam = GetVipRight(vipRightEnum,vipLevel);
            // Only a parameter that converts to exactly 1 counts as true; 0, 2 or any other value
            // gives false.
            int iValue = Convert.ToInt(vipRightParam);
            return (iValue == 1);
            
        }

        /// <summary>
        /// Builds a level's description lines in a fixed order. First comes the gift line if that
        /// level has a gift, then the rights that changed from the previous level sorted by their
        /// table sort value, then a line pointing to the previous level's rights.
        /// </summary>
        public List<string> GetVipRightDesc(int vipLevel)
        {
            List<string> vipRightDescList = new List<string>();
            // Passes the VIP level as the gift id, matching the identity mapping in GetVipGiftId.
            string vipGiftDesc = GetVipGiftDesc((vipLevel));
            if (vipGiftDesc.Length > 0)
            {
                vipRightDescList.Add(vipGiftDesc);
            }

            List<string> vipRightDescList2 = GetCurVipRightDesc(vipLevel);
            vipRightDescList.AddRange(vipRightDescList2);

            string preVipRight = GetPreVipRight(vipLevel);
            if (preVipRight.Length > 0)
            {
                vipRightDescList.Add(preVipRight);
            }
            return vipRightDescList;
        }

        public string GetVipGiftDesc(int vipLevel)
        {
            DictVipGift.Model vipGiftModel = GetVipGiftModel(vipLevel);
            if (vipGiftModel == null)
            {
                return string.Empty;
            }
            string desc = string.Empty;
            // The result reads as name:desc. A level with no gift row gives an empty string, which
            // GetVipRightDesc leaves out of the list.
            desc += vipGiftModel.name;
            desc += ":";
            desc += vipGiftModel.desc;
            return desc;
        }

        public string GetPreVipRight(int vipLevel)
        {
            // Level 1 gets no previous-rights line. For level 4, the localized format is filled
            // with 3.
            if (vipLevel == 1)
            {
                return string.Empty;
            }

            string format = LanguageManager.Instance.GetText("payment", "preVipRight");
            return string.Format(format, (vipLevel - 1));
        }

        List<string> GetCurVipRightDesc(int vipLevel)
        {
            List<string> vipRightDescList = new List<string>();
            List<VipRightDescInfo> tempVipRightDescList = new List<VipRightDescInfo>();
            // Walks every right in the table and describes only those whose parameter differs from
            // the previous level's, so each level lists what it adds or changes.
            foreach (DictVipRight.Model model in DictDataManager.Instance.dictVipRight.Dict.Values)
            {
                if(IsVipRightDescShow((DictVipRightEnum)(model.id), vipLevel, model.vipParams)==false)
                {
                    continue;
                }
                // Formatting can still return an empty string, for example an open-type right
                // whose parameter is not 1; such rights are skipped.
                string desc = GetVipRightDesc((DictVipRightEnum)(model.id), model.vipParams[vipLevel]);
                if (desc.Length == 0)
                {
                    continue;
                }
                VipRightDescInfo info = new VipRightDescInfo();
                info.type = (DictVipRightEnum)model.id;
                info.sort = model.sort;
                info.desc = desc;
                tempVipRightDescList.Add(info);
            }

            // Orders by the sort column ascending, so sort values 3 and 1 come out as 1 then 3.
            // List.Sort is not stable, so equal sort values may end up in either order.
            tempVipRightDescList.Sort(delegate(VipRightDescInfo info1, VipRightDescInfo info2)
            {
                    return (info1.sort - info2.sort);
            });

            for (int i = 0; i < tempVipRightDescList.Count; i++)
            {
                vipRightDescList.Add(tempVipRightDescList[i].desc);
            }
            return vipRightDescList;
        }

        /// <summary>
        /// Every right type falls to the default branch. A right is shown when its string at vipLv
        /// differs from the one at vipLv - 1, compared as text, so "5" and "05" count as different.
        /// </summary>
        bool IsVipRightDescShow(DictVipRightEnum type,int vipLv,List<string> vipParams)
        {
            switch (type)
            {
                default:
                    {
                        string cur = vipParams[vipLv];
                        string pre = vipParams[vipLv - 1];
                        return (cur.CompareTo(pre) != 0);
                    }
            }
        }

        /// <summary>
        /// Holds one right's formatted line and its sort key until the list is ordered.
        /// </summary>
        class VipRightDescInfo
        {
            public DictVipRightEnum type;
            public string desc;
            public int sort;
        }
		

        /// <summary>
        /// Chooses a formatter from the row's paramType string. Both count and value substitute the
        /// raw parameter into the desc format, and an unknown type is logged and yields an empty
        /// line.
        /// </summary>
        string GetVipRightDesc(DictVipRightEnum vipRight, string param)
        {
            DictVipRight.Model model = GetVipRightModel((int)vipRight);
            if (model == null)
            {
                return string.Empty;
            }
            if (model.paramType.CompareTo("count") == 0)
            {
                return GetVipRightDesc_Value(model.desc, param);
            }
            else if (model.paramType.CompareTo("value") == 0)
            {
                return GetVipRightDesc_Value(model.desc, param);
            }
            else if (model.paramType.CompareTo("time") == 0)
            {
                return GetVipRightDesc_Time(model.desc, param);
            }
            else if (model.paramType.CompareTo("percent") == 0)
            {
                return GetVipRightDesc_Percent(model.desc, param);
            }
            else if (model.paramType.CompareTo("open") == 0)
            {
                return GetVipRightDesc_Open(model.desc, param);
            }
            else if (model.paramType.CompareTo("other") == 0)
            {
                return GetVipRightDesc_Other(vipRight, param);
            }
            else
            {
                LogFact.Inst().LogError("GetVipRightDesc Not Support ParamType:" + model.paramType);
                return string.Empty;
            }
        }

        string GetVipRightDesc_Value(string descFormat, string param)
        {
            return string.Format(descFormat, param);
        }

        string GetVipRightDesc_Time(string descFormat, string param)
        {
            // Parses the parameter as an integer and lets UICommon.TimeDescFormat render it before
            // substitution into the format.
            int iTime = Convert.ToInt(param);
            return string.Format(descFormat, UICommon.TimeDescFormat(iTime));
        }

        string GetVipRightDesc_Percent(string descFormat, string param)
        {
            // Scales a fraction to a percentage. If MathsTools.IsInt accepts the result, it prints
            // with no decimals, so 0.25 gives 25%; otherwise it prints one decimal, so 0.125 gives
            // 12.5%.
            double value = Convert.ToDouble(param) * 100;
            string strValue = string.Empty;
            if (MathsTools.IsInt(value))
            {
                strValue = string.Format("{0}",(int)value) + "%";
            }
            else
            {
                strValue = string.Format("{0:F1}", value) + "%";
            }
            return string.Format(descFormat, strValue);
        }

        string GetVipRightDesc_Open(string descFormat, string param)
        {
            // Only the exact string 1 shows the right's text, unchanged; any other value hides the
            // line.
            if (param.CompareTo("1") == 0)
            {
                return descFormat;
            }

            return string.Empty;
        }

        string GetVipRightDesc_Other(DictVipRightEnum vipRight, string param)
        {
            // Only ChatTitleColor has a case here; any other right typed as other produces an
            // empty line.
            switch (vipRight)
            {
                case DictVipRightEnum.ChatTitleColor:
                    {
                        int iValue = Convert.ToInt(param);
                        if (iValue == 0) //0不显示
                        {
                            return string.Empty;
                        }

                        DictVipRight.Model vipModel = GetVipRightModel((int)vipRight);
                        // The parameter is an id in the chat name color table. The row's colorName
                        // fills the right's description format, and a missing row hides the line.
                        DictVipChatNameColor.Model dictVipChatNameModel = DictDataManager.Instance.dictVipChatNameColor.GetModel(iValue);
                        if (dictVipChatNameModel != null)
                        {
                            return string.Format(vipModel.desc, dictVipChatNameModel.colorName);
                        }

                        return string.Empty;

                    }
            }
            return string.Empty;
        }

        #endregion


        #region VipGift礼包信息

        /// <summary>
        /// 获得Vip礼包奖励物品
        /// </summary>
        public List<Reward> GetVipGiftRewards(int vipGiftId)
        {
            // A missing gift gives an empty list, not null.
            List<Reward> rewardList = new List<Reward>();
            DictVipGift.Model vipGiftModel = GetVipGiftModel(vipGiftId);
            if (vipGiftModel != null)
            {
                // classIds, objIds and nums are parallel lists, and element i of each forms reward
                // i. Any length mismatch is logged and no rewards are returned.
                if (vipGiftModel.classIds.Count != vipGiftModel.objIds.Count ||
                    vipGiftModel.classIds.Count != vipGiftModel.nums.Count)
                {
                    LogFact.Inst().LogError(string.Empty);
                }
                else
                {
                    for (int i = 0; i < vipGiftModel.classIds.Count; i++)
                    { 
                        Reward item = new Reward(vipGiftModel.classIds[i],vipGiftModel.objIds[i],vipGiftModel.nums[i]);
                        rewardList.Add(item);
                    }
                }
            }
            return rewardList;
        }

        public int GetVipGiftId(int vipLevel)
        {
            //vipLevel和vipGiftId对应，用VipGeftId算法下
            return vipLevel;
        }

        public bool IsCanBuyVipGift(int vipGiftId, int vipLevel = -1)
        {
            if (vipLevel == -1)
            {
                vipLevel = CurPlayerVipLevel;
            }
            // A gift is open once the level reaches its id, so at level 5 gifts 1 through 5 pass
            // and gift 6 does not.
            return vipLevel >= vipGiftId;
        }

        public bool IsHaveBuyVipGift(int vipGiftId)
        {
            // Reads the bought set, so one of the set-replacing methods must have run first.
            if (m_haveBuyVipGiftIds.Contains(vipGiftId))
            {
                return true;
            }
            return false;
        }

        public bool IsHaveGiftCanBuy()
        {
            // Checks each level from 1 up to the current one and stops at the first gift that is
            // both unbought and affordable; level 0 is never checked.
            for (int i = 1; i <= CurPlayerVipLevel; i++)
            {
                if (IsHaveGiftCanBuy(i))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsHaveGiftCanBuy(int vipLv)
        {
            if (vipLv > CurPlayerVipLevel)
            {
                return false;
            }
            int iVipGiftID = GetVipGiftId(vipLv);
            if (!IsHaveBuyVipGift(iVipGiftID))
            {
                // An unbought gift counts only when its curCost is at most the player's Ruby
                // balance, not the recharge total. For example, a cost of 300 against 299 Ruby
                // returns false.
                int iCost = GetVipGiftModel(iVipGiftID).curCost;
                if (iCost <= UserManager.Instance.CurPlayer.GetEconomyValue(EconomyEnum.Ruby))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps the caller's delegate and data in a NetCustom, so the reply handler can hand them
        /// back unchanged.
        /// </summary>
        public void BuyVipGift(int vipGiftId, LogicDelegate callBack, object customData)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;
            SendHttpBuyVipGift(vipGiftId, netCustom);
        }

        void SendHttpBuyVipGift(int vipGiftId, NetCustom netCustom)
        {
            CSBuyVipGift msg = new CSBuyVipGift();
            msg.vipGiftId = vipGiftId;
            NetManager.Instance.SendHttp(OpDefine.CSBuyVipGift, msg,
                new HttpHandler(this.OnSendHttpBuyVipGift),
                netCustom, true, true, NetManager.SEND_TYR_COUNT);
        }
        void OnSendHttpBuyVipGift(ReceivedPacket receiveData, bool bSuccess)
        {
            // Recovers the NetCustom that was attached to the request at send time.
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                SCBuyVipGift recvMsg = (SCBuyVipGift)receiveData.GetPacketBody(OpDefine.SCBuyVipGift);
                //状态更新
                this.UpdateHaveBuyVipGiftIds(recvMsg.haveBuyVipGiftIds);
                // The bought set is replaced with the server's full list before the granted
                // objects are refreshed, so listeners fired next already see the new state.
                HeroManager.Instance.UpdateSingleObjects(recvMsg.detailInfo);
                // Registered listeners run first. The per-call delegate runs after them and
                // receives SUCCESS, the reply's detail info and the original custom data.
                if (m_buyVipGift_callBack != null)
                {
                    m_buyVipGift_callBack();
                }
                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate)).Invoke(LogicCommon.SUCCESS, recvMsg.detailInfo, netCustom.customObj);
                }
            }
            else
            {
                // On failure the same NetCustom goes to LogicCommon.HandleNetError, and neither
                // the bought set nor the listeners are touched.
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
        #endregion

        #region Vip聊天昵称颜色
        /// <summary>
        /// 昵称颜色
        /// </summary>
        public string GetVIPChatNameColor(int vipLevel = -1)
        {
            if (vipLevel == -1)
            {
                // Uses the same -1 default as GetVipRight, but reads the level straight from the
                // player.
                vipLevel = UserManager.Instance.CurPlayer.VipLevel;
            }

            // The ChatTitleColor right holds an id in the chat name color table, and that row's
            // color value is returned.
            int iColorId = GetVipRight_IntValue(DictVipRightEnum.ChatTitleColor, vipLevel);
            DictVipChatNameColor.Model dictVipChatNameModel = DictDataManager.Instance.dictVipChatNameColor.GetModel(iColorId);
            return dictVipChatNameModel.color;
        }
        #endregion
    }
}
