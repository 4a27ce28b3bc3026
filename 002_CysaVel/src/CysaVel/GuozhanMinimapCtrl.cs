/*
 * Finds the UII_GuozhanMiniMap under the root on Open and forwards Open and Close to it. The
 * component must exist, since neither call checks it for null.
 */
using Battle;
using UnityEngine;

namespace CysaVel
{
    public class GuozhanMinimapCtrl : UIBaseCtrl
    {
        private UII_GuozhanMiniMap uiiComp;

        public GuozhanMinimapCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            base.Open();

            uiiComp = rootGo.GetComponentInChildren<UII_GuozhanMiniMap>();
            uiiComp.OnOpen();

        }

        public override void Close()
        {
            uiiComp.OnClose();
            base.Close();
        }

        public override void Refresh()
        {

        }
    }
}
