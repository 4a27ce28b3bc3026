/*
 * When its effect begins, this buff unloads every buff on its source hero whose benefit type is in
 * its own clearTypes, and records all removals in one once-data record that is then exported.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
	public class ClearBuffer : EngineBuff
	{
		public ClearBuffer()
		{

		}

		protected override void BeginEffect()
		{
			base.BeginEffect();
			EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
			// A copy is looped over, so the loop does not walk the list that UnLoadBuff may
			// change.
			List<EngineBuff> buffers = new List<EngineBuff>(source.heroBuffManager.buffers);
			foreach (EngineBuff buffer in buffers)
			{
				if (modelData.clearTypes.Contains(buffer.modelData.benefitType))
				{
					buffer.UnLoadBuffer(ref onceData);
				}
			}
			manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
		}
	}
}
