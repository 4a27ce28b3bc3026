/*
 * Shows one talisman cost material with its name, held count against the cost, and icon, plus a
 * checkmark toggle for an auto flag. Start clears the flag and hides the checkmark. InitLabel
 * fills the labels from the goods table and inventory, or logs and hides the detail object when
 * the goods id is unknown.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class TalismanMaterialInfo : MonoBehaviour
    {
        public BackpackIcon icon;
        public UILabel nameLabel;
        public UILabel costLabel;
        public UILabel costDesLabel;
        public UISprite checkmark;
        public GameObject detailObj;
        /// <summary>
        /// Other code can read isAuto, but only Start and OnToggleClick change it.
        /// </summary>
        public bool isAuto { private set; get; }

        void Start()
        {
            isAuto = false;
            checkmark.gameObject.SetActive(false);
            costDesLabel.text = GetLanguage("costDes");
        }

        string GetLanguage(string keyString)
        {
            return LanguageManager.Instance.GetText("Talisman", keyString);
        }

        public void InitLabel(int goodId, int cost)
        {
            DictGoods.Model dictGoods = DictDataManager.Instance.dictGoods.GetModel(goodId);
            if (dictGoods == null)
            {
                LogFact.Inst().LogError("宝物消耗材料 goods表中没有找到！goodsId=" + goodId);
                SetActive(false);
                return;
            }

            nameLabel.text = "[ffd386]" + dictGoods.goodsName + "[-]";
            int num = GoodsManager.Instance.GetGoodsNum(goodId);
            string coststr = num.ToString();
            // If 3 are held and 5 are needed, the held count is wrapped in red colour tags before
            // "/5" is added.
            if (num < cost)
            {
                coststr = "[ff0000]" + coststr + "[-]";
            }
            costLabel.text = coststr + "/" + cost;
            icon.Init(goodId, false, true, null);
        }

        public void SetActive(bool result)
        {
            detailObj.SetActive(result);
        }

        public void OnToggleClick()
        {
            // The checkmark visibility always matches the flag after each click.
            isAuto = !isAuto;
            checkmark.gameObject.SetActive(isAuto);
        }
    }
}
