// Part of the game server stand-in: the activities of kinds 1 to 8 (charge welfare, grow plan, month sign, level
// gift, daily charge, consume gift, charge once, charge all), listed and answered from activity-gifts.txt beside
// it, its records of the role and the role's level. Nothing is ever paid and no spending is counted: the month
// cards stay to buy, the grow plan unbought, the daily charge uncharged and every charge and consume tier short of
// its need, so what rests on them is not reached. A month sign day is due a day of the role's life, a month sign
// box once that many days are signed, a level gift from its level on; each is taken as the role asks, its reply
// carrying the file's rewards, which are given (Gain, Replies.Battle.cs) and sent as the item change.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    class GiftRecord
    {
        public int Signed;
        public int LastSignDay;
        public readonly HashSet<int> Boxes = new HashSet<int>();
        public readonly HashSet<int> Levels = new HashSet<int>();
    }

    List<string[]> m_giftLines;
    readonly Dictionary<long, GiftRecord> m_giftRecords = new Dictionary<long, GiftRecord>();

    List<string[]> Gifts(string kind)
    {
        if (m_giftLines == null)
        {
            m_giftLines = new List<string[]>();
            string path = null;
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && path == null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "activity-gifts.txt"))) path = Path.Combine(dir.FullName, "activity-gifts.txt");
            if (path != null)
                foreach (string line in File.ReadAllLines(path))
                    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal)) m_giftLines.Add(line.Split('\t'));
        }
        return m_giftLines.FindAll(w => w[0] == kind);
    }

    static List<SingleObject> GiftRewards(string cell)
    {
        List<SingleObject> rewards = new List<SingleObject>();
        foreach (string reward in cell.Split('|')) rewards.Add(RewardOf(reward.Split(','), 0));
        return rewards;
    }

    static List<SelectedItem> GiftItems(string cell)
    {
        return GiftRewards(cell).ConvertAll(r => new SelectedItem { classId = r.classId, objId = r.objId, number = r.valNum });
    }

    // A take that the role's records do not allow (taken before, or not yet due) is refused with the server's notice.
    void RefuseGift(int opcode, string text)
    {
        m_with.Add(Frame(OpDefine.ErrorMessage, new ErrorMessage { code = -1, opcode = opcode, msg = text, msgType = (int)DictNetErrorTypeEnum.Attention }));
        Program.Log("activity: " + m_current.Nickname + "'s take refused: " + text);
    }

    void FeatureActivityGifts(object request, object reply)
    {
        if (m_current == null) return;
        GiftRecord record;
        if (!m_giftRecords.TryGetValue(m_current.PlayerId, out record)) m_giftRecords[m_current.PlayerId] = record = new GiftRecord();
        bool signedToday = record.LastSignDay == RoleDay;
        if (reply is SCActivityList)
            foreach (string[] w in Gifts("open"))
                ((SCActivityList)reply).activityInfo.Add(new ActivityInfo { activityId = "gifts-" + w[1], activityType = Cell(w, 1), is_show = true, startTime = m_current.Created, end_time = m_current.Created + Cell(w, 2) * 86400000L });
        else if (reply is SCMonthStatus)
        {
            SCMonthStatus r = (SCMonthStatus)reply;
            r.paymentRate = 0.1f;
            foreach (string[] w in Gifts("card"))
            {
                bool first = w[1] == "month1";
                if (first) { r.month1Status = "canBuy"; r.once1Diamond = Cell(w, 2); r.all1Diamond = Cell(w, 2) * Cell(w, 3); r.needDiamond1 = Cell(w, 4); }
                else { r.month2Status = "canBuy"; r.once2Diamond = Cell(w, 2); r.all2Diamond = Cell(w, 2) * Cell(w, 3); r.needDiamond2 = Cell(w, 4); }
            }
        }
        else if (reply is SCActivityGrowthPlan)
        {
            SCActivityGrowthPlan r = (SCActivityGrowthPlan)reply;
            foreach (string[] w in Gifts("plan")) { r.totalValue = r.showTotalValue = Cell(w, 1); r.activityDescribe = w[2]; }
            r.isBuyGrowthPlan = false;
            r.hasReceiveValue = 0;
            r.currentLevel = m_current.Level;
            foreach (string[] w in Gifts("grow"))
            {
                ActivityGrowthPlanInfo row = new ActivityGrowthPlanInfo { growthPlanId = Cell(w, 1), needPlayerLevel = Cell(w, 2), showRubyNum = Cell(w, 4), growthPlanDescribe = w[5], isSatisfy = false, isReceive = false };
                row.growPlanItem.AddRange(GiftItems(w[3]));
                r.activityGrowthPlanInfo.Add(row);
            }
        }
        else if (reply is SCGetMonthDaySign)
        {
            SCGetMonthDaySign r = (SCGetMonthDaySign)reply;
            r.maxDay = RoleDay;
            r.todaySigned = signedToday;
            r.resignNeed = 0;
            int day = 0;
            foreach (string[] w in Gifts("sign"))
            {
                int boxDay = Cell(w, 1);
                int status = boxDay > 0 ? (record.Boxes.Contains(boxDay) ? 3 : record.Signed >= boxDay ? 2 : 1)
                    : (++day <= record.Signed ? 3 : day == record.Signed + 1 && !signedToday ? 2 : 1);
                MonthDaySignInfo info = new MonthDaySignInfo { day = boxDay, status = status, needVip = Cell(w, 3) };
                info.singleObject.AddRange(GiftRewards(w[2]));
                r.info.Add(info);
            }
        }
        else if (request is CSGetMonthDaySignReward)
        {
            CSGetMonthDaySignReward q = (CSGetMonthDaySignReward)request;
            List<string[]> days = Gifts("sign").FindAll(w => Cell(w, 1) == 0);
            if (q.type == 1 && !signedToday && record.Signed < days.Count)
            {
                ((SCGetMonthDaySignReward)reply).singleObject.AddRange(GiftRewards(days[record.Signed][2]));
                record.Signed++;
                record.LastSignDay = RoleDay;
                Program.Log("activity: " + m_current.Nickname + " signs month day " + record.Signed);
            }
            else if (q.type == 2 && record.Signed >= q.theDay && record.Boxes.Add(q.theDay))
            {
                foreach (string[] w in Gifts("sign"))
                    if (Cell(w, 1) == q.theDay) ((SCGetMonthDaySignReward)reply).singleObject.AddRange(GiftRewards(w[2]));
                Program.Log("activity: " + m_current.Nickname + " takes the month sign box of " + q.theDay + " days");
            }
            else RefuseGift(OpDefine.CSGetMonthDaySignReward, q.type == 1 ? "今日已簽到" : "未達成或已領取");
            ((SCGetMonthDaySignReward)reply).singleObject.ForEach(r => Gain(r.classId, r.objId, r.valNum));
        }
        else if (reply is SCGetActivityLevelGiftRewardList)
            foreach (string[] w in Gifts("level"))
            {
                int id = Cell(w, 1);
                LevelReward row = new LevelReward { id = id, level = Cell(w, 2), desc = w[2], status = record.Levels.Contains(id) ? 2 : m_current.Level >= Cell(w, 2) ? 1 : 0 };
                row.selectedItem.AddRange(GiftItems(w[3]));
                ((SCGetActivityLevelGiftRewardList)reply).levelReward.Add(row);
            }
        else if (request is CSGetActivityLevelGiftReward)
        {
            int id = ((CSGetActivityLevelGiftReward)request).levelGiftId;
            string[] gift = Gifts("level").Find(w => Cell(w, 1) == id);
            if (gift == null || m_current.Level < Cell(gift, 2) || !record.Levels.Add(id)) { RefuseGift(OpDefine.CSGetActivityLevelGiftReward, "未達成或已領取"); return; }
            Program.Log("activity: " + m_current.Nickname + " takes the level gift " + id + " (level " + gift[2] + ")");
            GiftRewards(gift[3]).ForEach(r => Gain(r.classId, r.objId, r.valNum));
        }
        else if (reply is SCGetDailyGiftInfo)
        {
            SCGetDailyGiftInfo r = (SCGetDailyGiftInfo)reply;
            foreach (string[] w in Gifts("daily"))
            {
                r.needRecharge = Cell(w, 1);
                r.singleObject.AddRange(GiftRewards(w[2]));
                r.finalSingleObject.AddRange(GiftRewards(w[3]));
                r.photo = w[4];
            }
            string[] open = Gifts("open").Find(w => Cell(w, 1) == (int)DictActivityTypeEnum.DAY_CHARGE_WELFARE);
            r.endTime = m_current.Created + (open == null ? 0 : Cell(open, 2)) * 86400000L;
            r.todayRecharge = 0;
            r.goalDay = 0;
            r.status = 2;
            r.finalstatus = 0;
        }
        else if (reply is SCAskActivityRechargeGift || reply is SCAskActivityCumulationRechargeGift)
        {
            bool once = reply is SCAskActivityRechargeGift;
            if (once) ((SCAskActivityRechargeGift)reply).activityDescribe = GiftText(DictActivityTypeEnum.CHARGE_GIFT_ONCE);
            else ((SCAskActivityCumulationRechargeGift)reply).activityDescribe = GiftText(DictActivityTypeEnum.CHARGE_GIFT_ALL);
            List<ActivityRechargeGiftInfo> tiers = once ? ((SCAskActivityRechargeGift)reply).activityRechargeGiftInfo : ((SCAskActivityCumulationRechargeGift)reply).activityRechargeGiftInfo;
            foreach (string[] w in Gifts(once ? "once" : "all"))
            {
                ActivityRechargeGiftInfo tier = new ActivityRechargeGiftInfo { rechargeGiftId = Cell(w, 1), needRechargeNum = Cell(w, 2), rechargeGiftDescribe = w[4], isSatisfy = false, isReceive = false };
                tier.rechargeGiftItem.AddRange(GiftItems(w[3]));
                tiers.Add(tier);
            }
        }
        else if (reply is SCAskActivityConsumeGift)
        {
            ((SCAskActivityConsumeGift)reply).activityDescribe = GiftText(DictActivityTypeEnum.CONSUME_GIFT);
            foreach (string[] w in Gifts("consume"))
            {
                ActivityConsumeGiftInfo tier = new ActivityConsumeGiftInfo { consumeGiftId = Cell(w, 1), needConsumeNum = Cell(w, 2), consumeGiftDescribe = w[4], isSatisfy = false, isReceive = false };
                tier.rechargeGiftItem.AddRange(GiftItems(w[3]));
                ((SCAskActivityConsumeGift)reply).activityConsumeGiftInfo.Add(tier);
            }
        }
    }

    string GiftText(DictActivityTypeEnum kind)
    {
        string[] text = Gifts("text").Find(w => Cell(w, 1) == (int)kind);
        return text == null ? string.Empty : text[2];
    }
}
