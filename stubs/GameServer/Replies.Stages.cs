// Part of the game server stand-in: the battle stages whose fight the server records or runs. A champions
// playback answers with the fight's scene and the two sides' fighting records (the role and the entrant after it
// in the champions' order, each with its own hero from the tables); the stand-in fights no duel, so the record
// holds no steps and names no winner: the client plays it out at once.
using CysaVel.PB;

public partial class Replies
{
    // The scene the tables ship for a duel: the arena's battle scene (common_config 103).
    const int DuelScene = 90001;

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
            int at = m_champions.IndexOf(me);
            Role other = m_champions.Count < 2 ? m_arena.Find(x => x != me) : m_champions[(at + 1) % m_champions.Count];
            SCChampionsPlayback r = (SCChampionsPlayback)reply;
            r.sceneId = DuelScene;
            r.cameraPos = new ServerVector3();
            r.cameraAngle = new ServerVector3();
            r.atkPlayerInfo = PlaybackSide(me, 0);
            r.defPlayerInfo = PlaybackSide(other ?? me, 4);
            Program.Log("stages: champions playback of fight " + playback.oneFightUid + ": " + me.Nickname + " against " + (other ?? me).Nickname + ", no steps recorded");
        }
    }
}
