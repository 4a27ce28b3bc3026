/*
 * Syncs a ride costume id and its costume list into UserManager. The direct cast throws for any
 * other packet type, unlike the as-casts used elsewhere.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCRideCustumeChangeMessageHandler : Ipacket
    {
        public override uint Execute(object ipacket)
        {
            SCRideCustumeChangeMessage recInfo = (SCRideCustumeChangeMessage)ipacket;
            UserManager.Instance.SyncRideCustume(recInfo.rideCustumeId, recInfo.custumeInfos);
            return 0;
        }    
    }
}
