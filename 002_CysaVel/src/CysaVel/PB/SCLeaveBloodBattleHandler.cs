/*
 * Runs the scene manager's leave routine without reading the packet, then returns 0.
 */
namespace CysaVel.PB {
	public class  SCLeaveBloodBattleHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.OnSCLeaveScene();
			return 0;
		}
	}
}
