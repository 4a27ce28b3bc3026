/*
 * Relays each packet to the registered static s_callback if one exists, and always returns 0.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;
using UnityEngine;

namespace CysaVel.PB
{
	public class SCWarUseWeaponHandler : Ipacket
	{
        public static Void_Object s_callback;
        public override uint Execute(object ipacket)
        {
            if (s_callback != null)
            {
                s_callback(ipacket);
            }
            return 0;
        }
    }
}
