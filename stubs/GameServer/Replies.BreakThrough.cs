// Part of the game server stand-in: the breakthrough's replies. A role's state is its record: the floor it is on
// (from 1, the top floor the client's break_through_level table's last row), the floor in play, its team (its own
// hero as the leader, or the team the last request sent) and its heroes' hp and mp from the hero table. A player
// floor's enemies are the arena's other players, as their records give them; the fight's result and star are the
// client's report (a win counts one star, the least a win gets). It computes no game rules.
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
                // Each enemy's star rate is its place in the list; its points no more than its base, at any star.
                enemies.pointStarInfo.Add(new BreakThroughPointStarInfo { starPlus = i + 1, pointPlus = { 1, 1, 1 } });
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
            Program.Log("breakthrough: " + me.Nickname + (result.isWin ? " wins" : " loses") + " floor " + floor);
            return;
        }
        if (request is CSBreakThroughEndCurLevel)
        {
            // The next floor; past the top floor the client shows none.
            me.Record["breakThroughLevel"] = ((SCBreakThroughEndCurLevel)reply).nextLevel = (int)floor + 1;
            Program.Log("breakthrough: " + me.Nickname + " goes on to floor " + ((int)floor + 1));
        }
    }
}
