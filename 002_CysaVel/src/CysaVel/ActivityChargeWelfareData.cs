/*
 * Copies the SCMonthStatus message into a client object. The object holds two parallel field sets
 * numbered 1 and 2, each with an end time, a status string and several diamond amounts, plus a
 * payment rate and a filtered list of payment entries. InitData copies the scalar fields one to
 * one and then builds a PaymentInfoClient for each payment entry in the message.
 */
using CysaVel;
using CysaVel.PB;
using System.Collections.Generic;

namespace CysaVel
{
    public class ChargeWelfareData
    {
        public long month1EndTime { get; set; }
        public long month2EndTime { get; set; }
        public string month1Status { get; set; }
        public string month2Status { get; set; }
        public int once1Diamond { get; set; }
        public int claimed1Diamond { get; set; }
        public int all1Diamond { get; set; }
        public int once2Diamond { get; set; }
        public int claimed2Diamond { get; set; }
        public int all2Diamond { get; set; }
        public int needDiamond1 { get; set; }
        public int needDiamond2 { get; set; }
        public float paymentRate { get; set; }
        public List<PaymentInfoClient> monthList { get; set; }

        public void InitData(SCMonthStatus msg)
        {
            month1EndTime = msg.month1EndTime;
            month2EndTime = msg.month2EndTime;
            month1Status = msg.month1Status;
            month2Status = msg.month2Status;
            once1Diamond = msg.once1Diamond;
            claimed1Diamond = msg.claimed1Diamond;
            all1Diamond = msg.all1Diamond;
            once2Diamond = msg.once2Diamond;
            claimed2Diamond = msg.claimed2Diamond;
            all2Diamond = msg.all2Diamond;
            needDiamond1 = msg.needDiamond1;
            needDiamond2 = msg.needDiamond2;
            paymentRate = msg.paymentRate;
            monthList = new List<PaymentInfoClient>();
            // Every entry is converted first and kept only if its paymentType is exactly "month1"
            // or "month2". Other types are dropped, so monthList can be shorter than msg.monthList
            // or empty. The string comparison is case-sensitive.
            for (int i = 0; i != msg.monthList.Count; ++i)
            {
                PaymentInfoClient payment = new PaymentInfoClient();
                payment.InitData(msg.monthList[i]);
                if (payment.paymentType == "month1" || payment.paymentType == "month2")
                {
                    monthList.Add(payment);
                }
            }
        }
    }

    /// <summary>
    /// Plain copy of one payment entry; paymentType is the field that ChargeWelfareData filters on.
    /// </summary>
    public class PaymentInfoClient
    {
        public double money { get; set; }
        public long charge { get; set; }
        public long free { get; set; }
        public string paymentType { get; set; }

        public void InitData(PB.PaymentInfo info)
        {
            money = info.money;
            free = info.free;
            charge = info.charge;
            paymentType = info.paymentType;
        }
    }
}
