/*
 * Handler that accepts the packet, does nothing with it, and returns 0.
 */
using CysaVel.PB;
using Battle;
using UnityEngine;

namespace CysaVel.PB
{
	public class SCWarFixWeaponHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            return 0;
        }
	}
}
