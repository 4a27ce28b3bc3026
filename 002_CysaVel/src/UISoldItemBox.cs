/*
 * A popup that lists the auto-sell goods the player holds with their total sell value, and sells
 * them all from its button. Init fills the labels, keeps the auto-sell goods list in goodsList,
 * adds an icon for each held goods and sums the price. SellGoods reuses that list, so it relies on
 * Init having run when the page opened.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

public class UISoldItemBox : UIPage
{
    public UILabel m_TitleLab;

    public UILabel m_CanGetLab;

    public UILabel m_CoinLab;

    public UIGrid m_Grid;

    public UIScrollView m_Scroll;

    public UILabel BtnLab;

    private const float ICON_SIZE = 95f;

    List<DictGoods.Model> goodsList;

    protected override void DoOpen()
    {
        base.DoOpen();
        Init();
    }

    private void Init()
    {
        m_TitleLab.text = LanguageManager.Instance.GetText("shop", "soldTip");
        m_CanGetLab.text = LanguageManager.Instance.GetText("shop", "canget");
        BtnLab.text = LanguageManager.Instance.GetText("common", "OK");

        // Sum of sellPrice times held count over the held goods. For example, 3 goods at 5 and 1
        // at 10 give 25. The total is kept as Int64.
        Int64 totalPrice = 0;
        goodsList = Goods.GetGoodsListByType(DictGoodsTypeEnum.AutoSell);
        for (int i = 0; i < goodsList.Count; i++)
        {
            if (GoodsManager.Instance.GetGoodsNum(goodsList[i].goodsId) > 0)
            {
                totalPrice += goodsList[i].sellPrice * GoodsManager.Instance.GetGoodsNum(goodsList[i].goodsId);
                InitGoods(goodsList[i].goodsId);
            }
        }

        m_CoinLab.text = totalPrice.ToString();
    }

    private void InitGoods(int goodId)
    {
        BackpackIcon item = IconFact.CreateBackpackIcon(goodId);
        item.AddDragScrollView(m_Scroll);

        var goods = Goods.GetGoodsModel(goodId);
        item.m_Name.text = goods.goodsName;
        UITools.AddChild(item.gameObject, m_Grid.gameObject);
        item.SetSize(ICON_SIZE, ICON_SIZE);

        // Icons are named by the child count after adding, so the first icon is "1".
        item.name = m_Grid.transform.childCount.ToString();
        m_Grid.enabled = true;
        m_Grid.Reposition();
        // With more than four icons the content is pinned top-left for scrolling; with four or
        // fewer it is centred.
        if (m_Grid.transform.childCount > 4)
        {
            m_Scroll.contentPivot = UIWidget.Pivot.TopLeft;
        }
        else
        {
            m_Scroll.contentPivot = UIWidget.Pivot.Center;
        }
        m_Scroll.enabled = true;
        m_Scroll.ResetPosition();
    }

    public void SellGoods()
    {
        List<Item> itemList = new List<Item>();
        for (int i = 0; i < goodsList.Count; i++)
        {
            Item item = Item.GoodsToItem(goodsList[i].goodsId, GoodsManager.Instance.GetGoodsNum(goodsList[i].goodsId));
            // Goods whose count is zero when the button is pressed are left out of the request.
            if (GoodsManager.Instance.GetGoodsNum(goodsList[i].goodsId) > 0)
            {
                itemList.Add(item);
            }
        }

        GoodsManager.Instance.SellBagGoods(itemList, this.OnSaleCallBack);
    }

    public void OnSaleCallBack(Int32 errorCode, object extraObj, object customObj)
    {
        // The box closes only on success; with any other code it stays open and shows no message.
        if(errorCode == LogicCommon.SUCCESS_CODE)
        {
            String msg = LanguageManager.Instance.GetText("shop","sellsuccess");
            BoxManager.intance.CreatPopMsgBox(msg);
            this.Close();
        }
    }

    public override void DoClose()
    {
		base.DoClose();
    }
}
