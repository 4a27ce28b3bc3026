/*
 * Handles an in-place revive of the main player. For six listed battle types it forwards the
 * SCScenePlayerInfo to the net receive manager and closes open pages. Afterwards, if MMO team
 * revive is allowed, it tells the battle view to switch the revived hero.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCScenePlayerInfoHandler : Ipacket
    {
        public SCScenePlayerInfoHandler()
        {
        }



		public override uint Execute(System.Object ipacket)
		{

			// Battle types not listed in these checks skip the revive call entirely, but they
			// still reach the team-revive check at the end.
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
			{
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				CysaVel.UI.UIPageManager.Instance.ClosePagesRetainBottom();
			}
			//切磋的原地重生
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo)
			{
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				CysaVel.UI.UIPageManager.Instance.ClosePagesRetainBottom();
			}
			//国家战的原地重生
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
			{
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				CysaVel.UI.UIPageManager.Instance.ClosePagesRetainBottom();
			}
			//世界BOSS的原地重生
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
			{
				// World boss is the exception here: pages are closed by the world-boss revive page
				// rather than by UIPageManager, and only if that page is found.
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				var page = CysaVel.UI.UIPageManager.Instance.GetPage("WorldBoss/WordBossRebornPage") as CysaVel.UI.WordBossRebornPage;
				if (page != null)
				{
					page.ClosePagesRetainBottom();
				}
			}
			//宝龙宝箱的原地重生
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.DragonTreasure)
			{
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				CysaVel.UI.UIPageManager.Instance.ClosePagesRetainBottom();
			}
			//热血大战的原地重生
			if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
			{
				SceneManager.Instance.m_netReceiveManger.OnMainPlayerDirReborn(ipacket as SCScenePlayerInfo);
				CysaVel.UI.UIPageManager.Instance.ClosePagesRetainBottom();
			}

            // This check runs for every battle type, listed or not, whenever MMOTeamDieManager
            // allows team revive.
            if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn == true)
            {
                SceneManager.Instance.m_battleView.SetRebornChangeHero();
            }


			return 0;
		}

	}
}
