/*
 * Forwards the obstacle-state packet to the scene network receiver's export handler and returns 0.
 */
namespace CysaVel.PB {
	public class  SCObstacleStateChangeHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCObstacleStateChangeExport(ipacket as SCObstacleStateChange);
			return 0;
		}
	}
}
