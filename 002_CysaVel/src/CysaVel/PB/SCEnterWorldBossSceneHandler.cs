/*
 * Handles an SCEnterWorldBossScene reply by running SceneManager's scene-entry step, passing the
 * packet to the network receive manager's OnSCEnterWorldBossCallBack and then to the battle view's
 * battle-type interface, and returning the base Execute result.
 */
namespace CysaVel.PB
{
    public class SCEnterWorldBossSceneHandler : Ipacket
	{
        
	    #region

        public SCEnterWorldBossSceneHandler()
		{
		}
       
        #endregion
		public override uint Execute(object ipacket)
		{
			SCEnterWorldBossScene sCEnterWorldBossScene = ipacket as SCEnterWorldBossScene;
			SceneManager.Instance.OnScEnterScene();
			SceneManager.Instance.m_netReceiveManger.OnSCEnterWorldBossCallBack(sCEnterWorldBossScene);
			SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(sCEnterWorldBossScene);
			return base.Execute(ipacket);
		}
	}
}
