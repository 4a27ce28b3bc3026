/*
 * Turns the consume-activity reply into client objects. InitData builds a fresh ConsumeInfo list
 * in the message's order, with each entry filled by its own InitData, and then copies the consumed
 * total and the description.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class ConsumeData
    {
        //活动消费有序列表
        public List<ConsumeInfo> activityConsumeGiftInfo { get; set; }
        //已消费的量(钻石充值/引擎突破)
        public long hasConsumeValue { get; set; }
        //活动说明
        public string activityDescribe { get; set; }

        public void InitData(CysaVel.PB.SCAskActivityConsumeGift msg)
        {
            activityConsumeGiftInfo = new List<ConsumeInfo>();
            // The list is created anew on each call, so calling InitData again replaces the
            // earlier entries instead of appending to them.
            for (int i = 0; i != msg.activityConsumeGiftInfo.Count; i++)
            {
                ConsumeInfo info = new ConsumeInfo();
                activityConsumeGiftInfo.Add(info);
                info.InitData(msg.activityConsumeGiftInfo[i]);
            }
            hasConsumeValue = msg.hasConsumeValue;
            activityDescribe = msg.activityDescribe;
        }

        
    }
}
