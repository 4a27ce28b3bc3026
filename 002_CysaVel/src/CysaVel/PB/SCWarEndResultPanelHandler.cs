/*
 * Pauses the battle engine first, then opens the GuoZhan result page and fills it from the
 * received end-of-war packet. Returns 0 without calling the base Execute.
 */
using CysaVel.PB;
using CysaVel.UI;
using Battle;
using UnityEngine;

namespace CysaVel.PB
{
    public class SCWarEndResultPanelHandler : Ipacket
	{
        public override uint Execute(object ipacket)
        {
            SceneManager.Instance.m_battleEngine.Pause(true);
            SCWarEndResultPanel scWarEndResultPanel = ipacket as SCWarEndResultPanel;
            UIGuoZhanResultPage page =
               UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanResultPage", string.Empty, true) as UIGuoZhanResultPage;

            page.InitData(scWarEndResultPanel);
            return 0;
        }
	}
}
