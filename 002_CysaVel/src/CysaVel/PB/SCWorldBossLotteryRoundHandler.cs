/*
 * Builds a WorldBossLotteryInfo from the round packet and closes all pages. A round of zero or
 * less leads back to the MMO scene; any other round opens a fresh lucky-draw page initialised with
 * the info.
 */
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.PB
{
	public class SCWorldBossLotteryRoundHandler : Ipacket
	{
        public int count;

        public override uint Execute(object ipacket)
        {
            SCWorldBossLotteryRound data = ipacket as SCWorldBossLotteryRound;

            WorldBossLotteryInfo info = new WorldBossLotteryInfo();
            info.InitData(data.round, data.endlotteryTime, data.reachRank, data.rewards);
            UIPageManager.Instance.CloseAllPage();

            if (info.Round <= 0)
            {
                SceneManager.Instance.RequestBackToMmoSceneFromWorldBoss(true);
            }
            else
            {
                // count grows each time a page is opened, so each page key gets a distinct suffix,
                // for example @@1 and then @@2.
                count++;
                UIWorldBossGetLuckDragPage page = UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossGetLuckDragPage@@" + count, string.Empty, true) as UIWorldBossGetLuckDragPage;
                page.Init(info);
            }
            return base.Execute(ipacket);
        }
	}
}
