/*
 * UI page whose only added behaviour is a map button handler that opens the current-map page.
 */
using UnityEngine;
using CysaVel.UI;
using CysaVel;

namespace CysaVel.UI
{
    public class MiniMapPage : UIPage
    {
        protected override void DoOpen()
        {
            base.DoOpen();
        }

        public void OnClickMapBtn()
        {
            UIPageManager.Instance.OpenPage("WorldMap/UICurMapPageNew");
        }

    }
}
