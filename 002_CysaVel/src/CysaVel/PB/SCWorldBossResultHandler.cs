/*
 * Stores the last attacker's name, the hurt rank and the kill flag as WorldBossManager's result,
 * then tells the battle view's type interface that the server result has arrived.
 */
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.PB
{
	public class SCWorldBossResultHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldBossResult result=ipacket as SCWorldBossResult;
            WorldBossBattleResultInfo resultData = new WorldBossBattleResultInfo();
            resultData.InitData(result.laskAttackPlayerName, result.playerHurtRank, result.isKill);
            WorldBossManager.Instance.WorldBossResult = resultData;
            SceneManager.Instance.m_battleView.viewBattleTypeInterface.SetServerResult();
            return base.Execute(ipacket);
        }
	}
}
