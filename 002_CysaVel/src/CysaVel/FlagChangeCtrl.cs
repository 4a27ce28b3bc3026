/*
 * Binds the UII_FlagChange view under rootGo to this controller and forwards the life cycle to it:
 * OnOpen after base.Open, OnClose before base.Close.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class FlagChangeCtrl : UIBaseCtrl
    {
        public UII_FlagChange uii;

        public FlagChangeCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_FlagChange>();
            uii.m_ctrl = this;

            uii.OnOpen();
        }

        public override void Close()
        {
            uii.OnClose();
            base.Close();
        }
    }
}
