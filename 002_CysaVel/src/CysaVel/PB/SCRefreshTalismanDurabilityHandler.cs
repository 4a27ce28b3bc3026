/*
 * Updates the cached durability of one talisman from the server message. Ids missing from
 * TalismanManager.dataList, or a null list, are ignored.
 */
using System;
using CysaVel.UI;
namespace CysaVel.PB
{   
    public class SCRefreshTalismanDurabilityHandler : Ipacket
    {
        public SCRefreshTalismanDurabilityHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            SCRefreshTalismanDurability recInfo = ipacket as SCRefreshTalismanDurability;
            // Checking for null and then calling ContainsKey keeps the indexer below from throwing
            // on an unknown talisman id.
            if (TalismanManager.Instance.dataList != null && TalismanManager.Instance.dataList.ContainsKey(recInfo.talismanId))
            {
                TalismanManager.Instance.dataList[recInfo.talismanId].CurDurability = recInfo.durability;
                
            }
            
            return base.Execute( ipacket );
        }

    }
}
