/*
 * Overrides Execute to ignore the packet and return 0, without ever calling the base Execute.
 */
namespace CysaVel.PB {
	public class  SCGetItemForTaskHandler: Ipacket  {				
		
		public override uint Execute(object ipacket)
		{	
			return 0;
		}
	}
}
