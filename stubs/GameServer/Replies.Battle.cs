// Part of the game server stand-in: the battles. Entering a copy (or a biography copy) gets the battle's random
// seeds; the result the client reports is taken as it is (the stand-in computes no game rule): a won copy is
// recorded as passed, with a star for each target the client reports finished (at least one), and the role's
// copies come back with its fuben records; a biography copy's result is logged, and no chapter record comes back.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
    readonly Dictionary<long, Dictionary<int, InstPlayerFuben>> m_fubens = new Dictionary<long, Dictionary<int, InstPlayerFuben>>();
    readonly Random m_seeds = new Random();

    Dictionary<int, InstPlayerFuben> FubensOf(Role role)
    {
        Dictionary<int, InstPlayerFuben> fubens;
        if (!m_fubens.TryGetValue(role.PlayerId, out fubens)) m_fubens[role.PlayerId] = fubens = new Dictionary<int, InstPlayerFuben>();
        return fubens;
    }

    void FeatureBattle(object request, object reply)
    {
        if (m_current == null) return;
        if (request is CSBeginFubenBattle)
        {
            SCBeginFubenBattle r = (SCBeginFubenBattle)reply;
            r.battleRandomSeed = m_seeds.Next();
            r.seed = Guid.NewGuid().ToString("N");
            Program.Log("battle: copy " + ((CSBeginFubenBattle)request).fubenId + " entered");
        }
        else if (request is CSEndFubenBattle)
        {
            CSEndFubenBattle q = (CSEndFubenBattle)request;
            InstPlayerFuben fuben;
            if (!FubensOf(m_current).TryGetValue(q.fubenId, out fuben))
                fuben = new InstPlayerFuben { playerId = m_current.PlayerId, fubenId = q.fubenId };
            if (q.isWin)
            {
                int finished = 0;
                foreach (FubenTarget target in q.targets) if (target.isFinished == 1) finished++;
                fuben.star = Math.Max(fuben.star, Math.Max(1, finished));
                FubensOf(m_current)[q.fubenId] = fuben;
            }
            ((SCEndFubenBattle)reply).InstPlayerFuben = fuben;
            Program.Log("battle: copy " + q.fubenId + " reported " + (q.isWin ? "won" : "lost") + ", star " + fuben.star);
        }
        else if (request is CSBeginBiographiesBattle)
        {
            SCBeginBiographiesBattle r = (SCBeginBiographiesBattle)reply;
            r.battleRandomSeed = m_seeds.Next();
            r.seed = Guid.NewGuid().ToString("N");
            Program.Log("battle: biography copy " + ((CSBeginBiographiesBattle)request).fubenId + " entered");
        }
        else if (request is CSEndBiographiesBattle)
        {
            CSEndBiographiesBattle q = (CSEndBiographiesBattle)request;
            // The stand-in keeps no biography chapters: the reply carries none.
            ((SCEndBiographiesBattle)reply).biographychapter = null;
            ((SCEndBiographiesBattle)reply).biographyMission = null;
            Program.Log("battle: biography copy " + q.fubenId + " reported " + (q.isWin ? "won" : "lost") + ", star " + q.star);
        }
        else if (request is CSGetPlayerFubenInfo)
        {
            ((SCGetPlayerFubenInfo)reply).fubens.AddRange(FubensOf(m_current).Values);
        }
    }
}
