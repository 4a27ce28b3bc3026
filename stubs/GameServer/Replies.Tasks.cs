// Part of the game server stand-in: the role's tasks, sign-in, seven days and the other records of the
// town's side pages. They start from the rows of the client's shipped tables (002_CysaVel/data/Resources/
// Dict, found above the program, or under CYSAVEL_DATA) and hold what the account told them since; the
// stand-in counts no progress and computes no game rule. Its starting day: every task of task_base is the
// role's, a daily one with its goal reached (what a played day leaves), every other one as its row opens it
// (autoOpen 1: doing, else to take) with its goal as the client reports it. Nothing is ever paid.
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

    readonly Dictionary<long, TaskRecord> m_taskRecords = new Dictionary<long, TaskRecord>();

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
            // Its answer is the task update itself, where the server part pairs the two.
            if (reply is SCTaskInfoUpdate) ((SCTaskInfoUpdate)reply).taskInfo.Add(info);
            else PushTask(info);
        }
    }

    static void PushTask(TaskInfo info)
    {
        SCTaskInfoUpdate update = new SCTaskInfoUpdate();
        update.taskInfo.Add(info);
        Program.Push(Frame(OpDefine.SCTaskInfoUpdate, update), "SCTaskInfoUpdate task " + info.taskId + " " + info.state);
    }
}
