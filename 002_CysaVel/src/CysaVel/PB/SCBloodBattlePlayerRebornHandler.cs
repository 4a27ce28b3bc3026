/*
 * Passes the packet's scene info to OnCountryWarSafeReborn and closes all pages except the bottom
 * ones. When MMOTeamDieManager allows a team reborn, it also calls SetRebornChangeHero. The result
 * is 0.
 */
namespace CysaVel.PB
{
    using CysaVel.UI;
    using System.Net.Sockets;

    public class SCBloodBattlePlayerRebornHandler : Ipacket
    {
        // Methods
        public SCBloodBattlePlayerRebornHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SCBloodBattlePlayerReborn reborn = ipacket as SCBloodBattlePlayerReborn;
            SceneManager.Instance.m_netReceiveManger.OnCountryWarSafeReborn(reborn.sceneInfo);
            UIPageManager.Instance.ClosePagesRetainBottom();
            if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn)
            {
                SceneManager.Instance.m_battleView.SetRebornChangeHero();
            }
            return 0;
        }
    }
}
