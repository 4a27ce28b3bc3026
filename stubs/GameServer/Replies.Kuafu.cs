// Part of the game server stand-in: the cross-server contest (kuafu) and its ladder (tianti). With
// GAMESERVER_KUAFU=1 the region contest runs for seven days from the stand-in's first answer: the server's
// switches of the dragon treasure and the kuafu are on (the login asks for the contest's times only behind
// both), the play method page's region card carries its times, and the contest's page lists its two stages
// open, this server's selection (its one tab: the arena's players of union.txt) and the ladder. The ladder's players are the arena's of union.txt, then each
// role in the order it entered (that order is its rank here); the last contest's champion is the ladder's
// first. An attack is answered as the arena's: the two sides' fighting records (Replies.Arena.cs) and a seed,
// the battle engine in the client fights it out, and the result is taken as the client reports it (a win over
// a better placed player swaps the two places). A player's details asked from the contest's lists are the
// player info's (Replies.Social.cs), in this server and region as the lists give them. No fight, winner or reward is computed here.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    static readonly bool s_kuafu = Environment.GetEnvironmentVariable("GAMESERVER_KUAFU") == "1";
    long m_kuafuStart;
    readonly List<Role> m_ladder = new List<Role>();
    readonly Dictionary<Role, Role> m_ladderEnemies = new Dictionary<Role, Role>();

    PlayerSimpleInfo LadderSimple(Role role)
    {
        PlayerSimpleInfo info = SimpleOf(role);
        info.serverIndex = 1;
        info.regionIndex = 1;
        info.areanRank = m_ladder.IndexOf(role) + 1;
        return info;
    }

    ArenaPlayerInfo LadderOf(Role role)
    {
        ArenaPlayerInfo info = ArenaOf(role);
        info.arenaSimpleInfo.areanRank = m_ladder.IndexOf(role) + 1;
        info.arenaSimpleInfo.serverId = 1;
        info.arenaSimpleInfo.arenaId = 1;
        return info;
    }

    void FeatureKuafu(object request, object reply)
    {
        if (!s_kuafu) return;
        if (m_kuafuStart == 0) m_kuafuStart = Now - 60000L;
        long end = m_kuafuStart + 7 * 86400000L;
        Role me = Me;
        if (m_ladder.Count == 0) m_ladder.AddRange(m_arena);
        if (request is CSGetModulesOnOffList)
            foreach (int id in new[] { (int)DictOnoffEnum.Treasure, (int)DictOnoffEnum.KuafuOnOff })
                ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = id, nameValue = "1" });
        else if (reply is SCGetKuafuActivityTime)
        {
            ((SCGetKuafuActivityTime)reply).regionStartTime = m_kuafuStart;
            ((SCGetKuafuActivityTime)reply).regionEndTime = end;
        }
        else if (reply is SCGetPlayMethodBaseInfo)
            ((SCGetPlayMethodBaseInfo)reply).kuafuRegionInfo = new PlayMethodKuafuBattleInfo { openTime = Day(m_kuafuStart) + " - " + Day(end) };
        else if (reply is SCGetKuafuActivityInfo)
        {
            KuafuActivityInfo info = new KuafuActivityInfo { kuafuType = KuafuBattleType.REGION, myRegion = 1, myServer = 1 };
            info.stageInfoList.Add(new KuafuStageInfo { stageType = KuafuStageType.SERVER_SELECT, isStarted = true, openTimeDesc = Day(m_kuafuStart), resultTimeDesc = Day(m_kuafuStart), stageTips = "This server's arena picks its best" });
            info.stageInfoList.Add(new KuafuStageInfo { stageType = KuafuStageType.LADDER, isStarted = true, openTimeDesc = Day(m_kuafuStart) + " - " + Day(end), resultTimeDesc = Day(end), stageTips = "The regions' best on one ladder" });
            ((SCGetKuafuActivityInfo)reply).kuafuInfo = info;
        }
        else if (reply is SCGetKuafuPreviousInfoList && m_ladder.Count > 0)
            ((SCGetKuafuPreviousInfoList)reply).previousList.Add(new KuafuPreviousInfo { index = 1, championInfo = LadderSimple(m_ladder[0]) });
        else if (reply is SCGetKuafuPromotionList && ((CSGetKuafuPromotionList)request).stageType == (int)KuafuStageType.SERVER_SELECT)
        {
            // This server's selection: its one tab, and the arena's players in their order.
            ((SCGetKuafuPromotionList)reply).tabList.Add(1);
            foreach (Role r in m_arena) ((SCGetKuafuPromotionList)reply).playerList.Add(LadderSimple(r));
        }
        else if (reply is SCGetKuafuPromotionList)
            foreach (Role r in m_ladder) ((SCGetKuafuPromotionList)reply).playerList.Add(LadderSimple(r));
        else if (request is CSGetKuafuPlayerDetailInfo)
        {
            PlayerDetailInfo detail = Detail(((CSGetKuafuPlayerDetailInfo)request).playerId);
            if (detail != null) { detail.simpleInfo.serverIndex = 1; detail.simpleInfo.regionIndex = 1; }
            ((SCGetKuafuPlayerDetailInfo)reply).playerDetailInfo = detail;
        }
        else if (reply is SCEnterKuafuTianTi)
        {
            if (!m_ladder.Contains(me)) m_ladder.Add(me);
            SCEnterKuafuTianTi r = (SCEnterKuafuTianTi)reply;
            r.tiantiType = Kuafutype.KuafuTianti;
            r.isEnterTianTi = true;
            r.rankNum = m_ladder.IndexOf(me) + 1;
            foreach (Role other in m_ladder)
            {
                r.playerInfos.Add(LadderOf(other));
                if (other != me) r.canFightplayerInfos.Add(LadderOf(other));
            }
            r.leftAttackNum = 5;
            r.maxBuyNum = 5;
            r.leftWordshipCount = 5;
            // The prices of a bought attack, a cool down's reset and a change of enemies (the stand-in's settings).
            r.buyTiantiAttactCosts.Add(20);
            r.TiantiResetCDCostRuby.Add(10);
            r.ChangeTiantiEnemyCostRuby.Add(0);
            // The arena's battle scene (common_config 103) is the ladder's.
            string[] scene = Rows("common_config").Find(cells => cells[0] == "103");
            r.tiantiSceneId = scene == null ? 0 : int.Parse(scene[1]);
            r.kuafuteamInfo = new KuafuTeamInfo { leftChangeTeamCount = 1, maxBuyChangeTeamCount = 1 };
            r.kuafuteamInfo.tiantiChangeTeamCost.Add(20);
            r.kuafuteamInfo.team.Add(new BattleHero { playerId = me.PlayerId, heroId = me.HeroId, roleType = 0 });
            Program.Log("kuafu: " + me.Nickname + " enters the ladder at rank " + r.rankNum + " of " + m_ladder.Count);
        }
        else if (request is CSTianTiAttack)
        {
            CSTianTiAttack attack = (CSTianTiAttack)request;
            Role enemy = m_ladder.Find(x => x.PlayerId == attack.otherPlayerId);
            if (enemy == null) return;
            m_ladderEnemies[me] = enemy;
            SCTianTiAttack r = (SCTianTiAttack)reply;
            r.randomSeed = m_arenaSeeds.Next(1, int.MaxValue);
            r.seed = r.randomSeed.ToString();
            r.PARId = r.randomSeed;
            r.attackPlayerInfo = ArenaFighter(me, attack.myTeam);
            r.attackedPlayerInfo = ArenaFighter(enemy, new[] { new BattleHero { playerId = enemy.PlayerId, heroId = enemy.HeroId } });
            Program.Log("kuafu: " + me.Nickname + " attacks " + enemy.Nickname + " on the ladder (rank " + (m_ladder.IndexOf(enemy) + 1) + ")");
        }
        else if (request is CSTianTiResult)
        {
            CSTianTiResult result = (CSTianTiResult)request;
            SCTianTiResult done = (SCTianTiResult)reply;
            done.result = result.result;
            done.beforeRank = m_ladder.IndexOf(me) + 1;
            Role other;
            m_ladderEnemies.TryGetValue(me, out other);
            if (result.result == 1 && other != null && m_ladder.IndexOf(other) < m_ladder.IndexOf(me))
            {
                int at = m_ladder.IndexOf(other);
                m_ladder[m_ladder.IndexOf(me)] = other;
                m_ladder[at] = me;
            }
            done.afterRank = m_ladder.IndexOf(me) + 1;
            Program.Log("kuafu: " + me.Nickname + (result.result == 1 ? " wins" : " loses") + " on the ladder, rank " + done.beforeRank + " -> " + done.afterRank);
        }
    }

    static string Day(long millis)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(millis).ToString("MM/dd HH:mm");
    }
}
