/*
 * Holds one gift tier of the consume activity, copied field by field from a message entry, with
 * its rewards rebuilt as ConsumeItem objects in message order. ConsumeData creates one per entry.
 * UIConsumeCell reads isSatisfy and isReceive to pick the button state and turns rechargeGiftItem
 * into icons.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ConsumeInfo
    {
        //活动消费id
        public int consumeGiftId { get; set; }
        //可消费礼包描述
        public string consumeGiftDescribe { get; set; }
        //领取状态，只能领取一次
        public bool isReceive { get; set; }
        //此礼包所需要的消费数
        public int needConsumeNum { get; set; }
        //是否已满足可领取条件
        public bool isSatisfy { get; set; }
        //领取物品列表
        public List<ConsumeItem> rechargeGiftItem { get; set; }

        public void InitData(CysaVel.PB.ActivityConsumeGiftInfo info)
        {
            consumeGiftId = info.consumeGiftId;
            consumeGiftDescribe = info.consumeGiftDescribe;
            isReceive = info.isReceive;
            needConsumeNum = info.needConsumeNum;
            isSatisfy = info.isSatisfy;
            // The list is recreated on each call, so initialising the object again replaces its
            // rewards rather than adding to them.
            rechargeGiftItem = new List<ConsumeItem>();
            for (int i = 0; i != info.rechargeGiftItem.Count; i++)
            {
                ConsumeItem rewardInfo = new ConsumeItem();
                rechargeGiftItem.Add(rewardInfo);
                rewardInfo.InitData(info.rechargeGiftItem[i]);
            }
        }
    }
}
