// Part of the game server stand-in: the bag, shop and lottery. A role starts with the goods and money below
// (ids of the client's goods.txt); its info reply carries them, and a sell, use or choice-box request takes
// the goods it names from the role's bag, a shop purchase adds the goods of the ware it names, each change
// pushed through the gateway as the item change message. The shop offers the wares below (the client's
// shop_item.txt rows), a refresh offers them again. Prices, sale returns, box contents and draws are game
// rules: none is computed, so money never moves and a draw or a box brings nothing.
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    class Bag
    {
        public readonly Dictionary<int, int> Goods = new Dictionary<int, int>();
        public long Gold = 500;
        public long Ruby = 50;
    }

    static readonly int[][] s_startGoods = { new[] { 30001, 5 }, new[] { 30002, 20 }, new[] { 30003, 2 }, new[] { 30004, 1 }, new[] { 30005, 3 }, new[] { 30006, 3 } };
    // shopItemId, shop type, position, goods, count, cost type, price
    static readonly int[][] s_wares = { new[] { 1001, 0, 1, 30001, 1, 1, 100 }, new[] { 1002, 0, 2, 30005, 1, 1, 300 }, new[] { 1003, 0, 3, 30006, 1, 2, 80 } };

    readonly Dictionary<long, Bag> m_bags = new Dictionary<long, Bag>();

    void FeatureBag(object request, object reply)
    {
        if (m_current == null) return;
        Bag bag;
        if (!m_bags.TryGetValue(m_current.PlayerId, out bag))
        {
            bag = new Bag();
            foreach (int[] g in s_startGoods) bag.Goods[g[0]] = g[1];
            m_bags[m_current.PlayerId] = bag;
        }
        if (reply is SCGetPlayerInfo)
        {
            SCGetPlayerInfo r = (SCGetPlayerInfo)reply;
            r.playerEconomy = new InstPlayerEconomy { playerId = m_current.PlayerId, gold = bag.Gold, ruby = bag.Ruby };
            foreach (KeyValuePair<int, int> g in bag.Goods)
                if (g.Value > 0) r.playerGoods.Add(new InstPlayerGoods { goodsId = g.Key, stackNum = g.Value });
        }
        else if (request is CSSellGoods)
            foreach (SelectedItem item in ((CSSellGoods)request).toSell) Change(bag, item.objId, -item.number);
        else if (request is CSUseRandomBox)
            foreach (SelectedItem item in ((CSUseRandomBox)request).toUse) Change(bag, item.objId, -item.number);
        else if (request is CSGetOneMoreBoxReward)
            Change(bag, ((CSGetOneMoreBoxReward)request).boxId, -1);
        else if (request is CSAskShopItemList || request is CSRefreshShop)
        {
            InstShopData shop = new InstShopData();
            int type = request is CSRefreshShop ? ((CSRefreshShop)request).shopType : ((CSAskShopItemList)request).shopType;
            foreach (int[] w in s_wares)
                if (w[1] == type)
                    shop.shopItems.Add(new ShopItem { shopItemId = w[0], shopId = w[1], position = w[2], singleObject = new SingleObject { classId = (int)DictClassEnum.Goods, objId = w[3], valNum = w[4] }, costType = w[5], price = w[6], canMaxNum = 99 });
            if (reply is SCRefreshShop) ((SCRefreshShop)reply).shopData = shop;
            else ((SCAskShopItemList)reply).shopData = shop;
        }
        else if (request is CSBuyItemInShop)
        {
            CSBuyItemInShop q = (CSBuyItemInShop)request;
            foreach (int[] w in s_wares)
                if (w[0] == q.shopItemId) Change(bag, w[3], w[4] * q.itemNum);
        }
    }

    void Change(Bag bag, int goodsId, int by)
    {
        int have;
        bag.Goods.TryGetValue(goodsId, out have);
        bag.Goods[goodsId] = have + by < 0 ? 0 : have + by;
        SCItemChangeMessage change = new SCItemChangeMessage();
        change.itemChange.Add(new ItemChange { classId = (int)DictClassEnum.Goods, objId = goodsId, incrNum = bag.Goods[goodsId] - have, finalNum = bag.Goods[goodsId] });
        Program.Push(Frame(OpDefine.SCItemChangeMessage, change), "SCItemChangeMessage goods " + goodsId + " " + (by < 0 ? "" : "+") + by);
    }
}
