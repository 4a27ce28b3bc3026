/*
 * Forwards the team list to the delegate stored in the static s_callback, and discards the message
 * when none is set.
 */
using System;

namespace CysaVel.PB
{   
    public class SCShowSomeTeamsHandler : Ipacket
    {
        public SCShowSomeTeamsHandler()
        {
        }



        /// <summary>
        /// Because this field is static, one callback is shared by every instance, and assigning a
        /// new one replaces the previous one.
        /// </summary>
        public static ShowSomTeamsCallBack s_callback;
        public override uint Execute( Object ipacket )
        {
            SCShowSomeTeams recInfo = ipacket as SCShowSomeTeams;
            if(s_callback!=null)
            {
                s_callback(recInfo);
            }
            return 0;
        }

    }
}
