/*
 * Relays each world announcement packet to AnnouceMgr for handling, then returns 0 without calling
 * the base Execute.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;
using UnityEngine;

namespace CysaVel.PB
{
	public class SCWorldAnnunciateHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldAnnunciate scWorldAnnunciate = ipacket as SCWorldAnnunciate;
            AnnouceMgr.Inst.OnReceiveMessage(scWorldAnnunciate);
            return 0;
        }
	}
}
