/*
 * Holds the shop's payable items, built from an SCGetPaymentInfo message. InitData wraps each
 * server entry in a PaymentItem and then ranks the one-time purchases by the rubies they give,
 * storing that rank in each item's Sort. The list itself keeps the server's order. m_items is null
 * until InitData runs, so GetItem and IsContain need it first.
 */
using CysaVel;
using CysaVel.PB;
using System.Collections.Generic;
using System;

namespace CysaVel
{
    public class PaymentInfo
    {
        private string m_shopId;  
        private List<PaymentItem> m_items;

        public PaymentInfo()
        {
        }

        public List<PaymentItem> PaymentItems
        {
            get { return m_items; }
        }

        public void InitData(SCGetPaymentInfo msg)
        {
            m_shopId = msg.shopId;
            m_items = new List<PaymentItem>();
            for (int i = 0; i < msg.paymentInfoList.Count; ++i)
            {
                PaymentItem item = new PaymentItem();
                item.InitData(msg.paymentInfoList[i]);
                m_items.Add(item);
            }

            SortItems();
        }

        public PaymentItem GetItem(string payItemId)
        {
            for (int i = 0; i < m_items.Count; ++i)
            {
                // Matches the id exactly; the first match wins, and null means no item has that
                // id.
                if (m_items[i].Id.CompareTo(payItemId) == 0)
                {
                    return m_items[i];
                }
            }
            return null;
        }

        private void SortItems()
        {
            List<PaymentItem> normalList = new List<PaymentItem>();
            for (int i = 0; i < m_items.Count; ++i)
            {
                // Only Once items get a rank; other types keep Sort at its default of 0.
                if (m_items[i].Type == PaymentItem.TypeEnum.Once)
                {
                    normalList.Add(m_items[i]);
                }
            }
            normalList.Sort(delegate(PaymentItem item1, PaymentItem item2)
            {
                // Sorts ascending by ChargeRuby: charges 600, 60 and 300 get Sort 2, 0 and 1.
                int biiger = (int)(item1.ChargeRuby - item2.ChargeRuby);
                return biiger;
            });
            for (int i = 0; i < normalList.Count; ++i)
            {
                normalList[i].Sort = i;
            }
        }

        public bool IsContain(PaymentItem.TypeEnum type)
        {
            for (int i = 0; i < m_items.Count; ++i)
            {
                if (m_items[i].Type == type)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
