/*
 * Declares only a constructor and leaves message handling to Ipacket's Execute.
 */
namespace CysaVel.PB
{   
    public class SCRandomNicknameHandler : Ipacket
    {
        public SCRandomNicknameHandler()
        {
        }



    }
}
