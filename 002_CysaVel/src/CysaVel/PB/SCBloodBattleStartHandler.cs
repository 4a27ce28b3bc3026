/*
 * Runs scene entry in a fixed order: OnScEnterScene, then OnSCEnterCountryWar with the packet's
 * scene info, then the battle-type view's OnSCEnterScene with the whole packet. The result is 1.
 */
namespace CysaVel.PB
{
    public class SCBloodBattleStartHandler : Ipacket
    {
        // Methods
        public SCBloodBattleStartHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBloodBattleStart battleStart = ipacket as SCBloodBattleStart;
            SceneManager.Instance.OnScEnterScene();
            SceneManager.Instance.m_netReceiveManger.OnSCEnterCountryWar(battleStart.sceneInfo);
            SceneManager.Instance.m_battleView.viewBattleTypeInterface.OnSCEnterScene(battleStart);
            return base.Execute(ipacket);
        }
    }
}
