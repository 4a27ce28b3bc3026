/*
 * Fills a possible-reward row with the reward's colored name, a count prefixed with "X" (X5 for
 * five), and an icon that shows the goods tip.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class LotteryPossibleItemPrf : MonoBehaviour
    {
        public UILabel m_shopItemName;
        public UILabel m_ShopItemNum;
        public GameObject m_shopItemObj;

        public void Init(Reward reward)
        {
            m_shopItemName.text = UICommon.GetItemNameAndColor(reward);
            m_ShopItemNum.text = "X" + reward.Num;

            Item item = new Item(reward.ClassId, reward.ObjId);
            ItemIcon itemIcon = IconFact.CreateItemIcon(item);
            UITools.SetDepth(itemIcon.gameObject, 20);
            UITools.AddChild(itemIcon.gameObject, m_shopItemObj.gameObject);
            itemIcon.SetShowGoodsTip();
        }
    }
}
