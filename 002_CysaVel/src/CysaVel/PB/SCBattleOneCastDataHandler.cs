/*
 * Forwards SCBattleOneCastData to m_netReceiveManger.OnScBattleOnceCastExport and returns 0
 * instead of the base 1.
 */
namespace CysaVel.PB
{
    using System.Net.Sockets;

    public class SCBattleOneCastDataHandler : Ipacket
    {
        // Methods
        public SCBattleOneCastDataHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SceneManager.Instance.m_netReceiveManger.OnScBattleOnceCastExport(ipacket as SCBattleOneCastData);
            return 0;
        }
    }
}
