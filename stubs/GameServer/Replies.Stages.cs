// Part of the game server stand-in: the battle stages whose fight the server records or runs. A champions
// playback answers with the fight's scene and the two sides' fighting records (the role and the entrant after it
// in the champions' order, each with its own hero from the tables); the stand-in fights no duel, so the record
// holds no steps and names no winner: the client plays it out at once. A team (or union) copy: the leader's call
// to the team is agreed at once (the other members are the stand-in's players) and the copy starts; its begin
// brings the team and the copy's first wave, each monster from its rows in the copy's enemy tables (its place in
// the scene's points, its hp in its attributes). The stand-in fights nothing: no hit lands and no copy ends, so
// the team leaves it by the battle page's leave button. The country war (scene 200) and the rexue battle (scene
// 500) let the role in and bring it and one of the stand-in's players of another country, at the scene's two
// country points, for half an hour (the rexue battle for its time); the stand-in fights nothing there either,
// and the role leaves by the war's info page. The war's result ranking (asked from the result page that the
// server's SCWarEndResultPanel opens, e.g. by the console's push) lists the war's roles in the order they came.
// The country war is the one that union.txt schedules (Replies.Union.cs).
// The rexue battle is open, with the game's daily times (common_config 206) all left and no cool down, and lasts
// the game's battle time (214).
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    // The scene the tables ship for a duel: the arena's battle scene (common_config 103).
    const int DuelScene = 90001;
    static readonly bool s_stagePairs = Pair("CSTeamConfirm", "SCTeamConfirmStatus");
    // The copy each role's team last set out for.
    readonly Dictionary<Role, int> m_teamCopies = new Dictionary<Role, int>();

    // A scene point (x, z, turn) of the scene whose resource is res, or the scene's middle.
    static ScenePosition ScenePoint(string res, int point)
    {
        string[] row = Rows("scene_point_" + res).Find(cells => Cell(cells, 2) == point);
        return row == null ? new ScenePosition() : new ScenePosition { posX = Cell(row, 3), posZ = Cell(row, 5), eulerY = Cell(row, 6) };
    }

    // The roles of the country war, in the order they came into it (the result's ranking lists them so, with no kills).
    readonly List<Role> m_warPlayers = new List<Role>();

    CountryWarSceneInfo War(Role me, int scene)
    {
        CountryWarSceneInfo info = new CountryWarSceneInfo { sceneType = scene, offCountry = CountryOf(me), startTime = Now, endTime = Now + (scene == 500 ? TownConfig(214) * 1000L : 30 * 60000L) };
        info.players.Add(TownPlayer(me, ScenePoint("guozhan", 1)));
        info.players[0].playerAndHeroInfo.instPlayers.country = CountryOf(me);
        // The other side: one of the stand-in's players of another country.
        Role other = null;
        foreach (KeyValuePair<Role, int> c in m_countries) if (other == null && c.Key != me && c.Value != 0 && c.Value != CountryOf(me)) other = c.Key;
        if (other != null)
        {
            info.players.Add(TownPlayer(other, ScenePoint("guozhan", 2)));
            info.players[1].playerAndHeroInfo.instPlayers.country = CountryOf(other);
        }
        if (scene == 200)
            foreach (Role r in new[] { me, other })
                if (r != null && !m_warPlayers.Contains(r)) m_warPlayers.Add(r);
        Program.Log("stages: " + me.Nickname + " enters the " + (scene == 200 ? "country war" : "rexue battle") + (other == null ? string.Empty : " against " + other.Nickname + " of country " + CountryOf(other)));
        return info;
    }

    TeamFubenInfo TeamCopy(Role me, int copy)
    {
        string[] copyRow = Rows("copy").Find(cells => Cell(cells, 0) == copy);
        TeamFubenInfo info = new TeamFubenInfo { sceneType = copyRow == null ? 0 : Cell(copyRow, 2) };
        string res = copyRow == null ? string.Empty : copyRow[3];
        info.players.Add(TownPlayer(me, ScenePoint(res, copyRow == null ? 0 : Cell(copyRow, 19))));
        // The first wave: the copy's enemies of order 1.
        foreach (string[] enemy in Rows("copy_enemy_" + copy).FindAll(cells => Cell(cells, 2) == 1))
        {
            string[] attributes = Rows("common_attribute_copy_enemy_" + copy).Find(cells => Cell(cells, 0) == Cell(enemy, 10));
            float hp = attributes == null ? 1 : float.Parse(attributes[2]);
            info.monsters.Add(new CopyMonster { guid = Cell(enemy, 0), copyEnemyID = Cell(enemy, 0), level = Cell(enemy, 4), pos = ScenePoint(res, Cell(enemy, 14)), spareHP = hp, maxHp = hp, seed = Cell(enemy, 0) });
        }
        return info;
    }

    ChampionsPlaybackPlayerInfo PlaybackSide(Role role, float x)
    {
        PlayerFightingObj fighter = TownPlayer(role, null).playerAndHeroInfo;
        ChampionsPlaybackPlayerInfo side = new ChampionsPlaybackPlayerInfo { instPlayers = fighter.instPlayers, instRideInfo = fighter.instRideInfo };
        side.heroInfos.Add(new ChampionsPlaybackHeroInfo { guid = role.PlayerId, heroInfo = fighter.heroInfos[0], pos = new ScenePosition { posX = x } });
        return side;
    }

    void FeatureStages(object request, object reply)
    {
        Role me = m_current;
        if (me == null) return;
        CSChampionsPlayback playback = request as CSChampionsPlayback;
        if (playback != null)
        {
            Role other = ChampionsOpponent(me);
            SCChampionsPlayback r = (SCChampionsPlayback)reply;
            r.sceneId = DuelScene;
            r.cameraPos = new ServerVector3();
            r.cameraAngle = new ServerVector3();
            r.atkPlayerInfo = PlaybackSide(me, 0);
            r.defPlayerInfo = PlaybackSide(other ?? me, 4);
            r.playerId = 0;
            Program.Log("stages: champions playback of fight " + playback.oneFightUid + ": " + me.Nickname + " against " + (other ?? me).Nickname + ", no steps recorded");
        }
        CSTeamConfirm confirm = request as CSTeamConfirm;
        if (confirm != null)
        {
            ((SCTeamConfirmStatus)reply).teamConfirmStatus.Add(new TeamConfirmStatu { playerId = me.PlayerId, requestStatu = (int)CysaVel.TeamConfirmAnswerType.Agree });
            if (confirm.type != (int)CysaVel.TeamConfirmType.TeamCopy && confirm.type != (int)CysaVel.TeamConfirmType.UnionCopy) return;
            m_teamCopies[me] = confirm.id;
            m_with.Add(Frame(OpDefine.SCCaptainTryBegin, new SCCaptainTryBegin { copyId = confirm.id }));
            Program.Log("stages: " + me.Nickname + "'s team sets out for copy " + confirm.id);
        }
        else if (request is CSTeamFubenBegin)
        {
            int copy;
            m_teamCopies.TryGetValue(me, out copy);
            SCTeamFubenBegin r = (SCTeamFubenBegin)reply;
            r.teamFubenInfo = TeamCopy(me, copy);
            Program.Log("stages: team copy " + copy + " begins: " + me.Nickname + " against " + r.teamFubenInfo.monsters.Count + " monster(s)");
        }
        else if (request is CSLeaveTeamFuben)
            Program.Log("stages: " + me.Nickname + " leaves the team copy");
        else if (reply is SCBloodBattleInfo)
        {
            SCBloodBattleInfo r = (SCBloodBattleInfo)reply;
            r.dailyCanUseTimes = r.dailyMaxTimes = TownConfig(206);
            r.isOpen = true;
        }
        else if (request is CSBloodBattleStart)
            ((SCBloodBattleStart)reply).sceneInfo = War(me, 500);
        else if (request is CSEnterCountryWar)
        {
            // The war's official skills are on; the stand-in names no skill of a title.
            ((SCEnterCountryWar)reply).sceneInfo = War(me, 200);
            ((SCEnterCountryWar)reply).isOpenCountryWarSkill = true;
        }
        else if (request is CSGetCountryWarResultRank)
        {
            foreach (Role r in m_warPlayers)
                ((SCGetCountryWarResultRank)reply).countryWarRankdata.Add(new CountryWarResultRank { rank = m_warPlayers.IndexOf(r) + 1, playername = r.Nickname, country = CountryOf(r) });
            Program.Log("stages: the country war's ranking: " + m_warPlayers.Count + " player(s)");
        }
        else if (request is CSLeaveBloodBattle || request is CSLeaveCountryWar)
            Program.Log("stages: " + me.Nickname + " leaves the " + (request is CSLeaveCountryWar ? "country war" : "rexue battle"));
    }
}
