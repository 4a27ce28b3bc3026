/*
 * Controls the battle buff bar. Open finds the UII_BuffCtrl view, gives it the long buff ids from
 * BuffManager, and subscribes to the battle buff and buff-remove scene events. Close drops both
 * subscriptions. A buff event and Refresh both make the view redraw through OnShowBuff. A remove
 * event passes only the removed buff id to the view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class BuffCtrl : UIBaseCtrl
    {
        public UII_BuffCtrl uii;

        public BuffCtrl(GameObject aRootGo) : base(aRootGo)
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public override void Open()
        {
            base.Open();
            uii = this.rootGo.GetComponentInChildren<UII_BuffCtrl>();
            List<int> vBuffIDs = BuffManager.Instance().GetLongBuffId();
            uii.ShowCurBuff(vBuffIDs);
            uii.OnOpen();

	        // Subscribing only after uii is assigned means the handlers never run against an unset
	        // view.
	        SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_Buff, ReFreshBuffData);
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_BuffRemove, RemoveBuffData);
        }

        public override void Close()
        {          
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_Buff, ReFreshBuffData);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_BuffRemove, RemoveBuffData);
        }

        public override void Refresh()
        {
            uii.OnShowBuff();
        }

        private void ReFreshBuffData(SceneEvent evt)
        {
            uii.OnShowBuff();
        }

        private void RemoveBuffData(SceneEvent evt)
        {
            // This handler is registered only for the buff-remove event type, which is why the
            // cast result is used without a check.
            Battle_LogicToScene_BuffRemove rSceneEvent = evt as Battle_LogicToScene_BuffRemove;
            uii.RemoveBuff(rSceneEvent.buffId);
        }
    }
}
