// Part of the game server stand-in: the gold finger, stamina and the equipment shop. The role's day's counts are
// kept in its bag record (Replies.Bag.cs) and never reset. A use of the gold finger takes the ruby of the
// client's gold_finger.txt row for that use and gives the gold its box shows (the row's odds times the
// finger's standard of the role's level in player_level.txt), with no crit (odds 1): the crit is the game's
// roll, which the stand-in does not make. A stamina buy takes the price of common_config 6 for the day's
// count (the last one past its end) and gives common_config 73's stamina. No cap is checked: the client checks
// its limits before it asks. The equipment shop's draws can bring the goods below; the stand-in draws nothing at
// random: each draw brings the next of them in turn (the first is of the auto-sell kind, which the shop page's
// sold items box lists). A draw takes its price: common_config 133's or 135's ruby, or goods 7001 for a
// fragment draw, or nothing for the day's free one; the ten-draw's sure equipment is counted down by draws.
// Each change goes with the reply as the item change or power change message.
using System.Globalization;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    // The goods (id, count) that an equipment shop draw can bring.
    static readonly int[][] s_equipDraws = { new[] { 30007, 1 }, new[] { 30002, 1 }, new[] { 30005, 1 } };

    void FeatureShop(object request, object reply)
    {
        if (m_current == null) return;
        Bag bag = BagOf(m_current);
        if (reply is SCGetBuyGoldInfo)
            ((SCGetBuyGoldInfo)reply).buyCount = bag.GoldFingerUsed;
        else if (reply is SCGetBuyPowerInfo)
            ((SCGetBuyPowerInfo)reply).buyTimes = bag.PowerBought;
        else if (reply is SCUseGoldFinger)
        {
            SCUseGoldFinger r = (SCUseGoldFinger)reply;
            r.critAdd = UseGoldFinger(bag);
            r.critOdds = 1;
            r.dayBuyCount = bag.GoldFingerUsed;
        }
        else if (reply is SCUseGoldFingerTenTime)
        {
            SCUseGoldFingerTenTime r = (SCUseGoldFingerTenTime)reply;
            for (int i = 0; i < 10; i++)
            {
                r.critAdd.Add(UseGoldFinger(bag));
                r.critOdds.Add(1);
            }
            r.dayBuyCount = bag.GoldFingerUsed;
        }
        else if (reply is SCShopChouKaQuery)
        {
            SCShopChouKaQuery r = (SCShopChouKaQuery)reply;
            r.onceNeedNum = ShopConfig(133, 0);
            r.tenNeedNum = ShopConfig(135, 0);
            r.isFree = !bag.EquipFreeUsed;
            r.needTimeFree = bag.EquipFreeUsed ? 86400000 : 0;
            r.leftMustCounts = 10 - bag.EquipDraws % 10;
        }
        else if (reply is SCShopChouKaShowInfo)
            foreach (int[] d in s_equipDraws)
            {
                ((SCShopChouKaShowInfo)reply).outSingleObjectList.Add(new SingleObject { classId = (int)DictClassEnum.Goods, objId = d[0], valNum = d[1] });
                ((SCShopChouKaShowInfo)reply).innerSingleObjectList.Add(new SingleObject { classId = (int)DictClassEnum.Goods, objId = d[0], valNum = d[1] });
            }
        else if (request is CSShopChouKaOneTime)
        {
            CSShopChouKaOneTime.ShopChouKaType type = ((CSShopChouKaOneTime)request).shopChouKaType;
            if (type == CSShopChouKaOneTime.ShopChouKaType.FREE) bag.EquipFreeUsed = true;
            else if (type == CSShopChouKaOneTime.ShopChouKaType.EQUIPFRAGMENT) Change(bag, 7001, -1);
            else ChangeEconomy(bag, (int)DictPropEnum.Ruby, -ShopConfig(133, 0));
            ((SCShopChouKaOneTime)reply).singleObject = EquipDraw(bag);
            ((SCShopChouKaOneTime)reply).leftMustCounts = 10 - bag.EquipDraws % 10;
            Program.Log("shop: " + m_current.Nickname + " draws once in the equipment shop (" + type + ")");
        }
        else if (request is CSShopChouKaTenTime)
        {
            ChangeEconomy(bag, (int)DictPropEnum.Ruby, -ShopConfig(135, 0));
            for (int i = 0; i < 10; i++) ((SCShopChouKaTenTime)reply).singleObjectList.Add(EquipDraw(bag));
            Program.Log("shop: " + m_current.Nickname + " draws ten times in the equipment shop");
        }
        else if (request is CSBuyPower)
        {
            int price = ShopConfig(6, bag.PowerBought);
            ChangeEconomy(bag, (int)DictPropEnum.Ruby, -price);
            bag.PowerBought++;
            bag.Power += ShopConfig(73, 0);
            SCPowerChangeMessage change = new SCPowerChangeMessage();
            change.powerChange = new InstPlayerPower { curPower = bag.Power, dayBuyCount = bag.PowerBought };
            m_with.Add(Frame(OpDefine.SCPowerChangeMessage, change));
            Program.Log("shop: " + m_current.Nickname + " buys stamina for " + price + " ruby: " + bag.Power + " stamina, bought " + bag.PowerBought + " today");
        }
    }

    // One equipment shop draw: the next of its goods, into the bag.
    SingleObject EquipDraw(Bag bag)
    {
        int[] d = s_equipDraws[bag.EquipDraws++ % s_equipDraws.Length];
        Change(bag, d[0], d[1]);
        return new SingleObject { classId = (int)DictClassEnum.Goods, objId = d[0], valNum = d[1] };
    }

    // One use of the gold finger: its row's ruby taken, its gold given; the gold is returned.
    int UseGoldFinger(Bag bag)
    {
        bag.GoldFingerUsed++;
        int cost = 0, gold = 0;
        foreach (string[] row in Rows("gold_finger"))
            if (Cell(row, 0) == bag.GoldFingerUsed)
            {
                cost = Cell(row, 2);
                foreach (string[] level in Rows("player_level"))
                    if (Cell(level, 0) == m_current.Level)
                        gold = (int)(double.Parse(row[3], CultureInfo.InvariantCulture) * Cell(level, 5));
            }
        if (cost > 0) ChangeEconomy(bag, (int)DictPropEnum.Ruby, -cost);
        ChangeEconomy(bag, (int)DictPropEnum.Gold, gold);
        Program.Log("shop: " + m_current.Nickname + " uses the gold finger (" + bag.GoldFingerUsed + " today): " + cost + " ruby for " + gold + " gold");
        return gold;
    }

    // The value at the given place of a common_config row's list (its last one past its end; 0 where the table
    // lacks the row).
    static int ShopConfig(int id, int at)
    {
        string[] row = Rows("common_config").Find(cells => cells[0] == id.ToString());
        if (row == null || row.Length < 2) return 0;
        string[] values = row[1].Split('|');
        return Cell(values, at < values.Length ? at : values.Length - 1);
    }
}
