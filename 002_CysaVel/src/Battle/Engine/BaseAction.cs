/*
 * Base class for a battle action configured from "key:value" strings. Init fills vals, ActionStart
 * runs the one-shot actionStartCB and then OnActionStart, and OrderUpdate polls OnOrderUpdate.
 * Whenever either hook returns true, ActionDone runs; subclasses override all three hooks.
 */
using System;
using System.Collections.Generic;
using CysaVel;

namespace Battle.Engine
{
	public class BaseAction
	{
		public Void_Void actionStartCB;

		protected Dictionary<string,string> vals = new Dictionary<string, string>();

		public BaseAction(){}

		public void Init(List<String> actionVals)
		{
			foreach(String actionValItem in actionVals)
			{
				// An item whose split does not give exactly two parts is logged and skipped; a
				// repeated key keeps its last value.
				String[] actionValItemArray = CommonUtil.GetSplitString(actionValItem, ':');
				if(actionValItemArray.Length != 2)
				{
					LogFact.Inst().LogWarning("error! bad syntax param = " +actionValItem);
					continue;
				}
				
				vals[actionValItemArray[0]] = actionValItemArray[1];
			}
		}


		public void OrderUpdate()
		{
			if(OnOrderUpdate())
			{
				ActionDone();
			}
		}

		protected virtual bool OnOrderUpdate()
		{
			return false;
		}

		protected virtual bool OnActionStart(BaseTrigger trigger)
		{
			return true;
		}

		protected virtual void ActionDone()
		{
		}

		public void ActionStart(BaseTrigger trigger)
		{
			if(actionStartCB != null)
			{
				actionStartCB();
				// Cleared right after the call, so the callback runs on the first start only.
				actionStartCB = null;
			}
			if(OnActionStart(trigger))
			{
				ActionDone();
			}
		}

	}
}
