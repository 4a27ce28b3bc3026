/*
 * Copies a trigger model's description and its 'key:value' entries into vals; a null model leaves
 * the trigger unchanged.
 */
using UnityEngine;


namespace Battle.Engine
{
	public class CopyTrigger:BaseTrigger
	{
		public void InitData(DictTrigger.Model modelData)
		{
			if(modelData!=null)
			{
				this.desc = modelData.desc;
				foreach(string str in modelData.trigger_val)
				{
					string[] li = CommonUtil.GetSplitString(str,':'); 
					vals[li[0]]=li[1];
				}

			}
		}
	}
}
