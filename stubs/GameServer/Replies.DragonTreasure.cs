// Part of the game server stand-in: the dragon treasure. With GAMESERVER_DRAGON_TREASURE=1 the
// server's switch of the activity (module switch 7) is on, so the client asks for its times at login. The
// stand-in's schedule starts at the first such request: sign-up for 30 s, then the activity for 60 s, one layer
// (scene 601, DictSceneEnum.DragonTreasure1) that lasts as long as the activity. The stand-in keeps who signed up,
// each role's team and protect choices, lets a signed role in while the activity is on, and brings it into the
// layer at the scene's first point with one of its players of another country at the second. It fights
// nothing there and hands out no treasure: no hit lands and nobody wins, and it names no player attackable
// (which players may be attacked, after the layer's free stage and by the protect choices, is the server's
// rule). At the layer's end, as the activity's clock says, it pushes the layer's count down (10 s) and its end;
// the client then asks for the next layer, which the stand-in refuses once the activity is over (scene 100),
// and the client leaves for the town.
using System;
using System.Collections.Generic;
using System.Threading;
using CysaVel.PB;

public partial class Replies
{
    static readonly bool s_treasureOn = Environment.GetEnvironmentVariable("GAMESERVER_DRAGON_TREASURE") == "1";
    const int TreasureScene = 601;
    const long TreasureSignUpMs = 30000, TreasureWarMs = 60000;
    long m_treasureSignStart;
    readonly HashSet<Role> m_treasureSigned = new HashSet<Role>();
    readonly Dictionary<Role, List<int>> m_treasureProtects = new Dictionary<Role, List<int>>();
    readonly Dictionary<Role, List<BattleHero>> m_treasureTeams = new Dictionary<Role, List<BattleHero>>();
    Timer m_treasureCountDown, m_treasureLayerEnd;

    long TreasureWarStart { get { return m_treasureSignStart + TreasureSignUpMs; } }
    long TreasureWarEnd { get { return TreasureWarStart + TreasureWarMs; } }
    bool TreasureWarOn { get { return m_treasureSignStart > 0 && Now > TreasureWarStart && Now < TreasureWarEnd; } }

    static void PushLayerCountDown(int seconds)
    {
        Program.Push(Frame(OpDefine.SCDragonTreasureStartCD, new SCDragonTreasureStartCD { type = DragTreasureCDType.LAYER_END, seconds = seconds }), "SCDragonTreasureStartCD (layer end in " + seconds + " s)");
    }

    void FeatureDragonTreasure(object request, object reply)
    {
        if (reply is SCGetModulesOnOffList && s_treasureOn)
            ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = 7, nameValue = "1" });
        Role me = m_current;
        if (me == null) return;
        if (reply is SCGetDragonTreasureTime)
        {
            if (m_treasureSignStart == 0) m_treasureSignStart = Now - 1000;
            SCGetDragonTreasureTime r = (SCGetDragonTreasureTime)reply;
            r.signStartTime = m_treasureSignStart;
            r.signEndTime = r.activityStartTime = TreasureWarStart;
            r.activityEndTime = TreasureWarEnd;
        }
        else if (request is CSDragonTreasureSign)
        {
            m_treasureSigned.Add(me);
            Program.Log("dragon treasure: " + me.Nickname + " signs up (" + m_treasureSigned.Count + " signed)");
        }
        else if (request is CSDragonTreasureCancleSign)
        {
            m_treasureSigned.Remove(me);
            Program.Log("dragon treasure: " + me.Nickname + " cancels the sign-up");
        }
        else if (reply is SCGetDragonTreasureInfo)
        {
            SCGetDragonTreasureInfo r = (SCGetDragonTreasureInfo)reply;
            bool signed = m_treasureSigned.Contains(me);
            r.isSigned = signed ? 1 : 0;
            r.canEnter = signed && TreasureWarOn ? 1 : 0;
            r.signPopulation = m_treasureSigned.Count;
            r.fieldCount = m_treasureSigned.Count > 0 ? 1 : 0;
            r.myFieldIndex = r.canEnter;
            r.activityServers = "stand-in";
            r.activityTime = m_treasureSignStart == 0 ? string.Empty : new DateTime(1970, 1, 1).AddMilliseconds(TreasureWarStart).ToString("HH:mm:ss") + "-" + new DateTime(1970, 1, 1).AddMilliseconds(TreasureWarEnd).ToString("HH:mm:ss");
            // The role's team: the one it last chose, else its own hero.
            r.heroList.Clear();
            List<BattleHero> team;
            if (m_treasureTeams.TryGetValue(me, out team)) r.heroList.AddRange(team);
            else r.heroList.Add(new BattleHero { roleType = 0, playerId = me.PlayerId, heroId = me.HeroId });
        }
        else if (reply is SCCheckEnterDragonTreasureScene)
        {
            SCCheckEnterDragonTreasureScene r = (SCCheckEnterDragonTreasureScene)reply;
            r.canEnter = m_treasureSigned.Contains(me) && TreasureWarOn;
            r.sceneType = r.canEnter ? TreasureScene : 100;
            r.lineId = 1;
            r.reason = r.canEnter ? string.Empty : !TreasureWarOn ? "The dragon treasure is not on" : "Not signed up";
            Program.Log("dragon treasure: " + me.Nickname + (r.canEnter ? " may enter scene " + TreasureScene : " may not enter: " + r.reason));
        }
        else if (request is CSEnterDragonTreasureScene)
        {
            SCEnterDragonTreasureScene r = (SCEnterDragonTreasureScene)reply;
            r.sceneInfo = new SceneInfo { sceneType = TreasureScene, lineId = 1, serverTime = Now };
            r.sceneInfo.players.Add(TownPlayer(me, ScenePoint("longzhu", 1)));
            Role other = null;
            foreach (KeyValuePair<Role, int> c in m_countries) if (other == null && c.Key != me && c.Value != 0 && c.Value != CountryOf(me)) other = c.Key;
            if (other != null)
            {
                r.sceneInfo.players.Add(TownPlayer(other, ScenePoint("longzhu", 2)));
                r.sceneInfo.players[1].playerAndHeroInfo.instPlayers.country = CountryOf(other);
            }
            r.safeRebornCdTime = 10;
            Program.Log("dragon treasure: " + me.Nickname + " enters layer 1 (scene " + TreasureScene + ")" + (other == null ? string.Empty : " with " + other.Nickname + " of country " + CountryOf(other)));
            // The layer ends with the activity: its count down 10 s before, then its end.
            long left = Math.Max(0, TreasureWarEnd - Now);
            if (m_treasureLayerEnd == null)
            {
                m_treasureCountDown = new Timer(x => PushLayerCountDown(10), null, Math.Max(0, left - 10000), Timeout.Infinite);
                m_treasureLayerEnd = new Timer(x => PushLayerCountDown(0), null, left, Timeout.Infinite);
            }
        }
        else if (reply is SCGetDragonTreasureCurLayerInfo)
        {
            SCGetDragonTreasureCurLayerInfo r = (SCGetDragonTreasureCurLayerInfo)reply;
            r.layerIndex = 1;
            r.sceneId = TreasureScene;
            r.layerEndTime = TreasureWarEnd;
            r.curTreasureCount = 0;
            r.totalTreasureCount = 0;
            r.protectTypes.Clear();
            List<int> protects;
            if (m_treasureProtects.TryGetValue(me, out protects)) r.protectTypes.AddRange(protects);
        }
        else if (request is CSDragonTreasureSetProtect)
        {
            m_treasureProtects[me] = new List<int>(((CSDragonTreasureSetProtect)request).protectTypes);
            Program.Log("dragon treasure: " + me.Nickname + " protects types [" + string.Join(",", m_treasureProtects[me]) + "]");
        }
        else if (request is CSDragonTreasureHeroChange)
        {
            m_treasureTeams[me] = new List<BattleHero>(((CSDragonTreasureHeroChange)request).hero);
            Program.Log("dragon treasure: " + me.Nickname + "'s team: " + string.Join(", ", m_treasureTeams[me].ConvertAll(h => h.heroId + " at " + h.roleType)));
        }
        else if (request is CSLeaveDragonTreasure)
            Program.Log("dragon treasure: " + me.Nickname + " leaves the treasure");
    }
}
