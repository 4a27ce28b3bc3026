/*
 * Handles an SCEnterScene reply. SceneManager's scene-entry step, team refresh and task refresh
 * timer run first on every call; the static m_handle_type then picks a full scene-entry path,
 * which feeds the packet to the network receive manager and battle view and raises
 * SceneEvent_Recv_EnterScene, or a line-change path, which applies only sceneInfo, notifies
 * ServerLineManager and TeamManager and raises SceneEvent_Recv_EnterScene_ChangeLine. Returns 0.
 */
namespace CysaVel.PB
{
    public class SCEnterSceneHandler : Ipacket
	{
		/// <summary>
		/// Execute only reads this static; its value when a reply arrives picks the path.
		/// </summary>
		public static ENTER_SCENE_TYPE m_handle_type;
        
	    #region

        public SCEnterSceneHandler()
		{
		}
       
	    #endregion
		public override uint Execute(object ipacket)
		{
			SCEnterScene scenter = ipacket as SCEnterScene;
			SceneManager.Instance.OnScEnterScene();
			SceneManager.Instance.RefreshTeam();
			SceneManager.Instance.InitTaskRefreshTimer();
			// Any value other than CHANGE_SCENE is handled as a line change.
			if (SCEnterSceneHandler.m_handle_type == ENTER_SCENE_TYPE.CHANGE_SCENE)
			{
				SceneManager.Instance.m_netReceiveManger.OnSCEnterScene(scenter);
				SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(scenter);
				SceneEvent_Recv_EnterScene se_Recv_EnterScene = new SceneEvent_Recv_EnterScene();
				SceneEventManager.SendEvent(se_Recv_EnterScene);
				// A nonzero static m_findbossid leads to GoYeWaiBoss, called after the enter-scene
				// event has been raised.
				if (YeWaiBossManager.m_findbossid != 0)
				{
					YeWaiBossManager.Instance.GoYeWaiBoss();
				}
			}
			else
			{
				SceneManager.Instance.m_netReceiveManger.OnSCEnterSceneChangeLine(scenter.sceneInfo);
				ServerLineManager.Instance.OnChangeLineComplete();
				// On a line change the same call is gated by islineboss, after
				// OnChangeLineComplete, rather than by m_findbossid.
				if (ServerLineManager.Instance.islineboss)
				{
					YeWaiBossManager.Instance.GoYeWaiBoss();
				}
				TeamManager.Instance.OnChangeLineRecv();
				SceneEvent_Recv_EnterScene_ChangeLine se_Recv_EnterScene_ChangeLine = new SceneEvent_Recv_EnterScene_ChangeLine();
				SceneEventManager.SendEvent(se_Recv_EnterScene_ChangeLine);
			}
			
			return 0u;
		}
	}
}
