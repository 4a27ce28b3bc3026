/*
 * A buff that changes hero attributes. Applied influences are cached in the target's
 * buffAttribute.cacheInfluenceValues as parallel inf and val entries. AddInf pushes one entry;
 * InfluenceCharactor refreshes matching entries or emits per-tick value exports; RemoveInfluence
 * unloads and pops every entry for an influence. BeginEffect applies the main Inf after the base
 * class starts the expiry timer.
 */
using CysaVel;
using UnityEngine;

namespace Battle.Engine
{
	public class PropertyInfluenceBuffer : EngineBuff
	{
		public PropertyInfluenceBuffer() { }

		protected void AddInf(Influence inf)
		{
			// The cached entry keeps the amount applied, so removal can take off exactly that
			// amount later.
			HeroAttribute buffAttribute = target.heroBuffManager.buffAttribute;
			switch (inf.type)
			{
				case BufferInfluenceType.HP:
					// HP influences pass true as the extra CacheInfluence argument.
					buffAttribute.cacheInfluenceValues.Push(
						HeroAttribute.CacheInfluence(target, inf, DynamicValues, true));
					break;
				case BufferInfluenceType.MP:
					buffAttribute.cacheInfluenceValues.Push(HeroAttribute.CacheInfluence(target, inf, DynamicValues));
					break;
				default:
					buffAttribute.cacheInfluenceValues.Push(
						HeroAttribute.CacheInfluence(target, inf, DynamicValues));
					break;
			}
		}

		protected override void BeginEffect()
		{
			base.BeginEffect();
			AddInf(Inf);
		}

		protected void RemoveInf(int i, bool ignoreChange=false)
		{
			HeroAttribute buffAttribute = target.heroBuffManager.buffAttribute;
			// Reads the stored influence and value at index i, unloads that value, then pops the
			// entry.
			Influence inf = buffAttribute.cacheInfluenceValues.inf[i];
			double val = buffAttribute.cacheInfluenceValues.val[i];
			switch (inf.type)
			{
				case BufferInfluenceType.HP:
					// When there is a source, HP uses the overload that also receives the source
					// hero.
					if (source != null) HeroAttribute.UnLoadInflunce(target, source, inf, val, true, ignoreChange);
					else HeroAttribute.UnLoadInflunce(target, inf, val, true, ignoreChange);
					break;
				default:
					// The flag is true only when there is a source and it is in a different camp
					// from the target.
					HeroAttribute.UnLoadInflunce(target, inf, val,
						source != null ? target.logicCampType != source.logicCampType : false, ignoreChange);
					break;
			}
			buffAttribute.cacheInfluenceValues.UnPush(i);
		}

		public virtual void InfluenceCharactor(Influence inf,ref EngineExportOnceData onceData)
		{
			// UPDATE influences leave attributes alone and emit a value export on each call: blood
			// types heal or damage by sign, while anger and mp export the magnitude.
			if(inf.checkType == CheckType.UPDATE)
			{
				InfluenceValues values = DynamicValues;
				
				if (inf.type == BufferInfluenceType.BLOOD_MAGIC ||
					inf.type == BufferInfluenceType.BLOOD_PHYSICS ||
					inf.type == BufferInfluenceType.BLOOD)
				{
					ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
					// Example: a value of -12 exports 12 as buff damage, and a value of +12
					// exports 12 as healing.
					if (values.value > 0)
					{
						ev.Init(source, target, Mathf.Abs((float)values.value), ExportValueClass.BUFF_TREATHP,HpInfSpecialType.None);
					}
					else
					{
						ev.Init(source, target, Mathf.Abs((float)values.value), ExportValueClass.DEMAGE,HpInfSpecialType.BUFF);
					}
					manager.DoExportData(ev,onceData);
				}
				else if (inf.type == BufferInfluenceType.ANGER)
				{
					ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
					ev.Init(source, target, Mathf.Abs((float)values.value), ExportValueClass.ANGER,HpInfSpecialType.None);
					manager.DoExportData(ev,onceData);
				}
				else if (inf.type == BufferInfluenceType.MP)
				{
					ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
					ev.Init(source, target, Mathf.Abs((float)values.value), ExportValueClass.MP,HpInfSpecialType.None);
					manager.DoExportData(ev,onceData);
				}

				return;
			}

			// The value is scaled in place by the target's DeltaTimeToTime. A negative value is
			// negated first, so -4 with a factor of 0.5 loads 2, along with the enemy-camp flag.
			if (inf.type == BufferInfluenceType.DELTA_MP)
			{
				InfluenceValues values = DynamicValues;
				manager.poolUtil.InflunceValuespValue(values, DynamicValues);

				if (DynamicValues.value > 0)
				{
					DynamicValues.value *= target.mpManager.DeltaTimeToTime;
					HeroAttribute.LoadInfluence(target, inf, DynamicValues);
				}
				else
				{
					DynamicValues.value *= -1f * target.mpManager.DeltaTimeToTime;
					HeroAttribute.LoadInfluence(target, inf, DynamicValues, source != null ? target.logicCampType != source.logicCampType : false);
				}
				manager.poolUtil.InflunceValuespValue(values, DynamicValues);
				return;
			}

			HeroAttribute buffAttribute = target.heroBuffManager.buffAttribute;
			// Every cached entry for this influence is refreshed: the old value is unloaded, the
			// new one stored, then loaded, so the attribute change follows the current value.
			for (int i = buffAttribute.cacheInfluenceValues.Count - 1; i >= 0; --i)
			{
				InfluenceValues values = DynamicValues;
				if(inf == buffAttribute.cacheInfluenceValues.inf[i])
				{
					switch (inf.type)
					{
						case BufferInfluenceType.HP:
							HeroAttribute.UnLoadInflunce(target, source, inf, buffAttribute.cacheInfluenceValues.val[i], true);
							buffAttribute.cacheInfluenceValues.val[i] = values.value;
							HeroAttribute.LoadInfluence(target, source, inf, values, true);
							break;
						default:
							HeroAttribute.UnLoadInflunce(target, inf, buffAttribute.cacheInfluenceValues.val[i], source != null ? target.logicCampType != source.logicCampType : false);
							buffAttribute.cacheInfluenceValues.val[i] = values.value;
							HeroAttribute.LoadInfluence(target, inf, values, source != null ? target.logicCampType != source.logicCampType : false);
							break;
					}
				}
			}
		}

		public virtual void RemoveInfluence(Influence inf,ref EngineExportOnceData onceData)
		{
			{
				HeroAttribute buffAttribute = target.heroBuffManager.buffAttribute;
				// Walks from the end, the usual order when entries are removed by index during the
				// loop.
				for (int i = buffAttribute.cacheInfluenceValues.Count - 1; i >= 0; --i)
				{
					if(inf == buffAttribute.cacheInfluenceValues.inf[i])
					{
						RemoveInf(i);
					}
				}
			}
			if (inf.type == BufferInfluenceType.ANGER)
			{
				// Removing an anger influence also calls LoadIgnoreAngerChange on the target.
				this.target.LoadIgnoreAngerChange();
			}
			// For an HP influence with influencesNum 0, the record is pushed here, which exports
			// it and returns it to the pool.
			if (inf.type == BufferInfluenceType.HP && inf.influencesNum == 0)
			{
				manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
			}
		}
	}
}
