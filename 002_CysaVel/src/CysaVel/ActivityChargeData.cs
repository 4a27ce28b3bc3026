/*
 * Copies two server messages for recharge reward activities into plain client objects. One set is
 * for a single-recharge activity and a parallel set is for a cumulative-recharge activity. Each
 * top-level InitData walks the message's gift list, builds one per-gift object and has it copy its
 * own reward items, so a single call on the outer object builds the whole tree. Both sets have the
 * same shape and read gifts from the same ActivityRechargeGiftInfo message type; only the outer
 * message type differs.
 */
using CysaVel;
using CysaVel.PB;
using System.Collections.Generic;

//充值专属
namespace CysaVel
{
    /// <summary>
    /// State of the single-recharge activity as read by UIChargeOnceActivity: the gift tiers, the
    /// amount recharged so far, and the description text.
    /// </summary>
    public class ChargeOnceData
    {
        public List<ChargeOneceInfo> activityRechargeGiftInfo { get; set; }
        public long hasRechargeValue { get; set; }
        public string activityDescribe { get; set; }

        /// <summary>
        /// Assigns a new gift list on each call, so calling it again with a fresh message discards
        /// earlier rows instead of appending to them.
        /// </summary>
        public void InitData(SCAskActivityRechargeGift msg)
        {
            activityRechargeGiftInfo = new List<ChargeOneceInfo>();
            // The loop stops when i equals the count, so a message with zero gifts skips it and
            // leaves an empty list rather than null.
            for (int i = 0; i != msg.activityRechargeGiftInfo.Count; ++i)
            {
                ChargeOneceInfo info = new ChargeOneceInfo();
                activityRechargeGiftInfo.Add(info);
                info.InitData(msg.activityRechargeGiftInfo[i]);
            }

            hasRechargeValue = msg.hasRechargeValue;
            activityDescribe = msg.activityDescribe;
        }
    }

    /// <summary>
    /// One gift tier. The UI reads isSatisfy and isReceive to pick the button state and the sort
    /// order, and shows rechargeGiftItem as reward icons.
    /// </summary>
    public class ChargeOneceInfo
    {
        public int rechargeGiftId { get; set; }
        public string rechargeGiftDescribe { get; set; }
        public bool isReceive { get; set; }
        public int needRechargeNum { get; set; }
        public bool isSatisfy { get; set; }

        public List<ChargeOneceItem> rechargeGiftItem { get; set; }

        public void InitData(ActivityRechargeGiftInfo info)
        {
            rechargeGiftId = info.rechargeGiftId;
            rechargeGiftDescribe = info.rechargeGiftDescribe;
            isReceive = info.isReceive;
            needRechargeNum = info.needRechargeNum;
            isSatisfy = info.isSatisfy;
            // Built fresh on each call, like the outer list, so each tier owns its own item list.
            rechargeGiftItem = new List<ChargeOneceItem>();
            for (int i = 0; i != info.rechargeGiftItem.Count; ++i)
            {
                ChargeOneceItem item = new ChargeOneceItem();
                rechargeGiftItem.Add(item);
                item.InitData(info.rechargeGiftItem[i]);
            }
        }
    }

    public class ChargeOneceItem
    {
        public int classId { get; set; }
        public int objId { get; set; }
        public int number { get; set; }

        /// <summary>
        /// Copies the class id, object id and count; the UI cells turn these three values into both
        /// a Reward and an Item.
        /// </summary>
        public void InitData(SelectedItem item)
        {
            classId = item.classId;
            objId = item.objId;
            number = item.number;
        }
    }
}

//累计充值
namespace CysaVel
{
    /// <summary>
    /// Same shape as ChargeOnceData, but filled from the cumulative-recharge message and read by
    /// UIChargeAllActivity.
    /// </summary>
    public class ChargeAllData
    {
        public List<ChargeAllInfo> activityRechargeGiftInfo { get; set; }
        public long hasRechargeValue { get; set; }
        public string activityDescribe { get; set; }

        public void InitData(SCAskActivityCumulationRechargeGift msg)
        {
            activityRechargeGiftInfo = new List<ChargeAllInfo>();
            for (int i = 0; i != msg.activityRechargeGiftInfo.Count; ++i)
            {
                ChargeAllInfo info = new ChargeAllInfo();
                activityRechargeGiftInfo.Add(info);
                info.InitData(msg.activityRechargeGiftInfo[i]);
            }

            hasRechargeValue = msg.hasRechargeValue;
            activityDescribe = msg.activityDescribe;
        }
    }

    public class ChargeAllInfo
    {
        public int rechargeGiftId { get; set; }
        public string rechargeGiftDescribe { get; set; }
        public bool isReceive { get; set; }
        public int needRechargeNum { get; set; }
        public bool isSatisfy { get; set; }

        public List<ChargeAllItem> rechargeGiftItem { get; set; }

        /// <summary>
        /// Reads the same ActivityRechargeGiftInfo type as ChargeOneceInfo.InitData, so the two
        /// tier classes differ only in their item type.
        /// </summary>
        public void InitData(ActivityRechargeGiftInfo info)
        {
            rechargeGiftId = info.rechargeGiftId;
            rechargeGiftDescribe = info.rechargeGiftDescribe;
            isReceive = info.isReceive;
            needRechargeNum = info.needRechargeNum;
            isSatisfy = info.isSatisfy;
            rechargeGiftItem = new List<ChargeAllItem>();
            for (int i = 0; i != info.rechargeGiftItem.Count; ++i)
            {
                ChargeAllItem item = new ChargeAllItem();
                rechargeGiftItem.Add(item);
                item.InitData(info.rechargeGiftItem[i]);
            }
        }
    }

    public class ChargeAllItem
    {
        public int classId { get; set; }
        public int objId { get; set; }
        public int number { get; set; }

        public void InitData(SelectedItem item)
        {
            classId = item.classId;
            objId = item.objId;
            number = item.number;
        }
    }
}
