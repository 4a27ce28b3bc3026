// The game server's stand-in, the town's part (issue #20): the scene a role enters holds the role itself (its
// player record and its hero, with the hero table's base attributes: the stand-in reckons no growth), at the
// place it last reported in that scene; the moves it reports are kept and logged, and its own move is not
// echoed back to it (SCScenePlayerOperate carries the moves of others). The escort's and the camp damage's
// daily times are the config's. No game rule is computed here.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    static readonly bool s_townMovePair = Pair("CSSceneMoveOperate", "SCScenePlayerOperate");

    // Where the current role last stood in each scene, and the scene it is in.
    readonly Dictionary<int, ScenePosition> m_townPlaces = new Dictionary<int, ScenePosition>();
    int m_townScene;

    void FeatureTown(object request, object reply)
    {
        if (m_current == null) return;
        CSEnterScene enter = request as CSEnterScene;
        SCEnterScene entered = reply as SCEnterScene;
        if (enter != null && entered != null)
        {
            m_townScene = enter.sceneType;
            SceneInfo scene = entered.sceneInfo;
            scene.sceneType = enter.sceneType;
            scene.lineId = enter.lineId == 0 ? 1 : enter.lineId;
            ScenePosition place;
            if (!m_townPlaces.TryGetValue(m_townScene, out place)) place = new ScenePosition();
            scene.players.Add(TownSelf(place));
            Program.Log("scene " + m_townScene + " line " + scene.lineId + ": " + m_current.Nickname + " enters at " + place.posX + "," + place.posZ);
            return;
        }
        // The escort's and the camp damage's times a day are the game's config (106 and 113); the stand-in
        // keeps no count of them, so all are left and no cool down runs.
        SCConvoyTimesCdInfo convoy = reply as SCConvoyTimesCdInfo;
        if (convoy != null) convoy.dailyCanUseTimes = convoy.dailyMaxTimes = TownConfig(106);
        SCDamageTimesCdInfo damage = reply as SCDamageTimesCdInfo;
        if (damage != null) damage.dailyCanUseTimes = damage.dailyMaxTimes = TownConfig(113);
        // No field boss is alive at the stand-in: the lists are empty, and no refresh is due.
        SCGetYewaiBossInfo bosses = reply as SCGetYewaiBossInfo;
        if (bosses != null) bosses.limitNoRefrehTime = bosses.nolimitNoRefrehTime = string.Empty;
        CSSceneMoveOperate move = request as CSSceneMoveOperate;
        if (move != null && move.move != null)
        {
            m_townPlaces[m_townScene] = new ScenePosition { posX = move.move.nextPosX, posZ = move.move.nextPosZ };
            ((SCScenePlayerOperate)reply).move.Clear();
            Program.Log("scene " + m_townScene + ": " + m_current.Nickname + " at " + move.move.nextPosX.ToString("0.00") + "," + move.move.nextPosZ.ToString("0.00"));
        }
    }

    static int TownConfig(int id)
    {
        string[] row = Rows("common_config").Find(cells => cells[0] == id.ToString());
        return row == null ? 0 : Cell(row, 1);
    }

    ScenePlayer TownSelf(ScenePosition place)
    {
        Role role = m_current;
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
