/*
 * Finds the UII_AutoBattleBtn component under its root, links it back to this controller and opens
 * it. It exposes itself through the static s_inst only between Open and Close.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 自动战斗控制
    /// </summary>
    public class AutoBattleCtrl : UIBaseCtrl
    {
        public static AutoBattleCtrl s_inst;
        public UII_AutoBattleBtn uiiComp;

        public AutoBattleCtrl(GameObject aRootGo)
            : base(aRootGo)
        {

        }

        public override void Open()
        {
            uiiComp = this.rootGo.GetComponentInChildren<UII_AutoBattleBtn>();
            uiiComp.ctrl = this;
            
            uiiComp.Open();

            // Set only after the component is wired and opened, so code reading s_inst sees a
            // ready button.
            s_inst = this;
        }

        public override void Close()
        {
            s_inst = null;
        }
    }

}
