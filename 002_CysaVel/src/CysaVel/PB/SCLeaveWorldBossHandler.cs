/*
 * Runs the scene-leave routine without reading the packet, then returns the base Execute result.
 */
using CysaVel.UI;
using CysaVel;
namespace CysaVel.PB {
	public class  SCLeaveWorldBossHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			SceneManager.Instance.OnSCLeaveScene();

			return base.Execute (ipacket);

		}
	}
}
