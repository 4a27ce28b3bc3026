/*
 * Hands SCAttributeEventData to the scene's m_netReceiveManger.OnSCBattleExport and returns 0
 * instead of the base 1.
 */
namespace CysaVel.PB
{
    public class SCAttributeEventDataHandler : Ipacket
    {
        // Methods
        public SCAttributeEventDataHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SceneManager.Instance.m_netReceiveManger.OnSCBattleExport(ipacket as SCAttributeEventData);
            return 0;
        }
    }
}
