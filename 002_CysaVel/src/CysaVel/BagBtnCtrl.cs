/*
 * Connects the bag button view to the controller lifecycle. Open finds the UII_BagBtn view under
 * the root and opens it, and Close closes that view before the base close runs.
 */
using UnityEngine;

namespace CysaVel
{
    public class BagBtnCtrl : UIBaseCtrl
    {
        public UII_BagBtn uii;

        public BagBtnCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_BagBtn>();
            uii.OnOpen();
        }

        public override void Close()
        {
            uii.OnClose();
            base.Close();
        }
    }
}
