/*
 * Fires on the scene resource load done event. The handler does not unregister, so each such event
 * calls Trigger again until Clear.
 */
using System;

namespace Battle.Engine
{
	/// <summary>
	/// 场景资源加载完成触发器
	/// </summary>
	public class SceneResourceLoadDone : EngineExeTrigger
	{
		public SceneResourceLoadDone ()
		{
		}

		public override void Ready(OnTrigger trigger)
		{
			base.Ready (trigger);
			CysaVel.SceneEventManager.Register (CysaVel.SceneEvent.Type.SceneResourceLoadDone, OnEnterScene);
		}

		public override void Clear ()
		{
			CysaVel.SceneEventManager.UnRegister (CysaVel.SceneEvent.Type.SceneResourceLoadDone, OnEnterScene);
			base.Clear ();
		}

		public void OnEnterScene(object msg)
		{
			Trigger ();
		}
	}
}
