/*
 * Forwards the scene-player packet to the scene manager's network receiver first, then returns
 * whatever the base Execute yields.
 */
namespace CysaVel.PB {
	public class  SCGetScenePlayerInfoHandler: Ipacket  {				
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.m_netReceiveManger.OnSCGetScenePlayerInfo(ipacket as SCGetScenePlayerInfo);

			return base.Execute(ipacket);
		}
	}
}
