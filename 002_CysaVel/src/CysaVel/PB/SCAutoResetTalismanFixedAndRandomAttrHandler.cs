/*
 * Inherits Ipacket without overrides, so Execute keeps returning 1.
 */
namespace CysaVel.PB
{
    public class SCAutoResetTalismanFixedAndRandomAttrHandler : Ipacket
    {
        // Methods
        public SCAutoResetTalismanFixedAndRandomAttrHandler()
        {
        }
    }
}
