/*
 * Leaves the scene only when the packet's leaveResult is 0, and for any other value just logs a
 * message instead.
 */
namespace CysaVel.PB {
	public class  SCLeaveDragonTreasureHandler: Ipacket  {				
		public override uint Execute(object ipacket)
		{		
			SCLeaveDragonTreasure response=ipacket as SCLeaveDragonTreasure;
			if(response.leaveResult==0)
			{
				SceneManager.Instance.OnSCLeaveScene();
			}
			else
			{
				LogFact.Inst().LogMsg("SCLeaveDragonTreasureHandler leaveResult not success");
			}
			// Both branches reach this line, so the base Execute result is returned even when the
			// leave failed.
			return base.Execute (ipacket);
		}
	}
}
