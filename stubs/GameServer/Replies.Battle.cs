// Part of the game server stand-in: the battles. Entering a copy (or a biography copy) gets the battle's random
// seeds; the result the client reports is taken as it is (the stand-in computes no game rule): a won copy is
// recorded as passed, with a star for each target the client reports finished (at least one), and the role's
// copies come back with its fuben records; a biography copy's result is logged, and no chapter record comes back.
// A sweep gives for each battle what the copy's own rows of the client's tables give (copy.txt's common drops, their
// fuben_common_drop2.txt rows; the copy's row names no exp or gold) and counts the battles as the day's attacks; a
// chapter's star box taken gives its fuben_chapter_box_reward.txt rows and is kept as taken. Experience given is
// added to the role's, and each level's experience (the next level's player_level.txt row) it reaches raises the role
// a level; both are sent as the item change. Nothing is checked.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    readonly Dictionary<long, Dictionary<int, InstPlayerFuben>> m_fubens = new Dictionary<long, Dictionary<int, InstPlayerFuben>>();
    readonly Random m_seeds = new Random();
    readonly Dictionary<long, List<InstPlayerChapterBox>> m_boxes = new Dictionary<long, List<InstPlayerChapterBox>>();
    readonly Dictionary<long, int> m_exps = new Dictionary<long, int>();

    List<InstPlayerChapterBox> BoxesOf(Role role)
    {
        List<InstPlayerChapterBox> boxes;
        if (!m_boxes.TryGetValue(role.PlayerId, out boxes)) m_boxes[role.PlayerId] = boxes = new List<InstPlayerChapterBox>();
        return boxes;
    }

    Dictionary<int, InstPlayerFuben> FubensOf(Role role)
    {
        Dictionary<int, InstPlayerFuben> fubens;
        if (!m_fubens.TryGetValue(role.PlayerId, out fubens)) m_fubens[role.PlayerId] = fubens = new Dictionary<int, InstPlayerFuben>();
        return fubens;
    }

    void FeatureBattle(object request, object reply)
    {
        if (m_current == null) return;
        if (request is CSBeginFubenBattle)
        {
            SCBeginFubenBattle r = (SCBeginFubenBattle)reply;
            r.battleRandomSeed = m_seeds.Next();
            r.seed = Guid.NewGuid().ToString("N");
            Program.Log("battle: copy " + ((CSBeginFubenBattle)request).fubenId + " entered");
        }
        else if (request is CSEndFubenBattle)
        {
            CSEndFubenBattle q = (CSEndFubenBattle)request;
            InstPlayerFuben fuben;
            if (!FubensOf(m_current).TryGetValue(q.fubenId, out fuben))
                fuben = new InstPlayerFuben { playerId = m_current.PlayerId, fubenId = q.fubenId };
            if (q.isWin)
            {
                int finished = 0;
                foreach (FubenTarget target in q.targets) if (target.isFinished == 1) finished++;
                fuben.star = Math.Max(fuben.star, Math.Max(1, finished));
                FubensOf(m_current)[q.fubenId] = fuben;
            }
            ((SCEndFubenBattle)reply).InstPlayerFuben = fuben;
            Program.Log("battle: copy " + q.fubenId + " reported " + (q.isWin ? "won" : "lost") + ", star " + fuben.star);
        }
        else if (request is CSBeginBiographiesBattle)
        {
            SCBeginBiographiesBattle r = (SCBeginBiographiesBattle)reply;
            r.battleRandomSeed = m_seeds.Next();
            r.seed = Guid.NewGuid().ToString("N");
            Program.Log("battle: biography copy " + ((CSBeginBiographiesBattle)request).fubenId + " entered");
        }
        else if (request is CSEndBiographiesBattle)
        {
            CSEndBiographiesBattle q = (CSEndBiographiesBattle)request;
            // The stand-in keeps no biography chapters: the reply carries none.
            ((SCEndBiographiesBattle)reply).biographychapter = null;
            ((SCEndBiographiesBattle)reply).biographyMission = null;
            Program.Log("battle: biography copy " + q.fubenId + " reported " + (q.isWin ? "won" : "lost") + ", star " + q.star);
        }
        else if (request is CSGetPlayerFubenInfo)
        {
            ((SCGetPlayerFubenInfo)reply).fubens.AddRange(FubensOf(m_current).Values);
            ((SCGetPlayerFubenInfo)reply).chapterBoxes.AddRange(BoxesOf(m_current));
        }
        else if (request is CSJumpFuben)
        {
            CSJumpFuben q = (CSJumpFuben)request;
            SCJumpFuben r = (SCJumpFuben)reply;
            List<int> drops = new List<int>();
            foreach (string[] row in Rows("copy"))
                if (Cell(row, 0) == q.fubenId && row.Length > 18)
                    foreach (string id in row[18].Split('|')) if (id.Length > 0) drops.Add(int.Parse(id));
            for (int i = 1; i <= q.battleNum; i++)
            {
                JumpFubenResult result = new JumpFubenResult { battleOrder = i };
                foreach (string[] row in Rows("fuben_common_drop2"))
                    if (drops.Contains(Cell(row, 0)))
                        result.dropGoods.Add(new FubenDropInfo { fubenId = q.fubenId, dropItem = new SelectedItem { classId = Cell(row, 2), objId = Cell(row, 3), number = Cell(row, 4) } });
                r.jumpResult.Add(result);
                foreach (FubenDropInfo drop in result.dropGoods) Gain(drop.dropItem.classId, drop.dropItem.objId, drop.dropItem.number);
            }
            InstPlayerFuben fuben;
            if (!FubensOf(m_current).TryGetValue(q.fubenId, out fuben))
                FubensOf(m_current)[q.fubenId] = fuben = new InstPlayerFuben { playerId = m_current.PlayerId, fubenId = q.fubenId };
            fuben.dailyTimes += q.battleNum;
            r.instPlayerFuben = fuben;
            Program.Log("battle: copy " + q.fubenId + " swept " + q.battleNum + " time(s), " + r.jumpResult.Count + " result(s) of " + drops.Count + " drop(s) each, " + fuben.dailyTimes + " attack(s) today");
        }
        else if (request is CSGetChapterBoxReward)
        {
            int box = ((CSGetChapterBoxReward)request).chapterBoxId;
            SCGetChapterBoxReward r = (SCGetChapterBoxReward)reply;
            foreach (string[] row in Rows("fuben_chapter_box_reward"))
                if (Cell(row, 1) == box)
                {
                    r.displayGotItem.Add(new SingleObject { classId = Cell(row, 2), objId = Cell(row, 3), valNum = Cell(row, 4) });
                    Gain(Cell(row, 2), Cell(row, 3), Cell(row, 4));
                }
            foreach (string[] row in Rows("fuben_chapter_box_type"))
                if (Cell(row, 0) == box)
                    BoxesOf(m_current).Add(new InstPlayerChapterBox { playerId = m_current.PlayerId, chapterId = Cell(row, 1), chapterBoxId = box, starNum = Cell(row, 2), rewardState = 2 });
            Program.Log("battle: chapter box " + box + " taken, " + r.displayGotItem.Count + " reward(s): " + string.Join(", ", r.displayGotItem.ConvertAll(x => x.objId + " x" + x.valNum)));
        }
    }

    // Goods, gold and ruby given go into the role's bag record (Replies.Bag.cs), experience into the role's; sent as
    // the item change.
    void Gain(int classId, int objId, int number)
    {
        Bag bag;
        if (classId == (int)DictClassEnum.Goods && m_bags.TryGetValue(m_current.PlayerId, out bag)) Change(bag, objId, number);
        if (classId == (int)DictClassEnum.Player && objId == (int)DictPropEnum.Exp) GainExp(number);
        if (classId == (int)DictClassEnum.Player && (objId == (int)DictPropEnum.Gold || objId == (int)DictPropEnum.Ruby) && m_bags.TryGetValue(m_current.PlayerId, out bag)) ChangeEconomy(bag, objId, number);
    }

    void GainExp(int number)
    {
        int exp, level = m_current.Level;
        m_exps.TryGetValue(m_current.PlayerId, out exp);
        exp += number;
        string[] next;
        while ((next = Rows("player_level").Find(r => Cell(r, 0) == m_current.Level + 1)) != null && exp >= Cell(next, 2))
        {
            exp -= Cell(next, 2);
            m_current.Level++;
        }
        m_exps[m_current.PlayerId] = exp;
        AddItemChange(new ItemChange { classId = (int)DictClassEnum.Player, objId = (int)DictPropEnum.Exp, incrNum = number, finalNum = exp });
        if (m_current.Level != level)
            AddItemChange(new ItemChange { classId = (int)DictClassEnum.Player, objId = (int)DictPropEnum.Level, incrNum = m_current.Level - level, finalNum = m_current.Level });
        Program.Log("battle: " + m_current.Nickname + " gains " + number + " exp: level " + m_current.Level + ", exp " + exp);
    }
}
