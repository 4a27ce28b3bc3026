/*
 * Applies the sceneInfo of an SCCountryWarPlayerReborn packet through the scene's network receive
 * manager, closes UI pages apart from the bottom one, and calls SetRebornChangeHero on the battle
 * view only when MMOTeamDieManager.Instance.IsCanMMOTeamReborn is true. Returns 0, not the base
 * result.
 */
using CysaVel.UI;

namespace CysaVel.PB
{
    public class SCCountryWarPlayerRebornHandler : Ipacket
	{
        
	    #region

        public SCCountryWarPlayerRebornHandler()
		{
		}
       
	    #endregion

		public override uint Execute(object ipacket)
		{
			SCCountryWarPlayerReborn ippacket = ipacket as SCCountryWarPlayerReborn;
			SceneManager.Instance.m_netReceiveManger.OnCountryWarSafeReborn(ippacket.sceneInfo);
			UIPageManager.Instance.ClosePagesRetainBottom();
			if (MMOTeamDieManager.Instance.IsCanMMOTeamReborn)
			{
				SceneManager.Instance.m_battleView.SetRebornChangeHero();
			}
			return 0u;
		}
	}
}
