// Part of the game server stand-in: the world boss and the duel (qie cuo), two battles that the server runs.
// The world boss opens at the stand-in's start and stays open for the game's boss duration (world_boss_config 4,
// seconds), never killed: the player record tells the client so, the entry check lets the role in, and its
// scene (config 12) brings the role at the players' point (config 2) and the boss of the game's scene_enemy
// table for that scene at its point, with the hp of its attributes; the boss's hp goes out as it stands, for the
// stand-in lands no hit, counts no damage and ends no fight, so no result or death comes, and the role leaves by
// the battle page's leave button. The duel: the server has duels open; the players nearby are the roles in the
// role's scene; an invitation is pushed to the invited role's client alone (the game's invitation time, config
// 385), which reads both sides and accepts; then both clients are told to go to the duel's scene (config 392),
// where each enters with both roles at the scene's points 1 and 2 for the game's duel time (389). The stand-in
// decides no winner; each client leaves by its own leave button. With GAMESERVER_WORLD_BOSS_LOTTERY=<seconds>, the
// boss's time is over for a role that many seconds after it entered, and its next request brings the lucky round of
// union.txt's lottery line (round 1, its open seconds, rank and prize); the draw is answered as it comes. The field
// bosses (listed by Replies.Town.cs) carry union.txt's fieldboss rewards for joining and for the kill.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel.PB;

public partial class Replies
{
    static readonly bool s_bossPairs = Pair("CSEnterWorldBoss", "SCEnterWorldBossScene") && Pair("CSGetWolrdBossIsKilled", "SCWorldBossIsKilled");
    static readonly long s_bossOpens = Now;
    // Each duel's two roles, by each of them, and the invitations waiting: the invited role's inviter.
    readonly Dictionary<Role, Role> m_duels = new Dictionary<Role, Role>();
    readonly Dictionary<Role, Role> m_duelInvites = new Dictionary<Role, Role>();
    readonly HashSet<Role> m_duelInviters = new HashSet<Role>();
    static readonly int s_bossLotteryAfter = int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_WORLD_BOSS_LOTTERY") ?? "0");
    // union.txt's lottery line (seconds open, rank, prize's class, id and count), and when each role in the boss's
    // scene entered it.
    int[] m_bossLottery;
    // union.txt's fieldboss lines: the boss, join (1) or kill (0), the reward's class, id and count.
    readonly List<int[]> m_fieldBossRewards = new List<int[]>();
    readonly Dictionary<Role, long> m_bossEntered = new Dictionary<Role, long>();
    // The boss's hp that goes to a role with its next request after entering (its battle page is open by then).
    readonly Dictionary<Role, SCWorldBossHurtData> m_bossHpDue = new Dictionary<Role, SCWorldBossHurtData>();

    static string BossConfig(int id)
    {
        string[] row = Rows("world_boss_config").Find(cells => Cell(cells, 0) == id);
        return row == null ? string.Empty : row[1];
    }

    static ScenePosition ScenePointOf(int scene, int point)
    {
        string[] row = Rows("scene").Find(cells => Cell(cells, 0) == scene);
        return ScenePoint(row == null ? string.Empty : row[2], point);
    }

    Role RoleById(long id)
    {
        foreach (Account account in m_accounts.Values)
            foreach (Role role in account.Roles) if (role.PlayerId == id) return role;
        return null;
    }

    // Sends a message to the clients where the role logged in, as the server pushes one to a player.
    void PushTo(Role role, int code, object body, string what)
    {
        byte[] frame = Frame(code, body);
        foreach (KeyValuePair<object, Role> link in m_links)
        {
            if (link.Value != role) continue;
            Stream stream = (Stream)link.Key;
            // A link whose client has gone is skipped.
            try { lock (stream) stream.Write(frame, 0, frame.Length); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { continue; }
            Program.Log("push " + what + " to " + role.Nickname);
        }
    }

    ScenePlayer Fighter(Role role, ScenePosition place)
    {
        ScenePlayer player = TownPlayer(role, place);
        player.playerAndHeroInfo.instPlayers.country = CountryOf(role);
        return player;
    }

    void FeatureWorldBoss(object request, object reply)
    {
        Role me = m_current;
        if (me == null) return;
        long ends = s_bossOpens + long.Parse("0" + BossConfig(4)) * 1000;
        int scene, players;
        int.TryParse(BossConfig(12), out scene);
        int.TryParse(BossConfig(2), out players);
        SCWorldBossHurtData due;
        if (!(request is CSEnterWorldBoss) && m_bossHpDue.TryGetValue(me, out due))
        {
            m_with.Add(Frame(OpDefine.SCWorldBossHurtData, due));
            m_bossHpDue.Remove(me);
        }
        long entered;
        if (s_bossLotteryAfter > 0 && m_bossLottery != null && m_bossEntered.TryGetValue(me, out entered) && Now >= entered + s_bossLotteryAfter * 1000L)
        {
            m_bossEntered.Remove(me);
            SCWorldBossLotteryRound round = new SCWorldBossLotteryRound { round = 1, endlotteryTime = Now + m_bossLottery[0] * 1000L, reachRank = m_bossLottery[1] };
            round.rewards.Add(new SelectedItem { classId = m_bossLottery[2], objId = m_bossLottery[3], number = m_bossLottery[4] });
            m_with.Add(Frame(OpDefine.SCWorldBossLotteryRound, round));
            Program.Log("world boss: " + me.Nickname + "'s lucky round 1, " + m_bossLottery[0] + " s, prize " + m_bossLottery[3] + " x" + m_bossLottery[4]);
        }
        if (reply is SCGetYewaiBossInfo)
            foreach (YeWaiBossInfo boss in ((SCGetYewaiBossInfo)reply).infos)
                foreach (int[] r in m_fieldBossRewards.FindAll(x => x[0] == boss.bossid))
                    (r[1] == 1 ? boss.jionrewards : boss.droprewards).Add(new SingleObject { classId = r[2], objId = r[3], valNum = r[4] });
        if (reply is SCGetPlayerInfo)
            ((SCGetPlayerInfo)reply).worldbossData = new WorldBossData { startTime = s_bossOpens, endTime = ends };
        else if (reply is SCWorldBossIsKilled)
            ((SCWorldBossIsKilled)reply).data = new WorldBossData { startTime = s_bossOpens, endTime = ends };
        else if (reply is SCBeginGame)
            ((SCBeginGame)reply).IsOpenQieCuo = true;
        else if (reply is SCCheckWorldBossEnter)
            ((SCCheckWorldBossEnter)reply).canEneter = Now < ends;
        else if (request is CSEnterWorldBoss)
        {
            WorldBossSceneInfo info = new WorldBossSceneInfo { sceneType = scene, seed = scene };
            info.players.Add(Fighter(me, ScenePointOf(scene, players)));
            foreach (string[] enemy in Rows("scene_enemy").FindAll(cells => Cell(cells, 1) == scene))
            {
                string[] attributes = Rows("common_attribute_scene_enemy").Find(cells => Cell(cells, 0) == Cell(enemy, 6));
                float hp = attributes == null ? 1 : float.Parse(attributes[2]);
                info.monsters.Add(new SceneMonster { guid = Cell(enemy, 0), scene_enemyID = Cell(enemy, 0), level = 1, pos = ScenePointOf(scene, Cell(enemy, 7)), spareHP = hp, maxHp = hp, seed = Cell(enemy, 0) });
                m_bossHpDue[me] = new SCWorldBossHurtData { bossLeftHp = hp, bossTotalHp = hp };
            }
            ((SCEnterWorldBossScene)reply).sceneInfo = info;
            m_bossEntered[me] = Now;
            Program.Log("world boss: " + me.Nickname + " enters scene " + scene + ", the boss " + string.Join(", ", info.monsters.ConvertAll(m => m.scene_enemyID + " (hp " + m.spareHP + ")").ToArray()) + ", open until " + new DateTime(1970, 1, 1).AddMilliseconds(ends).ToString("HH:mm") + " UTC");
        }
        else if (request is CSLeaveWorldBoss)
        {
            m_bossEntered.Remove(me);
            Program.Log("world boss: " + me.Nickname + " leaves");
        }
        else if (request is CSWorldBossLottery)
            Program.Log("world boss: " + me.Nickname + " draws");
        else if (reply is SCTeamInvitePlayerNearby)
        {
            int at;
            if (!m_townScenes.TryGetValue(me, out at)) return;
            foreach (KeyValuePair<Role, int> other in m_townScenes)
                if (other.Value == at && other.Key != me) ((SCTeamInvitePlayerNearby)reply).playerInfo.Add(SimpleOf(other.Key));
        }
        else if (request is CSCheckQiecuo)
        {
            Role invited = RoleById(((CSCheckQiecuo)request).toPlayerId);
            if (invited == null) return;
            m_duelInvites[invited] = me;
            Program.Log("duel: " + me.Nickname + " invites " + invited.Nickname);
            PushTo(invited, OpDefine.SCNoticePlayerQieStage, new SCNoticePlayerQieStage { IsHaveRed = true, fromPlayerId = me.PlayerId, downTime = Now + TownConfig(385) * 1000L, QieStageMsg = string.Empty }, "SCNoticePlayerQieStage (" + me.Nickname + "'s invitation)");
        }
        else if (reply is SCGetQiecuoInfo)
        {
            Role inviter;
            if (!m_duelInvites.TryGetValue(me, out inviter)) return;
            SCGetQiecuoInfo r = (SCGetQiecuoInfo)reply;
            r.fromPlayerId = inviter.PlayerId;
            r.invitee.Add(SimpleOf(me));
            r.inviter.Add(SimpleOf(inviter));
        }
        else if (request is CSAcceptQiecuo)
        {
            CSAcceptQiecuo accept = (CSAcceptQiecuo)request;
            Role inviter = RoleById(accept.fromPlayerId);
            m_duelInvites.Remove(me);
            Program.Log("duel: " + me.Nickname + (accept.accept ? " accepts " : " refuses ") + (inviter == null ? "nobody" : inviter.Nickname) + "'s invitation");
            if (!accept.accept || inviter == null) return;
            m_duels[me] = inviter;
            m_duels[inviter] = me;
            m_duelInviters.Add(inviter);
            m_duelInviters.Remove(me);
            foreach (Role role in new[] { inviter, me }) PushTo(role, OpDefine.SCNotifyQiecuoScene, new SCNotifyQiecuoScene(), "SCNotifyQiecuoScene");
        }
        else if (request is CSEnterQiecuoScene)
        {
            Role other;
            if (!m_duels.TryGetValue(me, out other)) return;
            int duelScene = TownConfig(392);
            // The inviter stands at point 1, the invited at point 2.
            bool first = m_duelInviters.Contains(me);
            QieCuoSceneInfo info = new QieCuoSceneInfo { sceneType = duelScene, seed = duelScene };
            info.players.Add(Fighter(me, ScenePointOf(duelScene, first ? 1 : 2)));
            info.players.Add(Fighter(other, ScenePointOf(duelScene, first ? 2 : 1)));
            SCEnterQiecuoScene r = (SCEnterQiecuoScene)reply;
            r.sceneInfo = info;
            r.downTime = Now + TownConfig(389) * 1000L;
            Program.Log("duel: " + me.Nickname + " enters scene " + duelScene + " against " + other.Nickname);
        }
        else if (request is CSLeaveQiecuoScene)
        {
            m_duels.Remove(me);
            Program.Log("duel: " + me.Nickname + " leaves the duel");
        }
    }
}
