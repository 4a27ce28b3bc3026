/*
 * Holds a label and writes a caller-given string into it. Open must run before SetLab, because
 * SetLab uses the component that Open looks up.
 */
using UnityEngine;

namespace CysaVel
{
    public class TruckCdTimeLabCtrl : UIBaseCtrl
    {
        private UII_TruckCdTimeLab uiiComp;
        public TruckCdTimeLabCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_TruckCdTimeLab>();
        }

        public void SetLab(string str)
        {
            uiiComp.cdTimeLab.text = str;
        }
    }
}
