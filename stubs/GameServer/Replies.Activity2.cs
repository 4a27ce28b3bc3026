// Part of the game server stand-in: the activity page's wealth box, membership shop, props exchange, one-rmb
// buy, count activity and count welfare, and the limit hero lottery's rank rewards and score boxes
// (Replies.Heroes.cs). What each activity offers comes from activity2.txt beside the stand-in (found above its
// bin folder); what the role took is kept per role. The stand-in computes no game rule and never reports a
// payment paid.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel.PB;

public partial class Replies
{
    // activity2.txt's entries, each line's words (its kind first); read once.
    List<string[]> m_activity2;

    List<string[]> Activity2(string kind)
    {
        if (m_activity2 == null)
        {
            m_activity2 = new List<string[]>();
            string path = null;
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && path == null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "activity2.txt"))) path = Path.Combine(dir.FullName, "activity2.txt");
            if (path != null)
                foreach (string line in File.ReadAllLines(path))
                    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal)) m_activity2.Add(line.Split('\t'));
        }
        return m_activity2.FindAll(w => w[0] == kind);
    }

    static SingleObject Activity2Object(string goods, string number)
    {
        return new SingleObject { classId = (int)DictClassEnum.Goods, objId = int.Parse(goods), valNum = int.Parse(number) };
    }

    // Goods given to (or, a negative number, taken from) the role's bag, sent with the reply's item change (Replies.Bag.cs).
    void GiveActivity2Goods(params SingleObject[] goods)
    {
        Bag bag;
        if (!m_bags.TryGetValue(m_current.PlayerId, out bag)) return;
        foreach (SingleObject g in goods) Change(bag, g.objId, g.valNum);
    }

    class Activity2Record
    {
        public int LuckScore;
        public bool LuckFreeUsed;
        public readonly HashSet<int> LuckPoints = new HashSet<int>();
        public readonly Dictionary<int, int> Exchanged = new Dictionary<int, int>();
        public readonly HashSet<int> Counted = new HashSet<int>();
        public readonly Dictionary<int, int> Welfare = new Dictionary<int, int>();
    }

    // GAMESERVER_LUCK_DRAW=1 runs the wealth box.
    static readonly bool s_luckDraw = Environment.GetEnvironmentVariable("GAMESERVER_LUCK_DRAW") == "1";
    readonly Dictionary<long, Activity2Record> m_activity2Records = new Dictionary<long, Activity2Record>();

    static SelectedItem Activity2Item(string goods, string number)
    {
        return new SelectedItem { classId = (int)DictClassEnum.Goods, objId = int.Parse(goods), number = int.Parse(number) };
    }

    // A take the role's records do not allow: the server's notice (its text shown to the user).
    void RefuseActivity2(int opcode, string what, string text)
    {
        m_with.Add(Frame(OpDefine.ErrorMessage, new ErrorMessage { code = -1, opcode = opcode, msg = text, msgType = (int)DictNetErrorTypeEnum.Attention }));
        Program.Log("activity2: " + m_current.Nickname + "'s " + what + " refused: " + text);
    }

    // An activity's end: its days from the role's creation.
    long Activity2End(int type)
    {
        foreach (string[] w in Activity2("activity"))
            if (int.Parse(w[1]) == type) return m_current.Created + int.Parse(w[2]) * 86400000L;
        return 0;
    }

    // The wealth box's ranking: the role, once it has drawn.
    void LuckRanking(Activity2Record record, List<LimitHeroScoreRank> ranking)
    {
        if (record.LuckScore > 0) ranking.Add(new LimitHeroScoreRank { rank = 1, name = m_current.Nickname, score = record.LuckScore });
    }

    void FeatureActivity2(object request, object reply)
    {
        if (m_current == null) return;
        Activity2Record record;
        if (!m_activity2Records.TryGetValue(m_current.PlayerId, out record)) m_activity2Records[m_current.PlayerId] = record = new Activity2Record();
        if (reply is SCBeginGame && s_luckDraw) ((SCBeginGame)reply).luckDrawEndTime = Activity2End((int)DictActivityTypeEnum.WEALTH_BOX);
        else if (reply is SCActivityList)
        {
            foreach (string[] w in Activity2("activity"))
                if (int.Parse(w[1]) != (int)DictActivityTypeEnum.WEALTH_BOX || s_luckDraw)
                    ((SCActivityList)reply).activityInfo.Add(new ActivityInfo { activityId = "activity-" + w[1], activityType = int.Parse(w[1]), is_show = true, startTime = m_current.Created, end_time = Activity2End(int.Parse(w[1])) });
        }
        else if (reply is SCGetLuckDrawInfo)
        {
            SCGetLuckDrawInfo r = (SCGetLuckDrawInfo)reply;
            r.endTime = Activity2End((int)DictActivityTypeEnum.WEALTH_BOX);
            foreach (string[] w in Activity2("luck-cell")) r.items.Add(Activity2Object(w[1], w[2]));
            foreach (string[] w in Activity2("luck-cost")) { r.oneCost = int.Parse(w[1]); r.tenCost = int.Parse(w[2]); }
            r.free = !record.LuckFreeUsed;
            r.myScore = record.LuckScore;
            r.myRank = record.LuckScore > 0 ? 1 : 0;
            LuckRanking(record, r.ranks);
        }
        else if (reply is SCRefreshRank)
        {
            SCRefreshRank r = (SCRefreshRank)reply;
            r.myScore = record.LuckScore;
            r.myRank = record.LuckScore > 0 ? 1 : 0;
            LuckRanking(record, r.ranks);
        }
        else if (request is CSLuckDrawLottery)
        {
            // Each draw lands on activity2.txt's cell, whose goods go into the bag, and counts ten points.
            int times = Math.Max(1, ((CSLuckDrawLottery)request).times);
            SCLuckDrawLottery r = (SCLuckDrawLottery)reply;
            int cell = int.Parse(Activity2("luck-lands")[0][1]);
            string[] goods = Activity2("luck-cell")[cell];
            List<SingleObject> given = new List<SingleObject>();
            for (int i = 0; i < times; i++)
            {
                r.itemIndex.Add(cell);
                given.Add(Activity2Object(goods[1], goods[2]));
            }
            GiveActivity2Goods(given.ToArray());
            record.LuckFreeUsed = true;
            record.LuckScore += 10 * times;
            r.myScore = record.LuckScore;
            r.myRank = 1;
            LuckRanking(record, r.ranks);
            Program.Log("activity2: wealth box, " + times + " draw(s) on cell " + cell + ", score " + record.LuckScore);
        }
        else if (request is CSGetRewardByType)
        {
            // The wealth box's rank rewards (type 0) or points rewards (1: 1 below its score, 2 reached, 3 taken).
            SCGetRewardByType r = (SCGetRewardByType)reply;
            if (((CSGetRewardByType)request).type == 0)
                foreach (string[] w in Activity2("luck-rank"))
                {
                    LimitHeroRankReward band = new LimitHeroRankReward { begin = int.Parse(w[1]), end = int.Parse(w[2]), lowPoint = int.Parse(w[3]) };
                    band.singleObject.Add(Activity2Object(w[4], w[5]));
                    r.rankItems.Add(band);
                }
            else
                foreach (string[] w in Activity2("luck-points"))
                {
                    int score = int.Parse(w[1]);
                    LimitHeroScoreBox box = new LimitHeroScoreBox { score = score, status = record.LuckPoints.Contains(score) ? 3 : record.LuckScore >= score ? 2 : 1 };
                    box.singleObject.Add(Activity2Object(w[2], w[3]));
                    r.scoreItems.Add(box);
                }
        }
        else if (request is CSGetLuckDrawScoreReward)
        {
            int score = ((CSGetLuckDrawScoreReward)request).score;
            foreach (string[] w in Activity2("luck-points"))
                if (int.Parse(w[1]) == score && record.LuckScore >= score && record.LuckPoints.Add(score))
                {
                    ((SCGetLuckDrawScoreReward)reply).items.Add(Activity2Object(w[2], w[3]));
                    GiveActivity2Goods(Activity2Object(w[2], w[3]));
                    Program.Log("activity2: wealth box points reward " + score + " taken");
                }
        }
        else if (reply is SCAskVipShopItemList)
        {
            // The membership shop: shop_item.txt's VIP shop rows (id, shop, place, restrict, goods, weight, number,
            // cost type, price, level, max level, max number, title, VIP shown, VIP to buy), none sold yet.
            InstVipShopData shop = new InstVipShopData();
            foreach (string[] row in Rows("shop_item"))
                if (Cell(row, 1) == (int)DictShopTypeEnum.VipShop)
                {
                    ShopActivityVipItem item = new ShopActivityVipItem { shopItemId = Cell(row, 0), shopId = Cell(row, 1), position = Cell(row, 2), costType = Cell(row, 7), price = Cell(row, 8), canMaxNum = Cell(row, 11), vipMinLevel = Cell(row, 14) };
                    item.singleObjectItem.Add(new SingleObject { classId = (int)DictClassEnum.Goods, objId = Cell(row, 4), valNum = Cell(row, 6) });
                    shop.shopActivityVipItem.Add(item);
                }
            shop.nextAutoRefreshTime = Activity2End((int)DictActivityTypeEnum.MEMBERSHIP_SHOP);
            ((SCAskVipShopItemList)reply).vipShopData = shop;
        }
        else if (reply is SCGetExchangeActivityInfo)
        {
            SCGetExchangeActivityInfo r = (SCGetExchangeActivityInfo)reply;
            r.activityId = "activity-15";
            r.startTime = m_current.Created;
            r.endTime = Activity2End((int)DictActivityTypeEnum.EXCHANGE_ACTIVITY);
            foreach (string[] w in Activity2("exchange"))
            {
                int done;
                record.Exchanged.TryGetValue(int.Parse(w[1]), out done);
                ExchangeActivityItem item = new ExchangeActivityItem { index = int.Parse(w[1]), canGetTimes = int.Parse(w[2]), hasGetTimes = done };
                item.costItem.Add(Activity2Item(w[3], w[4]));
                item.getItem.Add(Activity2Item(w[5], w[6]));
                r.itemList.Add(item);
            }
        }
        else if (request is CSGetExchangeActivityReward)
        {
            // An exchange takes its cost from the bag and gives its goods, as many times as the file allows.
            int index = ((CSGetExchangeActivityReward)request).index;
            foreach (string[] w in Activity2("exchange"))
            {
                if (int.Parse(w[1]) != index) continue;
                int done;
                record.Exchanged.TryGetValue(index, out done);
                if (done >= int.Parse(w[2])) { RefuseActivity2(OpDefine.CSGetExchangeActivityReward, "exchange " + index, "兌換次數已用完"); return; }
                record.Exchanged[index] = done + 1;
                GiveActivity2Goods(Activity2Object(w[3], "-" + w[4]), Activity2Object(w[5], w[6]));
                Program.Log("activity2: exchange " + index + " done, " + (done + 1) + "/" + w[2]);
            }
        }
        else if (reply is SCGetCountActivityInfo)
        {
            SCGetCountActivityInfo r = (SCGetCountActivityInfo)reply;
            r.activityId = "activity-17";
            r.startTime = m_current.Created;
            r.endTime = Activity2End((int)DictActivityTypeEnum.COUNT_ACTIVITY);
            foreach (string[] w in Activity2("count"))
            {
                ActivityItem item = new ActivityItem { index = int.Parse(w[1]), condition = int.Parse(w[2]), isSatisfy = m_current.Level >= int.Parse(w[2]), isReceive = record.Counted.Contains(int.Parse(w[1])), describe = w[3] };
                item.rewardList.Add(Activity2Item(w[4], w[5]));
                r.itemList.Add(item);
            }
        }
        else if (request is CSGetCountActivityReward)
        {
            int index = ((CSGetCountActivityReward)request).index;
            foreach (string[] w in Activity2("count"))
            {
                if (int.Parse(w[1]) != index) continue;
                if (m_current.Level < int.Parse(w[2]) || record.Counted.Contains(index)) { RefuseActivity2(OpDefine.CSGetCountActivityReward, "count reward " + index, "未達成或已領取"); return; }
                record.Counted.Add(index);
                GiveActivity2Goods(Activity2Object(w[4], w[5]));
                Program.Log("activity2: count reward " + index + " taken");
            }
        }
        else if (reply is SCGetWelfareActivityInfo)
        {
            // A welfare's condition: 0 not reached, 1 to take, 2 taken its times.
            SCGetWelfareActivityInfo r = (SCGetWelfareActivityInfo)reply;
            r.activityId = "activity-18";
            r.startTime = m_current.Created;
            r.endTime = Activity2End((int)DictActivityTypeEnum.COUNT_WELFARE);
            foreach (string[] w in Activity2("welfare"))
            {
                int taken;
                record.Welfare.TryGetValue(int.Parse(w[1]), out taken);
                WelfareActivityItem item = new WelfareActivityItem { index = int.Parse(w[1]), strTitle = w[4], strContent = w[5], iHaveReceiveTimes = taken, iLimitTimes = int.Parse(w[3]) };
                item.condition = m_current.Level < int.Parse(w[2]) ? 0 : taken < item.iLimitTimes ? 1 : 2;
                item.rewardList.Add(Activity2Item(w[6], w[7]));
                r.itemList.Add(item);
            }
        }
        else if (request is CSGetWelfareActivityReward)
        {
            int index = ((CSGetWelfareActivityReward)request).index;
            foreach (string[] w in Activity2("welfare"))
            {
                if (int.Parse(w[1]) != index) continue;
                int taken;
                record.Welfare.TryGetValue(index, out taken);
                if (m_current.Level < int.Parse(w[2]) || taken >= int.Parse(w[3])) { RefuseActivity2(OpDefine.CSGetWelfareActivityReward, "welfare " + index, "未達成或已領取"); return; }
                record.Welfare[index] = taken + 1;
                ((SCGetWelfareActivityReward)reply).itemList.Add(Activity2Item(w[6], w[7]));
                GiveActivity2Goods(Activity2Object(w[6], w[7]));
                Program.Log("activity2: welfare " + index + " taken");
            }
        }
        else if (reply is SCGetCrowdFundingActivityInfo)
        {
            // The one-rmb buy: its prizes with no copy sold (nothing is ever paid), its payments and its gift.
            SCGetCrowdFundingActivityInfo r = (SCGetCrowdFundingActivityInfo)reply;
            r.activityId = "activity-16";
            r.startTime = m_current.Created;
            r.endTime = Activity2End((int)DictActivityTypeEnum.CROWDFUNDING_ACTIVITY);
            foreach (string[] w in Activity2("rmb-item"))
                r.itemList.Add(new ItemDetail { index = int.Parse(w[1]), selectedItem = Activity2Item(w[2], w[3]), money = 1, allCount = int.Parse(w[4]), startTime = r.startTime, endTime = r.endTime });
            foreach (string[] w in Activity2("rmb-pay"))
                r.paymentIdList.Add(new CysaVel.PB.PaymentInfo { paymentId = w[1], paymentType = "once", money = int.Parse(w[2]), moneyType = "RMB", charge = int.Parse(w[3]), paymentName = w[3] + " Ruby", paymentDesc = w[3] + " Ruby" });
            foreach (string[] w in Activity2("rmb-gift")) r.chestList.Add(Activity2Item(w[1], w[2]));
        }
    }
}
