/*
 * Fires during Ready itself, so whatever waits on it proceeds without any event; the factory also
 * falls back to this class.
 */
namespace Battle.Engine
{
	/// <summary>
	/// 立即触发
	/// </summary>
	public class ImmediateTrigger : EngineExeTrigger
	{
		public ImmediateTrigger ()
		{
		}

		public override void Ready(OnTrigger triggerFun)
		{
			base.Ready (triggerFun);
			Trigger ();
		}



		public override void Clear ()
		{
			base.Clear ();
		}
	}
}
