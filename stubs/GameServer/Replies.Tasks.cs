// Part of the game server stand-in: the role's tasks, sign-in, seven days and the other records of the
// town's side pages. They start from the rows of the client's shipped tables (002_CysaVel/data/Resources/
// Dict, found above the program, or under CYSAVEL_DATA) and hold what the account told them since; the
// stand-in counts no progress and computes no game rule. Its starting day: every task of task_base is the
// role's, a daily one with its goal reached (what a played day leaves), every other one as its row opens it
// (autoOpen 1: doing, else to take) with its goal as the client reports it. Nothing is ever paid: a push pay
// check (the client has found its condition) gets the stand-in's one offer, its product ruby60 with a choice of
// two goods, whose order is checked as any other and never paid; a VIP gift asked for comes back with nothing
// bought.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    class TaskRecord
    {
        public readonly Dictionary<int, TaskInfo> Tasks = new Dictionary<int, TaskInfo>();
        public readonly List<int> Finished = new List<int>();
    }

    // A take or hand-in is answered with the task's update, its reply by the game's own word (OpDefine).
    static readonly bool s_taskPair = Pair("CSChangeTaskState", "SCTaskInfoUpdate");

    readonly Dictionary<long, TaskRecord> m_taskRecords = new Dictionary<long, TaskRecord>();
    // The days and seven-day targets each role has taken, as it asked for them.
    readonly Dictionary<long, HashSet<int>> m_signed = new Dictionary<long, HashSet<int>>();
    readonly Dictionary<long, HashSet<int>> m_sevenTaken = new Dictionary<long, HashSet<int>>();
    readonly Dictionary<long, HashSet<int>> m_guideDone = new Dictionary<long, HashSet<int>>();
    readonly Dictionary<long, HashSet<int>> m_gotBack = new Dictionary<long, HashSet<int>>();
    readonly Dictionary<long, HashSet<int>> m_ringsTaken = new Dictionary<long, HashSet<int>>();

    // The rows of a shipped table, tab-separated cells, or none where the file is not found.
    static List<string[]> Rows(string table)
    {
        List<string[]> rows = new List<string[]>();
        string dict = null;
        string env = Environment.GetEnvironmentVariable("CYSAVEL_DATA");
        if (!string.IsNullOrEmpty(env)) dict = Path.Combine(env, "Resources", "Dict");
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dict == null && dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "002_CysaVel", "data")))
                dict = Path.Combine(dir.FullName, "002_CysaVel", "data", "Resources", "Dict");
        string file = dict == null ? null : Path.Combine(dict, table + ".txt");
        if (file == null || !File.Exists(file)) return rows;
        foreach (string line in File.ReadAllLines(file))
            if (line.Trim().Length > 0) rows.Add(line.Split('\t'));
        return rows;
    }

    static int Cell(string[] row, int i)
    {
        int value;
        return i < row.Length && int.TryParse(row[i], out value) ? value : 0;
    }

    TaskRecord TasksOf(Role role)
    {
        TaskRecord record;
        if (m_taskRecords.TryGetValue(role.PlayerId, out record)) return record;
        record = new TaskRecord();
        Dictionary<int, int> firstTarget = new Dictionary<int, int>();
        foreach (string[] row in Rows("task_target"))
            if (!firstTarget.ContainsKey(Cell(row, 1))) firstTarget[Cell(row, 1)] = Cell(row, 0);
        foreach (string[] row in Rows("task_base"))
        {
            int id = Cell(row, 0);
            TaskInfo.TaskType type = (TaskInfo.TaskType)Cell(row, 1);
            bool daily = type == TaskInfo.TaskType.DAILY;
            TaskInfo info = new TaskInfo { taskId = id, type = type };
            info.state = daily ? TaskInfo.TaskState.OK : Cell(row, 7) == 1 ? TaskInfo.TaskState.DOING : TaskInfo.TaskState.ACCEPTABLE;
            int target;
            if (firstTarget.TryGetValue(id, out target))
                info.goals.Add(new TaskTarget { targetId = target, achieved = daily, progress = daily ? 1 : 0 });
            record.Tasks[id] = info;
        }
        m_taskRecords[role.PlayerId] = record;
        return record;
    }

    // The role's tasks go out with the login and on a refresh; a target the client reports done makes its
    // task ready to hand in, and the change goes out as the server's task update.
    void FeatureTasks(object request, object reply)
    {
        if (m_current == null) return;
        if (request is CSGetPlayerTaskInfo || request is CSRefreshTaskInfo)
        {
            TaskRecord record = TasksOf(m_current);
            SCGetPlayerTaskInfo login = reply as SCGetPlayerTaskInfo;
            SCRefreshTaskInfo refresh = reply as SCRefreshTaskInfo;
            (login != null ? login.taskInfo : refresh.taskInfo).AddRange(record.Tasks.Values);
            (login != null ? login.finishedTaskId : refresh.finishedTaskId).AddRange(record.Finished);
        }
        else if (request is CSFinishTaskTarget)
        {
            CSFinishTaskTarget q = (CSFinishTaskTarget)request;
            TaskInfo info;
            if (!TasksOf(m_current).Tasks.TryGetValue(q.taskId, out info)) return;
            foreach (TaskTarget goal in info.goals)
                if (goal.targetId == q.taskTargetId) { goal.achieved = true; goal.progress = Math.Max(goal.progress, 1); }
            info.state = TaskInfo.TaskState.OK;
            PushTask(info);
        }
        else if (request is CSChangeTaskState)
        {
            CSChangeTaskState q = (CSChangeTaskState)request;
            TaskRecord record = TasksOf(m_current);
            TaskInfo info;
            if (!record.Tasks.TryGetValue(q.taskId, out info)) return;
            info.state = (TaskInfo.TaskState)q.toState;
            if (info.state == TaskInfo.TaskState.FINISHED)
            {
                record.Tasks.Remove(q.taskId);
                record.Finished.Add(q.taskId);
            }
            // Its answer is the task update itself, where the server part pairs the two; a task handed in
            // carries its row's rewards (task_base's last cell, ids of task_reward rows).
            if (!(reply is SCTaskInfoUpdate)) { PushTask(info); return; }
            ((SCTaskInfoUpdate)reply).taskInfo.Add(info);
            // No hero changes with it: the generic reply's empty hero record would be read as hero 0's.
            ((SCTaskInfoUpdate)reply).heroAndSkills = null;
            if (info.state != TaskInfo.TaskState.FINISHED) return;
            List<string[]> rewards = Rows("task_reward");
            foreach (string[] row in Rows("task_base"))
                if (Cell(row, 0) == q.taskId && row.Length > 13)
                    foreach (string id in row[13].Split('|'))
                        foreach (string[] reward in rewards)
                            if (reward[0] == id) ((SCTaskInfoUpdate)reply).rewardList.Add(RewardOf(reward, 1));
            Program.Log("tasks: task " + q.taskId + " handed in, " + ((SCTaskInfoUpdate)reply).rewardList.Count + " reward(s)");
        }
    }

    static HashSet<int> Of(Dictionary<long, HashSet<int>> records, Role role)
    {
        HashSet<int> set;
        if (!records.TryGetValue(role.PlayerId, out set)) records[role.PlayerId] = set = new HashSet<int>();
        return set;
    }

    // The day of the role's life that this is, its first being 1.
    int RoleDay { get { return 1 + (int)((Now - m_current.Created) / 86400000L); } }

    static SingleObject RewardOf(string[] cells, int from)
    {
        return new SingleObject { classId = Cell(cells, from), objId = Cell(cells, from + 1), valNum = Cell(cells, from + 2) };
    }

    // Daily sign-in: a day a reward row of task_reward (the stand-in has no table of its own for them), the
    // days come so far due, the ones taken as the role took them. Seven days: every target of the days
    // come counts as reached (the stand-in counts no progress), the ones taken as the role took them.
    void FeatureSignIn(object request, object reply)
    {
        if (m_current == null) return;
        List<string[]> rewards = Rows("task_reward");
        HashSet<int> signed = Of(m_signed, m_current);
        if (reply is SCBeginGame)
        {
            // The town shows the sign-in while today's day is not taken, and seven days for the role's first week.
            ((SCBeginGame)reply).daySignOpen = RoleDay <= rewards.Count && !signed.Contains(RoleDay) ? 1 : 0;
            ((SCBeginGame)reply).sevenTarget = RoleDay <= 7 ? 1 : 0;
        }
        else if (request is CSGetDaySign)
        {
            SCGetDaySign r = (SCGetDaySign)reply;
            r.loginDays = RoleDay;
            for (int day = 1; day <= rewards.Count; day++)
            {
                DaySignInfo info = new DaySignInfo { status = signed.Contains(day) ? 3 : day <= RoleDay ? 2 : 1 };
                info.singleObject.Add(RewardOf(rewards[day - 1], 1));
                r.info.Add(info);
            }
        }
        else if (request is CSGetDaySignReward)
        {
            int day = ((CSGetDaySignReward)request).theDay;
            if (day < 1 || day > rewards.Count) return;
            signed.Add(day);
            ((SCGetDaySignReward)reply).singleObject.Add(RewardOf(rewards[day - 1], 1));
        }
        else if (request is CSGetSevenTargetInfo)
        {
            SCGetSevenTargetInfo r = (SCGetSevenTargetInfo)reply;
            HashSet<int> taken = Of(m_sevenTaken, m_current);
            r.curDay = Math.Min(RoleDay, 7);
            r.endTime = m_current.Created + 7 * 86400000L;
            r.finalReward = taken.Contains(0);
            foreach (string[] row in Rows("seven_target"))
            {
                if (Cell(row, 2) == 12) continue;
                r.totalTask++;
                if (taken.Contains(Cell(row, 0))) r.hasReward.Add(Cell(row, 0));
                else if (Cell(row, 1) <= RoleDay) r.canReward.Add(Cell(row, 0));
            }
        }
        else if (request is CSClaimReward)
        {
            int id = ((CSClaimReward)request).id;
            Of(m_sevenTaken, m_current).Add(id);
            foreach (string[] row in Rows("seven_target"))
                if (Cell(row, 0) == id || id == 0 && Cell(row, 2) == 12)
                    foreach (string reward in row[6].Split('|'))
                        ((SCClaimReward)reply).items.Add(RewardOf(reward.Split(','), 0));
        }
    }

    // The guide units the role has done, as the client said, go back with the player record: a digit a
    // unit id, 1 where done.
    void FeatureGuide(object request, object reply)
    {
        if (m_current == null) return;
        HashSet<int> done = Of(m_guideDone, m_current);
        if (request is CSGuideUnitDone) done.Add(((CSGuideUnitDone)request).unitID);
        else if (request is CSGetPlayerInfo)
        {
            char[] units = new char[128];
            for (int i = 0; i < units.Length; i++) units[i] = done.Contains(i) ? '1' : '0';
            ((SCGetPlayerInfo)reply).guideUnitData = new string(units);
        }
    }

    // Get back: what the role missed is a time of each getbackinfo row, its reward the task reward row of
    // the same place, at no money or at ten rubies; a kind got back leaves the list, as the role asked.
    void FeatureGetBack(object request, object reply)
    {
        if (m_current == null) return;
        HashSet<int> got = Of(m_gotBack, m_current);
        if (reply is SCBeginGame)
            ((SCBeginGame)reply).tredemptionFlag = Rows("getbackinfo").Exists(kind => !got.Contains(Cell(kind, 0))) ? 1 : 0;
        else if (request is CSGetTredemptionInfoMsg)
        {
            List<string[]> rewards = Rows("task_reward");
            List<string[]> kinds = Rows("getbackinfo");
            for (int i = 0; i < kinds.Count && i < rewards.Count; i++)
            {
                if (got.Contains(Cell(kinds[i], 0))) continue;
                RedemptionInfo info = new RedemptionInfo { id = Cell(kinds[i], 0), num = 1, totalCostGold = 0, totalCostRuby = 10 };
                info.selectedItem.Add(new SelectedItem { classId = Cell(rewards[i], 1), objId = Cell(rewards[i], 2), number = Cell(rewards[i], 3) });
                ((SCGetTredemptionInfoMsg)reply).redemptionInfo.Add(info);
            }
        }
        else if (request is CSTredemption)
            got.Add(((CSTredemption)request).tredemptionType);
    }

    // The server's pop windows (pop_window rows of the server kind, 4) go out with the player record.
    void FeaturePopWindows(object request, object reply)
    {
        if (m_current == null || !(request is CSGetPlayerInfo)) return;
        foreach (string[] row in Rows("pop_window"))
            if (Cell(row, 2) == 4) ((SCGetPlayerInfo)reply).advertisementId.Add(Cell(row, 0));
    }

    // The login days activity, the one activity this stand-in runs: a reward each of the days 1, 3 and 7 of the
    // role's life (the task reward rows of those places), due once the role has lived them, taken as it asked.
    static readonly int[] LoginDays = { 1, 3, 7 };
    readonly Dictionary<long, HashSet<int>> m_loginDaysTaken = new Dictionary<long, HashSet<int>>();

    void FeatureActivities(object request, object reply)
    {
        if (m_current == null) return;
        HashSet<int> taken = Of(m_loginDaysTaken, m_current);
        if (reply is SCActivityList)
            ((SCActivityList)reply).activityInfo.Add(new ActivityInfo { activityId = "login-days", activityType = 14, is_show = true, startTime = m_current.Created, end_time = m_current.Created + 7 * 86400000L });
        else if (reply is SCGetTotalLoginActivityInfo)
        {
            List<string[]> rewards = Rows("task_reward");
            SCGetTotalLoginActivityInfo r = (SCGetTotalLoginActivityInfo)reply;
            r.startTime = m_current.Created;
            r.endTime = m_current.Created + 7 * 86400000L;
            for (int i = 0; i < LoginDays.Length && i < rewards.Count; i++)
            {
                ActivityItem item = new ActivityItem { index = i, condition = LoginDays[i], isSatisfy = LoginDays[i] <= RoleDay, isReceive = taken.Contains(i) };
                item.rewardList.Add(new SelectedItem { classId = Cell(rewards[i], 1), objId = Cell(rewards[i], 2), number = Cell(rewards[i], 3) });
                r.itemList.Add(item);
            }
        }
        else if (request is CSGetTotalLoginActivityReward)
            taken.Add(((CSGetTotalLoginActivityReward)request).index);
    }

    // The rings a role may run a day (a setting of the stand-in's server, not of the client's tables).
    const int RingsADay = 10;

    // The play methods open on this server: each one the client's play_method table lists. The ring task's
    // count: the rings a day, less those the role took (CSAcceptCirculationTask) since the stand-in started.
    void FeaturePlayMethods(object request, object reply)
    {
        if (m_current == null) return;
        HashSet<int> rings = Of(m_ringsTaken, m_current);
        if (request is CSAcceptCirculationTask) rings.Add(rings.Count + 1);
        PlayMethodCirculationTaskInfo ring = reply is SCGetPlayMethodBaseInfo ? ((SCGetPlayMethodBaseInfo)reply).circulationTaskInfo
            : reply is SCCirculationTaskInfo ? ((SCCirculationTaskInfo)reply).circulationTaskInfo : null;
        if (ring == null) return;
        ring.usedata = new PlayMethodBaseInfo { totleUseCount = RingsADay, leftUseCount = Math.Max(0, RingsADay - rings.Count) };
        if (reply is SCGetPlayMethodBaseInfo)
            foreach (string[] row in Rows("play_method")) ((SCGetPlayMethodBaseInfo)reply).openMethods.Add(Cell(row, 1));
    }

    void FeaturePay(object request, object reply)
    {
        if (reply is SCCheckPushPay)
        {
            SCCheckPushPay offer = (SCCheckPushPay)reply;
            offer.checkResult = 10;
            offer.paymentId = "ruby60";
            offer.pushPayRewards.Add(new CysaVel.PB.PushPayReward { rewardId = "1", price = 60, reward = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30002, number = 20 } });
            offer.pushPayRewards.Add(new CysaVel.PB.PushPayReward { rewardId = "2", price = 60, reward = new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30001, number = 10 } });
            CSCheckPushPay q = (CSCheckPushPay)request;
            Program.Log("pay: push pay condition " + q.behaviorId + " (" + q.param + "): offered ruby60, 2 rewards");
        }
        else if (reply is SCBuyVipGift) ((SCBuyVipGift)reply).haveBuyVipGiftIds.Clear();
    }

    static void PushTask(TaskInfo info)
    {
        SCTaskInfoUpdate update = new SCTaskInfoUpdate();
        update.taskInfo.Add(info);
        Program.Push(Frame(OpDefine.SCTaskInfoUpdate, update), "SCTaskInfoUpdate task " + info.taskId + " " + info.state);
    }
}
