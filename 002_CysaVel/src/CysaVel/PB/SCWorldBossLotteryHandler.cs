/*
 * Shows a pop-up message built from the current player's name, placed between the bracketed tags
 * shown, followed by the localized lottery-count text filled with the packet's count.
 */
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel.PB
{
	public class SCWorldBossLotteryHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SCWorldBossLottery data = ipacket as SCWorldBossLottery;
            int count = data.count;
            string content = "[7cf584]" + UserManager.Instance.CurPlayer.Name + "[-]  " + string.Format(LanguageManager.Instance.GetText("worldboss", "lotterycountTitle"), count);
            BoxManager.intance.CreatPopMsgBox(content);
            return base.Execute(ipacket);
        }
	}
}
