/*
 * Shows a combo counter. Open hides it and subscribes to combo and combo-break scene events, and
 * Close removes both subscriptions. A combo event animates only a number above the one shown, and
 * a break hides the counter.
 */
using System;
using UnityEngine;
namespace CysaVel
{
    public class ComboBarCtrl:UIBaseCtrl
    {
        private UII_ComboBar                        uiiComp;
        public ComboBarCtrl(GameObject aRootGo)
            : base(aRootGo)
        {
        }
        public override void Open()
        {
            uiiComp = rootGo.GetComponentInChildren<UII_ComboBar>();
            uiiComp.SetShow(false);
            SceneEventManager.Register(SceneEvent.Type.SceneEvent_Logic2Scene_Combo,OnComboEvt);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_BreakCombo, OnComboBreak);
        }
        public override void Close()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.SceneEvent_Logic2Scene_Combo, OnComboEvt);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_BreakCombo, OnComboBreak);
        }

        public override void Refresh()
        {
        }
        private void OnComboEvt(SceneEvent aEvt)
        {
            SceneEvt_UI_Combo evt = aEvt as SceneEvt_UI_Combo;
            // Lower or equal counts are ignored, such as an event carrying 4 while 5 is shown, so
            // the counter never goes backwards.
            if (evt.comboNum>uiiComp.comboNum)
            {
                uiiComp.PlayComboAni(evt.comboNum);
            }
        }

        private void OnComboBreak(SceneEvent aEvt)
        {
            SceneEvent_Battle_LogicToScene_BreakCombo battleCombo = aEvt as SceneEvent_Battle_LogicToScene_BreakCombo;
            if (battleCombo == null)
            {
                return;
            }
            uiiComp.HideCombo();
        }
    }
}
