/*
 * Holds a trigger's parsed "key:value" settings and a one-shot callback: Ready stores the
 * callback, Trigger marks the trigger fired and invokes the callback once, and Clear drops the
 * callback without resetting the fired flag.
 */
using System;
using System.Collections.Generic;

namespace Battle.Engine
{
	public class BaseTrigger
	{
		public string desc;
		public Dictionary<string, string> vals = new Dictionary<string, string>();
		protected bool triggered = false;
		protected OnTrigger OnPostTrigger;

		public BaseTrigger(){}

		public void Init(List<String> triggerValsParams)
		{
			foreach(String triggerValItem in triggerValsParams)
			{
				// Items that do not split into exactly two parts are skipped silently; a repeated
				// key keeps its last value.
				String[] triggerValItemArray = CommonUtil.GetSplitString(triggerValItem, ':');
				if(triggerValItemArray.Length != 2)
				{
					continue;
				}
				vals[triggerValItemArray[0]] = triggerValItemArray[1];
			}
		}
		
		public Boolean Triggered
		{
			get{return triggered;}
		}

		public virtual void Ready(OnTrigger triggerFun)
		{
			OnPostTrigger = triggerFun;
		}

		public virtual void Trigger()
		{
			triggered = true;
			if(OnPostTrigger != null)
			{
				// The callback is cleared before it runs, so a Trigger call made from inside it
				// does not invoke it again.
				OnTrigger triggerfun = OnPostTrigger;
				OnPostTrigger = null;
				triggerfun(this);
			}
		}

		public virtual void Clear()
		{
			OnPostTrigger = null;
		}

		public override string ToString()
		{
			return desc;
		}

		public delegate void OnTrigger(BaseTrigger trigger);
	}
}
