/*
 * Pauses the battle engine before anything else, then opens GuoZhan/UIRexueResultPage and fills it
 * from the SCBloodBattleEnd packet. The result is 0.
 */
namespace CysaVel.PB
{
    using CysaVel.UI;
    using System.Net.Sockets;
    using UnityEngine;

    public class SCBloodBattleEndHandler : Ipacket
    {
        // Methods
        public SCBloodBattleEndHandler()
        {
        }

        public override uint Execute(object ipacket)
        {
            SceneManager.Instance.m_battleEngine.Pause(true);
            SCBloodBattleEnd package = ipacket as SCBloodBattleEnd;
            UIRexueResultPage page = UIPageManager.Instance.OpenPage("GuoZhan/UIRexueResultPage", string.Empty, true) as UIRexueResultPage;
            page.InitData(package);
            return 0;
        }
    }
}
