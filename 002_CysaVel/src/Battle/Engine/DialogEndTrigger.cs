/*
 * Fires when the scene raises a dialog-end event: Ready registers OnDialogEnd, which unregisters
 * itself before firing so only the first such event counts, and Clear unregisters in case none
 * arrived.
 */
using System;

namespace Battle.Engine
{
	/// <summary>
	/// 副本动画结束触发器
	/// </summary>
	public class DialogEndTrigger : EngineExeTrigger
	{
		public DialogEndTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			CysaVel.SceneEventManager.Register (CysaVel.SceneEvent.Type.SEvt_LS_DialogEnd, OnDialogEnd);
		}

		public override void Clear ()
		{
			CysaVel.SceneEventManager.UnRegister(CysaVel.SceneEvent.Type.SEvt_LS_DialogEnd, OnDialogEnd);
			base.Clear ();
		}

		void OnDialogEnd(CysaVel.SceneEvent msg)
		{
			CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.SEvt_LS_DialogEnd, OnDialogEnd);
			Trigger ();
		}
	}
}
