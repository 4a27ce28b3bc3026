/*
 * Inherits Ipacket without overrides, so Execute keeps returning 1.
 */
namespace CysaVel.PB
{
    public class SCBuyPowerHandler : Ipacket
    {
        // Methods
        public SCBuyPowerHandler()
        {
        }
    }
}
