/*
 * Declares an Ipacket handler that adds no members of its own.
 */
using CysaVel.PB;

namespace CysaVel.PB
{
	public class SCWriteGuanbangHandler : Ipacket
	{

	}
}
