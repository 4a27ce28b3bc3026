// Part of the game server stand-in: the arena battle's replies. The attack answers with the two sides' fighting
// records (the attacker's team as it sends it, the defender's hero from its role; each hero's attack and defences
// are its hero table row's defaults) and a seed; the battle engine in
// the client fights it out. The result is taken as the client reports it: a win over a better placed player swaps
// the two places (the arena's order in Replies.Union.cs).
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    readonly Random m_arenaSeeds = new Random();
    // The player each role last attacked.
    readonly Dictionary<Role, Role> m_arenaEnemies = new Dictionary<Role, Role>();

    PlayerFightingObj ArenaFighter(Role role, IEnumerable<BattleHero> team)
    {
        PlayerFightingObj fighter = TownPlayer(role, null).playerAndHeroInfo;
        HeroInfo hero = fighter.heroInfos[0];
        fighter.heroInfos.Clear();
        foreach (BattleHero member in team)
        {
            HeroInfo info = member.heroId == hero.instPlayerHeros.heroId ? hero : TownPlayer(new Role { PlayerId = role.PlayerId, HeroId = member.heroId, Level = role.Level }, null).playerAndHeroInfo.heroInfos[0];
            info.roleType = member.roleType;
            // The hero table's row: attack type (column 10: 1 magic), default attack (29) and defences (30, 31).
            string[] row = Rows("hero").Find(cells => cells.Length > 31 && cells[0] == member.heroId.ToString());
            if (row != null)
            {
                if (row[10] == "1") info.heroProps.magAtk = float.Parse(row[29]); else info.heroProps.phyAtk = float.Parse(row[29]);
                info.heroProps.phyDef = float.Parse(row[30]);
                info.heroProps.magDef = float.Parse(row[31]);
            }
            fighter.heroInfos.Add(info);
        }
        return fighter;
    }

    void FeatureArenaBattle(object request, object reply)
    {
        Role me = Me;
        CSArenaAttack attack = request as CSArenaAttack;
        if (attack != null)
        {
            Role enemy = m_arena.Find(x => x.PlayerId == attack.otherPlayerId);
            m_arenaEnemies[me] = enemy;
            SCArenaAttack r = (SCArenaAttack)reply;
            r.randomSeed = m_arenaSeeds.Next(1, int.MaxValue);
            r.seed = r.randomSeed.ToString();
            r.attackPlayerInfo = ArenaFighter(me, attack.myTeam);
            r.attackedPlayerInfo = ArenaFighter(enemy, new[] { new BattleHero { playerId = enemy.PlayerId, heroId = enemy.HeroId } });
            Program.Log("arena: " + me.Nickname + " attacks " + enemy.Nickname + " (rank " + (m_arena.IndexOf(enemy) + 1) + ")");
            return;
        }
        CSArenaResult result = request as CSArenaResult;
        if (result == null) return;
        SCArenaResult done = (SCArenaResult)reply;
        done.result = result.result;
        done.beforeRank = m_arena.IndexOf(me) + 1;
        Role other;
        m_arenaEnemies.TryGetValue(me, out other);
        if (result.result == (int)CysaVel.ArenaBattleLog.BattleResult.Win && other != null && m_arena.IndexOf(other) < m_arena.IndexOf(me))
        {
            int at = m_arena.IndexOf(other);
            m_arena[m_arena.IndexOf(me)] = other;
            m_arena[at] = me;
        }
        done.afterRank = m_arena.IndexOf(me) + 1;
        Program.Log("arena: " + me.Nickname + (result.result == (int)CysaVel.ArenaBattleLog.BattleResult.Win ? " wins" : " loses") + ", rank " + done.beforeRank + " -> " + done.afterRank);
    }
}
