/*
 * Inherits Ipacket without overrides, so Execute keeps returning 1.
 */
namespace CysaVel.PB
{
    public class SCBreakThroughGetPointRewardsInfoHandler : Ipacket
    {
        // Methods
        public SCBreakThroughGetPointRewardsInfoHandler()
        {
        }
    }
}
