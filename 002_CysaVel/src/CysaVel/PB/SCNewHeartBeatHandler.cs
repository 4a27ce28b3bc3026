/*
 * Overrides Execute only to pass the packet straight through to the base Execute and return its
 * result.
 */
namespace CysaVel.PB {
	public class  SCNewHeartBeatHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{
			return base.Execute (ipacket);
		}
	}
}
