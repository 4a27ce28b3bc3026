/*
 * Stores the world-boss damage data in WorldBossManager, then refreshes the boss blood bar slider
 * so it shows the new data. Returns the base result.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;

namespace CysaVel.PB
{
	public class SCWorldBossHurtDataHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldBossHurtData data = ipacket as SCWorldBossHurtData;
            WorldBossManager.Instance.InitWorldBossHurt(data);

            UIBattlePage page = UIPageManager.Instance.GetPage("UIBattlePage") as UIBattlePage;
            // The refresh is skipped when no battle page or bar control is found; the manager has
            // already been updated above.
            if (page != null)
            {
                WorldBossBarCtr worldBossBar = page.GetUICtrlByKay("UI/Pages/BattleUI/BossBloodBar") as WorldBossBarCtr;
                if (worldBossBar != null)
                {
                    worldBossBar.RefreshWorldBossSlider();
                }                
            }
            return base.Execute(ipacket);            

        }
	}
}
