/*
 * Fires after the configured time passes by scheduling a scene time event in Ready. A time of 0 or
 * less fires at once and leaves timeHandler unset, which Clear still passes to Delete.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 时间流逝触发
	/// </summary>
	public class TimePassTrigger : EngineExeTrigger
	{
		public double timePassCount;

		public TimeEnentHandler timeHandler;
		public TimePassTrigger ()
		{

		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			timePassCount = double.Parse (vals ["time"]);
			if (timePassCount > 0) {
				timeHandler = SceneManager.Instance.sceneTimeEventManger.CreateEvent (OnTimeOver, timePassCount);
			} else {
				Trigger ();
			}
		}


		public void OnTimeOver ()
		{
			Trigger ();
		}

		public override void Clear ()
		{
			SceneManager.Instance.sceneTimeEventManger.Delete (timeHandler);
			base.Clear ();
		}

	}
}
