// Part of the game server stand-in: the breakthrough's replies. A role's state is its record: the floor it is on
// (from 1, the top floor the client's break_through_level table's last row; a floor's kind is that table's second
// column: 1 player, 2 monster, 3 buff, 4 reward), the stars and today's points its fights brought, the buffs it
// took, the point rewards it received, its team (its own hero as the leader, or the team the last request sent) and
// its heroes' hp and mp from the hero table. A player floor's enemies are the arena's other players, as their records
// give them; a monster floor N fights copy 8000N, its enemies the rows of copy_enemy_8000N.txt (hp from its
// common_attribute table) at their scene points, its time goals the level table's sixth column. The fight's result
// and star are the client's report (a player fight won counts one star, the least a win gets); a win adds the
// floor's base point (10 a floor) to today's points. The buff floor offers the first three rows of
// break_through_buff.txt; a buff taken is recorded, its effect and star price are game rules and are not applied
// (stars, as money in Replies.Bag.cs, never move). The reward floor and its coffin bring nothing (random rewards are
// the server's rule). A point reward received gives its break_through_point_reward_item rows to the bag. The sweep:
// GAMESERVER_BREAKTHROUGH_SWEEP=N (default 0, none) lets a role below floor N sweep to it (as its history would);
// the sweep moves the role to floor N and steps through its reward (none: rewards are the server's rule), the buff
// floors and the reward floors it passed (their buffs and coffins as above). It computes no game rules.
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    // The team each role last sent (slot -> hero).
    readonly Dictionary<Role, List<BattleHero>> m_breakTeams = new Dictionary<Role, List<BattleHero>>();

    static SimpleHeroProp BreakHeroProp(int heroId)
    {
        // The hero table's row: base hp (column 26) and mp (27).
        string[] row = Rows("hero").Find(cells => cells.Length > 27 && cells[0] == heroId.ToString());
        return row == null ? new SimpleHeroProp { heroId = heroId } : new SimpleHeroProp { heroId = heroId, hp = float.Parse(row[26]), mp = float.Parse(row[27]) };
    }

    List<BattleHero> BreakTeam(Role me)
    {
        List<BattleHero> team;
        if (!m_breakTeams.TryGetValue(me, out team))
            m_breakTeams[me] = team = new List<BattleHero> { new BattleHero { playerId = me.PlayerId, heroId = me.HeroId, roleType = 0 } };
        return team;
    }

    static readonly int s_breakSweep = int.Parse(System.Environment.GetEnvironmentVariable("GAMESERVER_BREAKTHROUGH_SWEEP") ?? "0");

    static T BreakRecord<T>(Role me, string key, T start)
    {
        object value;
        if (!me.Record.TryGetValue(key, out value)) me.Record[key] = value = start;
        return (T)value;
    }

    static string[] BreakLevelRow(int floor)
    {
        return Rows("break_through_level").Find(cells => Cell(cells, 0) == floor);
    }

    static List<int> BreakInts(string cell)
    {
        List<int> list = new List<int>();
        foreach (string item in cell.Split('|')) if (item.Length > 0) list.Add(int.Parse(item));
        return list;
    }

    List<Role> BreakEnemies(Role me)
    {
        List<Role> others = m_arena.FindAll(r => r != me);
        return others.GetRange(0, System.Math.Min(3, others.Count));
    }

    void FeatureBreakThrough(object request, object reply)
    {
        Role me = Me;
        object floor;
        if (!me.Record.TryGetValue("breakThroughLevel", out floor)) floor = me.Record["breakThroughLevel"] = 1;
        SCBreakThroughGetState state = reply as SCBreakThroughGetState;
        if (state != null)
        {
            state.maxLevel = Rows("break_through_level").Count;
            state.curLevel = (int)floor;
            state.state = (int)CysaVel.BreakThroughInfo.StateEnum.DoingLevel;
            state.maxDayBreakCount = 1;
            state.curStar = BreakRecord(me, "breakThroughStar", 0);
            state.dayPoint = BreakRecord(me, "breakThroughDayPoint", 0);
            state.historyTopLevel = (int)floor - 1;
            state.canSwapLevel = (int)floor < s_breakSweep ? s_breakSweep : 0;
            state.ownBuffs.AddRange(BreakRecord(me, "breakThroughOwnBuffs", new List<AttrValue>()));
            state.isCanGetPointReward = Rows("break_through_point_reward").Exists(cells => Cell(cells, 1) <= state.dayPoint && !BreakRecord(me, "breakThroughReceived", new List<int>()).Contains(Cell(cells, 0)));
            foreach (BattleHero member in BreakTeam(me))
            {
                state.team.Add(member);
                state.curHeroProp.Add(BreakHeroProp(member.heroId));
                state.maxHeroProp.Add(BreakHeroProp(member.heroId));
            }
            Program.Log("breakthrough: " + me.Nickname + " is on floor " + floor + " of " + state.maxLevel);
            return;
        }
        SCBreakThroughGetPlayerEnemyLevel enemies = reply as SCBreakThroughGetPlayerEnemyLevel;
        if (enemies != null)
        {
            List<Role> list = BreakEnemies(me);
            for (int i = 0; i < list.Count; i++)
            {
                enemies.playerEnemys.Add(SimpleOf(list[i]));
                // Each enemy's star rate is its place in the list, its base point the floor's (10 a floor); its points no more than its base, at any star.
                enemies.pointStarInfo.Add(new BreakThroughPointStarInfo { starPlus = i + 1, basePoint = 10 * (int)floor, pointPlus = { 1, 1, 1 } });
                enemies.enemyCurHeroProp.Add(BreakHeroProp(list[i].HeroId));
                enemies.enemyMaxHeroProp.Add(BreakHeroProp(list[i].HeroId));
            }
            Program.Log("breakthrough: floor " + floor + "'s enemies: " + string.Join(", ", list.ConvertAll(r => r.Nickname).ToArray()));
            return;
        }
        CSBreakThroughChangeTeam change = request as CSBreakThroughChangeTeam;
        if (change != null)
        {
            m_breakTeams[me] = new List<BattleHero>(change.myTeam);
            return;
        }
        CSBreakThroughBreakPlayerEnemyLevel attack = request as CSBreakThroughBreakPlayerEnemyLevel;
        if (attack != null)
        {
            Role enemy = m_arena.Find(x => x.PlayerId == attack.selectId);
            SCBreakThroughBreakPlayerEnemyLevel r = (SCBreakThroughBreakPlayerEnemyLevel)reply;
            r.randomSeed = m_arenaSeeds.Next(1, int.MaxValue);
            r.attackPlayerInfo = ArenaFighter(me, attack.myTeam);
            HeroInfo hero = ArenaFighter(enemy, new[] { new BattleHero { playerId = enemy.PlayerId, heroId = enemy.HeroId } }).heroInfos[0];
            r.enemyInfos.Add(new BreakThroughEnemyInfo { enemy = new BreakThroughEnemyProp { enemyId = enemy.HeroId, heroProp = hero.heroProps }, spareHP = hero.spareHP, spareMp = hero.spareMP, seed = r.randomSeed, level = enemy.Level });
            Program.Log("breakthrough: " + me.Nickname + " attacks " + enemy.Nickname + " on floor " + floor);
            return;
        }
        CSBreakThroughBreakPlayerEnemyLevelResult result = request as CSBreakThroughBreakPlayerEnemyLevelResult;
        if (result != null)
        {
            // The client reports no star: a win is given the least, one.
            ((SCBreakThroughBreakPlayerEnemyLevelResult)reply).star = result.isWin ? 1 : 0;
            if (result.isWin) BreakWon(me, (int)floor, 1);
            Program.Log("breakthrough: " + me.Nickname + (result.isWin ? " wins" : " loses") + " floor " + floor);
            return;
        }
        if (BreakMonsterFloor(me, (int)floor, request, reply) || BreakOtherFloors(me, (int)floor, request, reply)) return;
        if (request is CSBreakThroughEndCurLevel)
        {
            // The next floor; past the top floor the client shows none.
            me.Record["breakThroughLevel"] = ((SCBreakThroughEndCurLevel)reply).nextLevel = (int)floor + 1;
            Program.Log("breakthrough: " + me.Nickname + " goes on to floor " + ((int)floor + 1));
        }
    }

    void BreakWon(Role me, int floor, int star)
    {
        me.Record["breakThroughStar"] = BreakRecord(me, "breakThroughStar", 0) + star;
        me.Record["breakThroughDayPoint"] = BreakRecord(me, "breakThroughDayPoint", 0) + 10 * floor;
    }

    bool BreakMonsterFloor(Role me, int floor, object request, object reply)
    {
        int copy = 80000 + floor;
        SCBreakThroughGetMonsterLevel level = reply as SCBreakThroughGetMonsterLevel;
        if (level != null)
        {
            level.copyId = copy;
            level.copyTimeLevel.AddRange(BreakInts(BreakLevelRow(floor)[5]));
            // A goal a time limit: the faster, the more stars (its place from the slowest), the floor's base point.
            for (int i = 0; i < level.copyTimeLevel.Count; i++)
                level.pointStarInfo.Add(new BreakThroughPointStarInfo { starPlus = level.copyTimeLevel.Count - i, basePoint = 10 * floor, pointPlus = { 1, 1, 1 } });
            Program.Log("breakthrough: floor " + floor + " is copy " + copy + "'s monsters, goals " + string.Join("/", level.copyTimeLevel.ConvertAll(t => t + "s").ToArray()));
            return true;
        }
        CSBreakThroughBreakMonsterLevel attack = request as CSBreakThroughBreakMonsterLevel;
        if (attack != null)
        {
            SCBreakThroughBreakMonsterLevel r = (SCBreakThroughBreakMonsterLevel)reply;
            r.randomSeed = m_arenaSeeds.Next(1, int.MaxValue);
            r.attackPlayerInfo = ArenaFighter(me, attack.myTeam);
            string[] scene = Rows("scene").Find(cells => Cell(cells, 0) == Cell(BreakLevelRow(floor), 2));
            foreach (string[] enemy in Rows("copy_enemy_" + attack.copyId))
            {
                string[] attributes = Rows("common_attribute_copy_enemy_" + attack.copyId).Find(cells => Cell(cells, 0) == Cell(enemy, 10));
                float hp = attributes == null ? 1 : float.Parse(attributes[2]);
                r.monsters.Add(new CopyMonster { guid = Cell(enemy, 0), copyEnemyID = Cell(enemy, 0), level = Cell(enemy, 4), pos = ScenePoint(scene == null ? string.Empty : scene[2], Cell(enemy, 14)), spareHP = hp, maxHp = hp, seed = Cell(enemy, 0) });
            }
            Program.Log("breakthrough: " + me.Nickname + " attacks copy " + attack.copyId + "'s " + r.monsters.Count + " monster(s) on floor " + floor);
            return true;
        }
        CSBreakThroughBreakMonsterLevelResult result = request as CSBreakThroughBreakMonsterLevelResult;
        if (result == null) return false;
        SCBreakThroughBreakMonsterLevelResult done = (SCBreakThroughBreakMonsterLevelResult)reply;
        done.isWin = result.isWin;
        done.star = result.isWin ? result.star : 0;
        if (result.isWin) BreakWon(me, floor, done.star);
        Program.Log("breakthrough: " + me.Nickname + (result.isWin ? " wins" : " loses") + " floor " + floor + " in " + result.battleCostTime + "s, star " + done.star);
        return true;
    }

    bool BreakOtherFloors(Role me, int floor, object request, object reply)
    {
        if (BreakSweep(me, floor, request, reply)) return true;
        List<bool> bought = BreakRecord(me, "breakThroughBought" + floor, new List<bool> { false, false, false });
        SCBreakThroughGetBuffLevel buffs = reply as SCBreakThroughGetBuffLevel;
        if (buffs != null)
        {
            foreach (string[] row in Rows("break_through_buff").GetRange(0, 3)) buffs.canBuyBuffIds.Add(Cell(row, 0));
            buffs.haveBuyStates.AddRange(bought);
            Program.Log("breakthrough: floor " + floor + " offers buffs " + string.Join(", ", buffs.canBuyBuffIds.ConvertAll(b => b.ToString()).ToArray()));
            return true;
        }
        CSBreakThroughBuyBuff buy = request as CSBreakThroughBuyBuff;
        if (buy != null)
        {
            string[] row = Rows("break_through_buff")[buy.buyBuffIndex];
            bought = BreakRecord(me, "breakThroughBought" + buy.level, new List<bool> { false, false, false });
            AttrValue buff = new AttrValue { attrId = Cell(row, 0), attrValue = float.Parse(row[6]), attrValueType = row[5] };
            bought[buy.buyBuffIndex] = true;
            BreakRecord(me, "breakThroughOwnBuffs", new List<AttrValue>()).Add(buff);
            SCBreakThroughBuyBuff r = (SCBreakThroughBuyBuff)reply;
            r.haveBuyStates.AddRange(bought);
            r.ownBuffs.AddRange(BreakRecord(me, "breakThroughOwnBuffs", new List<AttrValue>()));
            r.curStar = BreakRecord(me, "breakThroughStar", 0);
            Program.Log("breakthrough: " + me.Nickname + " takes buff " + buff.attrId + " on floor " + buy.level + (buy.selectHeroId == 0 ? " for the team" : " for hero " + buy.selectHeroId));
            return true;
        }
        SCBreakThroughGetRewardLevel rewards = reply as SCBreakThroughGetRewardLevel;
        if (rewards != null)
        {
            rewards.randRewardCount = BreakRecord(me, "breakThroughOpened" + floor, 0);
            Program.Log("breakthrough: floor " + floor + " is a reward floor, its coffin opened " + rewards.randRewardCount + " time(s)");
            return true;
        }
        CSBreakThroughOpenExtraReward open = request as CSBreakThroughOpenExtraReward;
        if (open != null)
        {
            foreach (int level in open.levels)
            {
                me.Record["breakThroughOpened" + level] = BreakRecord(me, "breakThroughOpened" + level, 0) + open.count;
                Program.Log("breakthrough: " + me.Nickname + " opens the coffin of floor " + level + " (" + me.Record["breakThroughOpened" + level] + " time(s))");
            }
            return true;
        }
        List<int> received = BreakRecord(me, "breakThroughReceived", new List<int>());
        SCBreakThroughGetPointRewardsInfo points = reply as SCBreakThroughGetPointRewardsInfo;
        if (points != null)
        {
            points.receivedRewardList.AddRange(received);
            Program.Log("breakthrough: " + me.Nickname + " has " + BreakRecord(me, "breakThroughDayPoint", 0) + " point(s) today, rewards received: " + received.Count);
            return true;
        }
        CSBreakThroughReceivePointReward receive = request as CSBreakThroughReceivePointReward;
        if (receive == null) return false;
        foreach (int id in receive.rewardIds)
        {
            if (received.Contains(id)) continue;
            received.Add(id);
            string[] reward = Rows("break_through_point_reward").Find(cells => Cell(cells, 0) == id);
            foreach (int item in BreakInts(reward[2]))
            {
                string[] goods = Rows("break_through_point_reward_item").Find(cells => Cell(cells, 0) == item);
                if (!m_bags.ContainsKey(me.PlayerId)) FeatureBag(request, reply);
                Change(m_bags[me.PlayerId], Cell(goods, 2), Cell(goods, 3));
            }
            Program.Log("breakthrough: " + me.Nickname + " receives point reward " + id);
        }
        ((SCBreakThroughReceivePointReward)reply).receivedRewardList.AddRange(received);
        return true;
    }

    bool BreakSweep(Role me, int floor, object request, object reply)
    {
        SCBreakThroughSweep sweep = reply as SCBreakThroughSweep;
        if (sweep != null)
        {
            me.Record["breakThroughLevel"] = sweep.curLevel = s_breakSweep;
            me.Record["breakThroughSweepStep"] = 0;
            sweep.state = (int)CysaVel.BreakThroughInfo.StateEnum.Swap;
            sweep.curStar = BreakRecord(me, "breakThroughStar", 0);
            sweep.dayPoint = BreakRecord(me, "breakThroughDayPoint", 0);
            Program.Log("breakthrough: " + me.Nickname + " sweeps floors " + floor + " to " + s_breakSweep);
            return true;
        }
        if (request is CSBreakThroughSweepNextStep) me.Record["breakThroughSweepStep"] = BreakRecord(me, "breakThroughSweepStep", 0) + 1;
        SCBreakThroughSweepState state = reply as SCBreakThroughSweepState;
        SCBreakThroughSweepNextStep next = reply as SCBreakThroughSweepNextStep;
        if (state == null && next == null) return false;
        int step = BreakRecord(me, "breakThroughSweepStep", 0);
        List<BreakThroughBuffBuyInfo> buffs = state != null ? state.buffInfos : next.buffInfos;
        List<BreakThroughRandRewardInfo> coffins = state != null ? state.randRewardInfos : next.randRewardInfos;
        if (state != null) state.sweepState = step; else next.sweepState = step;
        // The floors swept: the level table's buff floors (3) and reward floors (4) up to the sweep's.
        foreach (string[] row in Rows("break_through_level"))
        {
            int level = Cell(row, 0);
            if (level > s_breakSweep) continue;
            if (Cell(row, 1) == 3)
            {
                BreakThroughBuffBuyInfo info = new BreakThroughBuffBuyInfo { level = level };
                foreach (string[] buff in Rows("break_through_buff").GetRange(0, 3)) info.canBuyBuffIds.Add(Cell(buff, 0));
                info.haveBuyStates.AddRange(BreakRecord(me, "breakThroughBought" + level, new List<bool> { false, false, false }));
                buffs.Add(info);
            }
            if (Cell(row, 1) == 4) coffins.Add(new BreakThroughRandRewardInfo { level = level, randRewardCount = BreakRecord(me, "breakThroughOpened" + level, 0) });
        }
        Program.Log("breakthrough: " + me.Nickname + "'s sweep, step " + step + ": " + buffs.Count + " buff floor(s), " + coffins.Count + " reward floor(s)");
        return true;
    }
}
