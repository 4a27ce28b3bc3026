/*
 * Drives the boss damage ranking panel. Open finds the UIWBLeftRank under the root, links it back
 * and starts it; Close stops that panel before the base teardown.
 */
using UnityEngine;

namespace CysaVel
{
    public class BossDmgRankCtrl : UIBaseCtrl
    {
        public UI.UIWBLeftRank uii;

        public BossDmgRankCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();
            uii = rootGo.GetComponentInChildren<UI.UIWBLeftRank>();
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
