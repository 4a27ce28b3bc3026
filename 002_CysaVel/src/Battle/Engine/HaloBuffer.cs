/*
 * A halo buff applies its influence to heroes around its target. Each InfluenceCharactor call
 * first drops heroes that died or left range. It then finds heroes by the model's target type,
 * records the ones not yet affected in haloEffects keyed by guid, and applies the influence to
 * those only. RemoveInfluence undoes the effect on every living recorded hero and then forgets all
 * of them.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;
using UnityEngine;

namespace Battle.Engine
{
	/// <summary>
	/// Remembers what was applied to one hero, so the same influence and value can be unloaded
	/// later.
	/// </summary>
	public class HaloEffect
	{
		public EngineHero hero;
		public Influence inf;
		public double val;
	}

	public class HaloBuffer : MultiPIBuffer
	{
		/// <summary>
		/// A full circle, so the range checks ignore facing.
		/// </summary>
		public const float maxAngle = 360;
		public const float ENOUGH_TIME = 100000;

		public Dictionary<long, HaloEffect> haloEffects= new Dictionary<long, HaloEffect>();

		public HaloBuffer() { }


		public override void RemoveInfluence(Influence inf,ref EngineExportOnceData onceData)
		{
			// Dead heroes are skipped here but are still forgotten by the Clear below.
			foreach (HaloEffect hero in haloEffects.Values)
			{
				if (hero.hero.isDead == false)
				{
					HeroAttribute.UnLoadInflunce(hero.hero, hero.inf, hero.val, true);
				}
			}

			haloEffects.Clear();
		}

		private void UnLoadUnRangeHaloEffect()
		{
			// Heroes are collected first and removed afterwards, since haloEffects cannot change
			// while it is being enumerated.
			List<HaloEffect> invalidHaloEffect = new List<HaloEffect>();
			foreach (HaloEffect he in haloEffects.Values)
			{
				if (he.hero.isDead)
				{
					invalidHaloEffect.Add(he);
					continue;
				}
				// The stay-in-range check adds both body radii: a halo radius of 3 with radii of
				// 0.5 and 0.5 keeps heroes within 4.
				if (manager.IsHeroInSpace(he.hero, target.LocalPosition, modelData.haloEffectRadio + target.radius + he.hero.radius,
					maxAngle, target.Forward, ReleaseRangeType.Circle) == false)
				{
					invalidHaloEffect.Add(he);
				}
			}

			foreach (HaloEffect he in invalidHaloEffect)
			{
				if (!he.hero.isDead)
				{
					HeroAttribute.UnLoadInflunce(he.hero, he.inf, he.val, true);
				}
				haloEffects.Remove(he.hero.guid);
			}
		}

		public override void InfluenceCharactor(Influence inf,ref EngineExportOnceData onceData)
		{
			UnLoadUnRangeHaloEffect();
			BufferInfluenceType type = inf.type;
			InfluenceValues values = DynamicValues;
			// totalValue grows by value on every call.
			values.totalValue += values.value;

			List<EngineHero> heroesInSpace = null;

			switch ((TargetType)modelData.targetType)
			{
				// NONE and SELF reach no other heroes, so nothing is applied.
				case TargetType.NONE:
					break;
				case TargetType.SELF:
					break;
				default:
					heroesInSpace = manager.GetValidHerosByTargetType(target, (TargetType)modelData.targetType, null);
					// When the target-type query returns null, falls back to a circle of
					// haloEffectRadio around the target.
					if (heroesInSpace == null)
					{
						heroesInSpace = manager.GetHerosByRange(target.LocalPosition, modelData.haloEffectRadio, maxAngle,
							target.Forward, heroesInSpace, ReleaseRangeType.Circle);
					}

					// Walks backward so RemoveAt leaves unvisited indices valid. Heroes already in
					// haloEffects are dropped, so each hero is affected only once while it stays
					// in range.
					for (int i = heroesInSpace.Count - 1; i >= 0; --i)
					{
						if (haloEffects.ContainsKey(heroesInSpace[i].guid))
						{
							heroesInSpace.RemoveAt(i);
							continue;
						}
						HaloEffect he = new HaloEffect();
						he.hero = heroesInSpace[i];
						he.inf = inf;
						// The value applied now is stored, so a later unload takes off this same
						// amount.
						he.val = values.value;
						haloEffects.Add(he.hero.guid, he);
					}

					switch (type)
					{
						case BufferInfluenceType.BLOOD_MAGIC:
						case BufferInfluenceType.BLOOD_PHYSICS:
						case BufferInfluenceType.BLOOD:
							foreach (EngineHero member in heroesInSpace)
							{
								ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
								// A positive value heals by its size; zero or a negative value
								// deals its size as buff damage, so -30 deals 30.
								if (values.value > 0)
								{
									ev.Init(source, member, Mathf.Abs((float)values.value), ExportValueClass.BUFF_TREATHP,HpInfSpecialType.None);
								}
								else
								{
									ev.Init(source, member, Mathf.Abs((float)values.value), ExportValueClass.DEMAGE,HpInfSpecialType.BUFF);
								}
								manager.DoExportData(ev,onceData);
							}
							break;
						case BufferInfluenceType.ANGER:
							foreach (EngineHero member in heroesInSpace)
							{
								ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
								ev.Init(source, member, (float)values.value, ExportValueClass.ANGER,HpInfSpecialType.None);
								manager.DoExportData(ev,onceData);
							}
							break;
						case BufferInfluenceType.MP:
							foreach (EngineHero member in heroesInSpace)
							{
								ExportValue ev = manager.poolUtil.Spwan<ExportValue>();
								ev.Init(source, member, (float)values.value, ExportValueClass.MP,HpInfSpecialType.None);
								manager.DoExportData(ev,onceData);
							}
							break;
						default:
							foreach (EngineHero member in heroesInSpace)
							{
								// Other types change attributes through LoadInfluence, with the
								// halo's wearer passed as the source side.
								HeroAttribute.LoadInfluence(target, member, inf, values, true);
							}
							break;
					}
					break;
			}
		}
	}
}
