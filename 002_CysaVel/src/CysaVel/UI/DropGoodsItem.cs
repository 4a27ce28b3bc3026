/*
 * Fills a UI row for a received goods item from its DictGoods entry. The row is a localized
 * prefix, then the name wrapped in its quality colour tag, then the count only when it exceeds
 * one. The mail-send text is added when isEmailSend is true.
 */
using UnityEngine;

namespace CysaVel.UI
{
    //物品信息条目
    public class DropGoodsItem : MonoBehaviour
    {
        public UILabel m_goodsItemLab;

        public DropGoodsItem()
        {
        }

        public void SetGoodsItemInfo(int objId, int numVal, bool isEmailSend)
        {
            DictGoods.Model goodsData = DictDataManager.Instance.dictGoods.GetModel(objId);
            string _quaColor = UICommon.GetGoodsQuaColor(goodsData.goodsQualityId);
            string _goodsName = LanguageManager.Instance.GetText("dropItem", "goodsDropGet") + "[" + _quaColor + "]"  + goodsData.goodsName + "[-]"; 
            // Example: a count of 3 appends X3 after the closing [-], so the count is not
            // coloured; a count of 1 or 0 shows the name alone.
            if (numVal > 1)
            {
                m_goodsItemLab.text = _goodsName +"X" + numVal;
            }
            else
            {
                m_goodsItemLab.text = _goodsName;
            }
            if (isEmailSend)
            {
                m_goodsItemLab.text +=" " + LanguageManager.Instance.GetText("dropItem", "emailSend");
            }

        }

    }
}
