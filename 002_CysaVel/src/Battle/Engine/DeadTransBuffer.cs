/*
 * A MultiPIBuffer that also subscribes DeadHandler to its target's pre-death event while its
 * effect is active. It subscribes before the base effect starts and unsubscribes when the effect
 * ends.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
	public class DeadTransBuffer : MultiPIBuffer
	{	
		public DeadTransBuffer(){}

		protected override void BeginEffect()
		{
			target.onPreDeadHandler += DeadHandler;
			base.BeginEffect();
		}

		public void DeadHandler(EngineHero killer, EngineHero death)
		{
			E_Debug.Error("这个需求待定");
		}
		
		protected override void EndEffect(ref EngineExportOnceData onceData)
		{
			target.onPreDeadHandler -= DeadHandler;
			base.EndEffect(ref onceData);
		}

	}
}
