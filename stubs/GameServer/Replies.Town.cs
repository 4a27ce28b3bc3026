// The game server's stand-in, the town's part: the scene a role enters holds the role itself (its
// player record and its hero, with the hero table's base attributes: the stand-in reckons no growth), at the
// place it last reported in that scene (or, through a gate, at the point the gate's row names there), and the
// other roles that are in that scene on its line; the gateway pushes the role's appearance to the clients (a client skips
// its own) and, when it leaves, its disappearance. The moves it reports are kept and logged, and its own move is not echoed back to it (SCScenePlayerOperate carries the
// moves of others). The escort's and the camp damage's daily times are the config's; the field bosses of the
// game's table stand alive on line 1. Each scene runs on two lines (the stand-in's number): a role enters
// line 1 unless it asks for another, the lines query lists the scene's lines with the roles on each, and a
// change of line is granted. No game rule is computed.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    static readonly bool s_townMovePair = Pair("CSSceneMoveOperate", "SCScenePlayerOperate");

    // Where each role last stood in each scene, and the scene each role is in.
    readonly Dictionary<Role, Dictionary<int, ScenePosition>> m_townPlaces = new Dictionary<Role, Dictionary<int, ScenePosition>>();
    readonly Dictionary<Role, int> m_townScenes = new Dictionary<Role, int>();
    readonly Dictionary<Role, int> m_townLines = new Dictionary<Role, int>();
    const int TownLines = 2;

    ScenePosition TownPlace(Role role, int scene)
    {
        Dictionary<int, ScenePosition> places;
        ScenePosition place;
        if (!m_townPlaces.TryGetValue(role, out places)) m_townPlaces[role] = places = new Dictionary<int, ScenePosition>();
        if (!places.TryGetValue(scene, out place)) places[scene] = place = new ScenePosition();
        return place;
    }

    void FeatureTown(object request, object reply)
    {
        if (m_current == null) return;
        CSEnterScene enter = request as CSEnterScene;
        SCEnterScene entered = reply as SCEnterScene;
        if (enter != null && entered != null)
        {
            SceneInfo scene = entered.sceneInfo;
            scene.sceneType = enter.sceneType;
            scene.lineId = enter.lineId == 0 ? 1 : enter.lineId;
            ScenePosition place = TownPlace(m_current, enter.sceneType);
            scene.players.Add(TownPlayer(m_current, place));
            foreach (KeyValuePair<Role, int> other in m_townScenes)
                if (other.Value == enter.sceneType && m_townLines[other.Key] == scene.lineId && other.Key != m_current) scene.players.Add(TownPlayer(other.Key, TownPlace(other.Key, other.Value)));
            m_townScenes[m_current] = enter.sceneType;
            m_townLines[m_current] = scene.lineId;
            Program.Log("scene " + enter.sceneType + " line " + scene.lineId + ": " + m_current.Nickname + " enters at " + place.posX + "," + place.posZ + ", with " + (scene.players.Count - 1) + " other role(s)");
            SCScenePlayerOperate appear = new SCScenePlayerOperate();
            appear.appearPlayers.Add(new PlayerAppear { playerData = TownPlayer(m_current, place), time = Now });
            Program.Push(Frame(OpDefine.SCScenePlayerOperate, appear), "SCScenePlayerOperate (" + m_current.Nickname + " appears in scene " + enter.sceneType + ")");
            return;
        }
        CSLeaveScene leave = request as CSLeaveScene;
        if (leave != null && m_townScenes.ContainsKey(m_current))
        {
            Program.Log("scene " + m_townScenes[m_current] + ": " + m_current.Nickname + " leaves for " + leave.targetSceneType + " (" + leave.leaveReason + ")");
            // Through a gate the role arrives at the point that the gate's row names in the other scene.
            string[] gate = leave.leaveReason != CSLeaveScene.LeaveReason.TRANSFER_GATE ? null
                : Rows("scene_exchange").Find(cells => Cell(cells, 1) == m_townScenes[m_current] && Cell(cells, 3) == leave.targetSceneType);
            string[] scene = gate == null ? null : Rows("scene").Find(cells => Cell(cells, 0) == leave.targetSceneType);
            string[] point = scene == null ? null : Rows("scene_point_" + scene[2]).Find(cells => Cell(cells, 2) == Cell(gate, 6));
            if (point != null)
            {
                ScenePosition arrival = TownPlace(m_current, leave.targetSceneType);
                arrival.posX = float.Parse(point[3]);
                arrival.posZ = float.Parse(point[5]);
            }
            m_townScenes.Remove(m_current);
            SCScenePlayerOperate gone = new SCScenePlayerOperate();
            gone.disappear.Add(new PlayerDisAppear { guid = m_current.PlayerId, time = Now });
            Program.Push(Frame(OpDefine.SCScenePlayerOperate, gone), "SCScenePlayerOperate (" + m_current.Nickname + " disappears)");
        }
        // The escort's and the camp damage's times a day are the game's config (106 and 113); the stand-in
        // keeps no count of them, so all are left and no cool down runs.
        SCConvoyTimesCdInfo convoy = reply as SCConvoyTimesCdInfo;
        if (convoy != null) convoy.dailyCanUseTimes = convoy.dailyMaxTimes = TownConfig(106);
        SCDamageTimesCdInfo damage = reply as SCDamageTimesCdInfo;
        if (damage != null) damage.dailyCanUseTimes = damage.dailyMaxTimes = TownConfig(113);
        // The field bosses of the game's table stand on line 1, none killed (the stand-in fights none; the page
        // reads isdie 0 as killed), with no participation limit and no refresh due.
        SCGetYewaiBossInfo bosses = reply as SCGetYewaiBossInfo;
        if (bosses != null)
        {
            bosses.limitNoRefrehTime = bosses.nolimitNoRefrehTime = string.Empty;
            foreach (string[] boss in Rows("boss_enemy"))
                bosses.infos.Add(new YeWaiBossInfo { bossid = Cell(boss, 0), isdie = 1, line = 1, isLimitBoss = 1 });
        }
        int at;
        SCQueryLinesInfo lines = reply as SCQueryLinesInfo;
        if (lines != null && m_townScenes.TryGetValue(m_current, out at))
        {
            for (int line = 1; line <= TownLines; line++)
                lines.lineInfos.Add(new LineInfo { sceneType = at, lineNum = line, lineState = LineInfo.LineState.FREE, playerNum = TownRolesOn(at, line) });
            lines.curLine = m_townLines[m_current];
            Program.Log("scene " + at + ": " + m_current.Nickname + " reads the lines: " + string.Join(", ", lines.lineInfos.ConvertAll(l => "line " + l.lineNum + " (" + l.playerNum + ")").ToArray()) + "; on line " + lines.curLine);
        }
        CSChangeLine change = request as CSChangeLine;
        if (change != null)
        {
            ((SCChangeLine)reply).curLine = change.lineNum;
            Program.Log("scene " + change.sceneType + ": " + m_current.Nickname + " changes to line " + change.lineNum);
        }
        CSSceneMoveOperate move = request as CSSceneMoveOperate;
        if (move != null && move.move != null && m_townScenes.TryGetValue(m_current, out at))
        {
            ScenePosition place = TownPlace(m_current, at);
            place.posX = move.move.nextPosX;
            place.posZ = move.move.nextPosZ;
            ((SCScenePlayerOperate)reply).move.Clear();
            Program.Log("scene " + at + ": " + m_current.Nickname + " at " + move.move.nextPosX.ToString("0.00") + "," + move.move.nextPosZ.ToString("0.00"));
        }
    }

    int TownRolesOn(int scene, int line)
    {
        int count = 0;
        foreach (KeyValuePair<Role, int> other in m_townScenes)
            if (other.Value == scene && m_townLines[other.Key] == line) count++;
        return count;
    }

    static int TownConfig(int id)
    {
        string[] row = Rows("common_config").Find(cells => cells[0] == id.ToString());
        return row == null ? 0 : Cell(row, 1);
    }

    ScenePlayer TownPlayer(Role role, ScenePosition place)
    {
        HeroProp props = new HeroProp { maxHp = new MaxHp() };
        // The hero table's row: scene speed (column 22), base hp (26) and mp (27).
        string[] row = Rows("hero").Find(cells => cells.Length > 27 && cells[0] == role.HeroId.ToString());
        if (row != null)
        {
            props.moveSpeed = float.Parse(row[22]);
            props.hp = props.maxHp.baseHp = float.Parse(row[26]);
            props.mp = float.Parse(row[27]);
        }
        return new ScenePlayer
        {
            guid = role.PlayerId,
            pos = place,
            playerAndHeroInfo = new PlayerFightingObj
            {
                instPlayers = new InstPlayer { playerId = role.PlayerId, nickName = role.Nickname, level = role.Level, startHeroId = role.HeroId, iconHeroId = role.HeroId },
                instRideInfo = new InstRideInfo(),
                heroInfos = { new HeroInfo { instPlayerHeros = new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId, heroLevel = role.Level }, heroProps = props, spareHP = props.hp, spareMP = props.mp } },
            },
        };
    }
}
