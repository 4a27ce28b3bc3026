/*
 * Declares a handler type that adds no members to Ipacket, so all of its handling is inherited.
 */
namespace CysaVel.PB {
	public class  SCLookUnionInfoHandler: Ipacket  {				
	}
}
