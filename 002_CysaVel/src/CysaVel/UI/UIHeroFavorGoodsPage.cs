/*
 * Page listing the gifts that can raise a hero's closeness. DoOpen reads the heroId option; Init
 * looks up the hero model, then its gang, and adds one row per gift id in the gang's gifts list
 * with a colored name, a goods icon and the closeness amount from GoodsManager. Clicking an icon
 * opens the goods source page.
 */
using UnityEngine;
using CysaVel.UI;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIHeroFavorGoodsPage : UIPage
    {
        public GameObject m_goods_obj;
        public UIGrid m_grid;

        private int m_heroId;

        protected override void DoOpen()
        {
            base.DoOpen();

            string sHeroId = GetOptionValue("heroId");
            m_heroId = Convert.ToInt(sHeroId);

            Init();
        }

        private void Init()
        {
            DictHero.Model heroModel = Hero.GetModel(m_heroId);
            // A missing hero or gang model returns before any row is added, leaving the grid as it
            // was.
            if (heroModel == null)
            {
                return;
            }

            DictGang.Model gangModel = DictDataManager.Instance.dictGang.GetModel(heroModel.gangId);
            if (gangModel == null)
            {
                return;
            }

            // The gift list belongs to the hero's gang, so heroes of the same gang see the same
            // gifts.
            List<int> goodsList = gangModel.gifts;
            for (int i = 0; i < goodsList.Count; i++)
            {
                GameObject goodsObj = UITools.CreatObj(m_goods_obj);
                goodsObj.SetActive(true);

                DictGoods.Model goodsModel = Goods.GetGoodsModel(goodsList[i]);
                UITools.GetChild(goodsObj, "LabelName").GetComponent<UILabel>().text = "[" + UICommon.GetGoodsColor(goodsList[i]) + "]" + goodsModel.goodsName + "[-]";
                GoodsIcon goodsIcon = IconFact.CreateGoodsIcon(goodsList[i], OnClickGoods);
                goodsIcon.SetNum_Sync(true);
                UIWidget goodsIconRoot = UITools.GetChild(goodsObj, "Icon").GetComponent<UIWidget>();
                UITools.AddChildAutoDepth(goodsIcon.gameObject, goodsIconRoot);

                int favor = GoodsManager.Instance.GetGoodsGiftValue(goodsList[i]);
                // E.g. a gift value of 10 shows the closeness text followed by "+10".
                UITools.GetChild(goodsObj, "LabelFavorCount").GetComponent<UILabel>().text = LanguageManager.Instance.GetText("HeroGather", "closenessDegree") + "+" + favor;
                UITools.AddChild(goodsObj, m_grid.gameObject);
            }

            m_grid.Reposition();
        }

        private void OnClickGoods(int goodsId, GoodsIcon icon)
        {
            UICommon.OpenGoodsGetInfoPage(goodsId);
        }

    }
}
