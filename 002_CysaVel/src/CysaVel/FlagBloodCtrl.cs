/*
 * Binds the UII_FlagBlood view under rootGo to this controller and forwards the life cycle to it:
 * OnOpen after base.Open, OnClose before base.Close.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class FlagBloodCtrl : UIBaseCtrl
    {
        public UII_FlagBlood uii;

        public FlagBloodCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UII_FlagBlood>();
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
