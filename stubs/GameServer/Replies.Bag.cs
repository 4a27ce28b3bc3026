// Part of the game server stand-in: the bag, shop, lottery, equipment and payment. A role starts with the
// goods and money below (ids of the client's goods.txt) and its hero with the first piece of each part in
// part_unit.txt (the weapon; part 5, a necklace, is a special equipment);
// its info and grow replies carry them, its game start says the mystery shop is open for the next hour. A
// sell or use request takes the goods it names from the role's bag, a choice box gives the thing chosen (as
// the client's one_more_box_reward.txt holds it) for the box, and a shop purchase adds the goods of the ware
// it names; each change goes with the reply as the item change message (the client reads it there). The
// shops offer the wares below (the client's shop_item.txt rows); a refresh offers them again. Prices, sale
// returns, random box contents, lottery draws and equipment costs are game rules: none is computed, so money
// never moves there and a lottery draw or a random box brings nothing (the gold finger, stamina and equipment
// shop draws of Replies.Shop.cs take their tables' price). A role also starts with 20 equipment shop fragments.
// An equipment request gives the piece of the part it names the next level (one level or a batch), quality or
// star (the next or previous row of part_unit.txt), checking nothing and taking no goods. The payment list
// offers the two products below and three point card channels; an order request gets a new order id, and the
// order check never says paid (Replies.cs clears every payStatus).
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    class Bag
    {
        public readonly Dictionary<int, int> Goods = new Dictionary<int, int>();
        public long Gold = 2000;
        public long Ruby = 50;
        public List<InstHeroEquip> Equips;
        // The stamina held and the day's gold finger uses and stamina buys (Replies.Shop.cs).
        public int Power;
        public int GoldFingerUsed;
        public int PowerBought;
        // The equipment shop (Replies.Shop.cs): its fragments, its draws and whether the day's free draw is used.
        public long EquipFragment = 20;
        public int EquipDraws;
        public bool EquipFreeUsed;
    }

    static readonly int[][] s_startGoods = { new[] { 30001, 5 }, new[] { 30002, 20 }, new[] { 30003, 2 }, new[] { 30004, 1 }, new[] { 30005, 3 }, new[] { 30006, 3 }, new[] { 31001, 3 } };
    // shopItemId, shop type, position, goods, count, cost type, price
    static readonly int[][] s_wares = { new[] { 1001, 2, 1, 30001, 1, 1, 100 }, new[] { 1002, 2, 2, 30005, 1, 1, 300 }, new[] { 1003, 2, 3, 30006, 1, 2, 80 }, new[] { 7001, 7, 1, 30005, 1, 2, 30 }, new[] { 1101, 1, 1, 30006, 1, 268, 10 } };

    readonly Dictionary<long, Bag> m_bags = new Dictionary<long, Bag>();

    void FeatureBag(object request, object reply)
    {
        if (m_current == null) return;
        Bag bag = BagOf(m_current);
        if (reply is SCBeginGame)
        {
            // The mystery shop stands open for the next hour.
            ((SCBeginGame)reply).MysteryShopStatus = 1;
            ((SCBeginGame)reply).MysteryShopEndTime = Now + 3600000;
        }
        else if (reply is SCGetPlayerMainGrowInfo)
            ((SCGetPlayerMainGrowInfo)reply).heroExc.AddRange(EquipsOf(m_current, bag));
        else if (request is CSEquipLevelUp || request is CSEquipBatchLevelUp || request is CSEquipBreak || request is CSEquipStarUp || request is CSEquipStarDown)
        {
            InstHeroEquip w = EquipsOf(m_current, bag).Find(e => e.partId == (int)request.GetType().GetProperty("partId").GetValue(request, null));
            if (request is CSEquipBreak) w.curQualityId++;
            else if (request is CSEquipStarUp || request is CSEquipStarDown)
            {
                foreach (string[] row in Rows("part_unit"))
                    if (Cell(row, 0) == w.equipId && Cell(row, request is CSEquipStarUp ? 9 : 10) > 0)
                    {
                        w.equipId = Cell(row, request is CSEquipStarUp ? 9 : 10);
                        w.curClass += request is CSEquipStarUp ? 1 : -1;
                        break;
                    }
            }
            else w.equipLevel++;
            Program.Log("equip: " + request.GetType().Name + " hero " + w.heroId + " part " + w.partId + ": " + (w.partId == 1 ? "weapon " : "piece ") + w.equipId + ", level " + w.equipLevel + ", quality " + w.curQualityId + ", star " + w.curClass);
            SetValue(reply, "heroEquip", w);
        }
        else if (reply is SCGetPlayerInfo)
        {
            SCGetPlayerInfo r = (SCGetPlayerInfo)reply;
            r.playerEconomy = new InstPlayerEconomy { playerId = m_current.PlayerId, gold = bag.Gold, ruby = bag.Ruby, equipShopFragment = bag.EquipFragment };
            r.powerPoint = new InstPlayerPower { curPower = bag.Power, dayBuyCount = bag.PowerBought };
            foreach (KeyValuePair<int, int> g in bag.Goods)
                if (g.Value > 0) r.playerGoods.Add(new InstPlayerGoods { goodsId = g.Key, stackNum = g.Value });
        }
        else if (request is CSSellGoods)
            foreach (SelectedItem item in ((CSSellGoods)request).toSell) Change(bag, item.objId, -item.number);
        else if (request is CSUseRandomBox)
            foreach (SelectedItem item in ((CSUseRandomBox)request).toUse) Change(bag, item.objId, -item.number);
        else if (request is CSGetOneMoreBoxReward)
        {
            // The chosen row of the client's one_more_box_reward.txt (id, box goods, class, goods, count): the
            // box goes, the chosen goods come.
            CSGetOneMoreBoxReward q = (CSGetOneMoreBoxReward)request;
            foreach (string[] row in Rows("one_more_box_reward"))
                if (Cell(row, 0) == q.boxId)
                {
                    Change(bag, Cell(row, 1), -q.itemNum);
                    Change(bag, Cell(row, 3), Cell(row, 4) * q.itemNum);
                    ((SCGetOneMoreBoxReward)reply).displayGotItem.Add(new SingleObject { classId = Cell(row, 2), objId = Cell(row, 3), valNum = Cell(row, 4) * q.itemNum });
                }
        }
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
        else if (reply is SCGetPaymentInfo)
        {
            SCGetPaymentInfo r = (SCGetPaymentInfo)reply;
            r.shopId = "stand-in";
            r.paymentInfoList.Add(new CysaVel.PB.PaymentInfo { paymentId = "ruby60", paymentType = "once", money = 6, moneyType = "RMB", charge = 60, paymentName = "60 Ruby", paymentDesc = "60 Ruby" });
            r.paymentInfoList.Add(new CysaVel.PB.PaymentInfo { paymentId = "ruby300", paymentType = "once", money = 30, moneyType = "RMB", charge = 300, paymentName = "300 Ruby", paymentDesc = "300 Ruby" });
            // The three point card channels, each with a card's value for either product's ruby.
            foreach (CysaVel.PB.ThirdPayInfo.RalvilorPayType channel in new[] { CysaVel.PB.ThirdPayInfo.RalvilorPayType.PAY_BLUE_CARD_VIETTEL, CysaVel.PB.ThirdPayInfo.RalvilorPayType.PAY_BLUE_CARD_VINAFONE, CysaVel.PB.ThirdPayInfo.RalvilorPayType.PAY_BLUE_CARD_MOBIFONE })
            {
                CysaVel.PB.ThirdPayInfo third = new CysaVel.PB.ThirdPayInfo { channelId = channel };
                third.ralvilorPayInfos.Add(new RalvilorPayInfo { leftInfo = new CysaVel.PB.ExchangeInfo { money = "50000", currencyUnit = "VND" }, rightInfo = new CysaVel.PB.ExchangeInfo { money = "300", currencyUnit = "ruby" } });
                third.ralvilorPayInfos.Add(new RalvilorPayInfo { leftInfo = new CysaVel.PB.ExchangeInfo { money = "10000", currencyUnit = "VND" }, rightInfo = new CysaVel.PB.ExchangeInfo { money = "60", currencyUnit = "ruby" } });
                r.thirdPayInfos.Add(third);
            }
        }
        else if (reply is SCGenerateOrderEditor)
        {
            ((SCGenerateOrderEditor)reply).orderId = "order-" + m_current.PlayerId + "-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            ((SCGenerateOrderEditor)reply).payNoticeUrl = string.Empty;
        }
        else if (reply is SCGenerateOrder)
        {
            ((SCGenerateOrder)reply).orderId = "order-" + m_current.PlayerId + "-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            ((SCGenerateOrder)reply).payNoticeUrl = string.Empty;
        }
        else if (request is CSBuyItemInShop)
        {
            CSBuyItemInShop q = (CSBuyItemInShop)request;
            foreach (int[] w in s_wares)
                if (w[0] == q.shopItemId) Change(bag, w[3], w[4] * q.itemNum);
        }
    }

    Bag BagOf(Role role)
    {
        Bag bag;
        if (!m_bags.TryGetValue(role.PlayerId, out bag))
        {
            bag = new Bag();
            foreach (int[] g in s_startGoods) bag.Goods[g[0]] = g[1];
            m_bags[role.PlayerId] = bag;
        }
        return bag;
    }

    // The role's hero holds the first piece of each part in part_unit.txt, at level 1 and quality 1.
    static List<InstHeroEquip> EquipsOf(Role role, Bag bag)
    {
        if (bag.Equips == null)
        {
            bag.Equips = new List<InstHeroEquip>();
            foreach (string[] row in Rows("part_unit"))
                if (!bag.Equips.Exists(e => e.partId == Cell(row, 1)))
                    bag.Equips.Add(new InstHeroEquip { heroId = role.HeroId, partId = Cell(row, 1), equipId = Cell(row, 0), equipLevel = 1, curQualityId = 1 });
        }
        return bag.Equips;
    }

    void Change(Bag bag, int goodsId, int by)
    {
        int have;
        bag.Goods.TryGetValue(goodsId, out have);
        bag.Goods[goodsId] = have + by < 0 ? 0 : have + by;
        AddItemChange(new ItemChange { classId = (int)DictClassEnum.Goods, objId = goodsId, incrNum = bag.Goods[goodsId] - have, finalNum = bag.Goods[goodsId] });
        Program.Log("item change goods " + goodsId + " " + (by < 0 ? "" : "+") + by + ", " + bag.Goods[goodsId] + " held");
    }

    // The role's gold (prop 1) or ruby (prop 2) changed by the given amount, sent as the item change message.
    void ChangeEconomy(Bag bag, int propId, long by)
    {
        long have = propId == (int)DictPropEnum.Gold ? bag.Gold : bag.Ruby;
        long now = have + by < 0 ? 0 : have + by;
        if (propId == (int)DictPropEnum.Gold) bag.Gold = now; else bag.Ruby = now;
        AddItemChange(new ItemChange { classId = (int)DictClassEnum.Player, objId = propId, incrNum = now - have, finalNum = now });
        Program.Log("item change " + (propId == (int)DictPropEnum.Gold ? "gold" : "ruby") + " " + (by < 0 ? "" : "+") + by + ", " + now + " held");
    }

    // The changes of one reply go in one item change message: the client reads one of a kind from an answer.
    SCItemChangeMessage m_itemChange;
    byte[] m_itemChangeFrame;

    void AddItemChange(ItemChange item)
    {
        int at = m_itemChangeFrame == null ? -1 : m_with.IndexOf(m_itemChangeFrame);
        if (at < 0)
        {
            m_itemChange = new SCItemChangeMessage();
            at = m_with.Count;
            m_with.Add(null);
        }
        m_itemChange.itemChange.Add(item);
        m_itemChangeFrame = Frame(OpDefine.SCItemChangeMessage, m_itemChange);
        m_with[at] = m_itemChangeFrame;
    }
}
