/*
 * Handles an SCEnterDragonTreasureScene reply: stores safeRebornCdTime as DragonTreasureManager's
 * RebornCoolTime, runs SceneManager's scene-entry step and team refresh, then passes sceneInfo to
 * the network receive manager and the whole packet to the battle view's battle-type interface.
 * Returns 0 without the base Execute.
 */
namespace CysaVel.PB
{
    public class SCEnterDragonTreasureSceneHandler : Ipacket
	{
        
	    #region

        public SCEnterDragonTreasureSceneHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCEnterDragonTreasureScene sCEnterDragonTreasureScene = ipacket as SCEnterDragonTreasureScene;
			DragonTreasureManager.Instance.RebornCoolTime = sCEnterDragonTreasureScene.safeRebornCdTime;
			SceneManager.Instance.OnScEnterScene();
			SceneManager.Instance.RefreshTeam();
			SceneManager.Instance.m_netReceiveManger.OnSCEnterDragonTreasureScene(sCEnterDragonTreasureScene.sceneInfo);
			SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(sCEnterDragonTreasureScene);
			return 0u;
		}
	}
}
