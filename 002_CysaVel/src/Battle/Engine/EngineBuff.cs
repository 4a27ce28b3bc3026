/*
 * Base buff. InitData loads the table model for a buff id. LoadBuffer attaches the buff to a
 * source and target, fixes its value and registers it with the target's buff manager. BeginEffect
 * then runs, at once or after initDelay, and schedules UnLoadBuffer after duration. UnLoadBuffer
 * ends the effect, unregisters the buff and returns the pooled value object. Subclasses override
 * BeginEffect and EndEffect to apply and remove influences, and Pause and Continue suspend both
 * timers.
 */
using System;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;
using CysaVel.PB;

namespace Battle.Engine
{
	public class EngineBuff
	{
		protected EngineHero source {get; set;}
		protected EngineHero target {get; set;}
		/// <summary>
		/// dict_model is the table entry for the id; modelData is what Clone returned for it, and
		/// is what most members read.
		/// </summary>
		public DictHeroSkillReleaseBuff.Model dict_model;
		public DictHeroSkillReleaseBuff.Model modelData;
		public int level;
		private Influence inf;
		private InfluenceValues dynamicValues;
		private bool m_valueFromServer;//普通伤害是取值的均通过服务器传过在，改变开关 m_valueFromServer
		private double m_staticValues;
		protected TimeEnentHandler durationOperator {get; set;}
		protected TimeEnentHandler initOperator {get; set;}

		protected EngineManager manager;

		public Dictionary<string, string> influnceParams;
		/// <summary>
		/// Example: defaultTime 5, growUpTime 1, level 3 and an added factor of 0.2 give (5 + 1 ×
		/// 2) × 1.2 = 8.4.
		/// </summary>
		public double duration
		{
			get	{return (modelData.defaultTime + modelData.growUpTime * (level-1)) * (1 + addDurationFactor);}
		}
		/// <summary>
		/// Summed by AddDurationFactor; Clone resets it to zero.
		/// </summary>
		private double addDurationFactor;

		/// <summary>
		/// DON'T PUSH TO BUFFER MANAGER
		/// </summary>
		internal void CreateDynamicBuffinflunce()
		{
			// Uses the same value rule as LoadBuffer: the server value when m_valueFromServer is
			// set, otherwise the level value plus the source's transfer value, or plus 0 when
			// there is no source.
			dynamicValues = manager.poolUtil.Spwan<InfluenceValues>();
			if (m_valueFromServer)
			{
				dynamicValues.SetData(m_staticValues);
			}
			else
			{
				dynamicValues.SetData(GetLevelVal(level) + (source == null ? 0 : source.GetTransValue(this,level)));
			}
		}
		
		internal void DeleteDynamicBuffinflunce()
		{
			manager.poolUtil.UnSpwan(ref dynamicValues);
		}

		public Influence Inf
		{
			get{return inf;}
		}

		public InfluenceValues DynamicValues
		{
			get{return dynamicValues;}
		}

		public long guid{get; private set;}

		/// <summary>
		/// 是否是控制技能
		/// 石化 定身(限制转身) 混乱 冰冻(雷劫) 诱惑 恐惧(逃跑) 变身
		/// </summary>
		public bool HasControlInf()
		{
			// True when factorType is one of the nine codes named below.
			if (modelData.factorType == 3 || //限制不能移动
				modelData.factorType == 24 || //石化
				modelData.factorType == 14 || //定身（限制转身）
				modelData.factorType == 42 || //混乱
				modelData.factorType == 5 || //冰冻
				modelData.factorType == 64 || //诱惑
				modelData.factorType == 80 || //雷劫
				modelData.factorType == 57 || //恐惧
				modelData.factorType == 67) //变身
				return true;
			return false;
		}

		public EngineHero GetLoadTarget()
		{
			return target;
		}

		public EngineHero GetLoadSource()
		{
			return source;
		}

		public void AddDurationFactor(double durationFactor)
		{
			addDurationFactor += durationFactor;
		}

		public virtual void InitData(EngineManager manager, int buffId, int level)
		{
			this.level = level;
			this.manager = manager;
			dict_model = manager.currentTableDataUtil.dictDataManager.dictHeroSkillReleaseBuff.GetModel(buffId);
			modelData = dict_model.Clone();
			inf = new Influence();
			inf.SetData(modelData);
		}

		public void LoadBuffer(EngineHero source, EngineHero target, ref EngineExportOnceData onceData)
		{
			this.source = source;
			this.target = target;
			// Every load takes a fresh id from the manager, so a reloaded buff counts as a new
			// instance.
			guid = manager.GetUniquedId;
			dynamicValues = manager.poolUtil.Spwan<InfluenceValues>();
			if (m_valueFromServer)
			{
				dynamicValues.SetData(m_staticValues);
			}
			else
			{
				dynamicValues.SetData(GetLevelVal(level) + (source == null ? 0 : source.GetTransValue(this,level)));
			}
			// The buff is registered before its effect starts; UnLoadBuffer later ends the effect
			// only if the buff is still found in this list.
			target.heroBuffManager.LoadBuff(this,ref onceData);
			
			// With an initDelay of 0 or less the effect begins at once. Otherwise a timer calls
			// BeginEffect after the delay, and that timer is kept in initOperator so Pause and
			// EndEffect can reach it.
			if (modelData.initDelay <= 0)
			{
				BeginEffect();
			}
			else
			{
				initOperator = manager.timeEventManager.CreateEvent(BeginEffect, modelData.initDelay);
			}
		}

		/// <summary>
		/// Takes effect only if called before LoadBuffer, since the value is fixed when LoadBuffer
		/// spawns the pooled values.
		/// </summary>
		public void SetBuffValue(double extraValue, bool valueFromServer)
		{
			m_staticValues = extraValue;
			m_valueFromServer = valueFromServer;
		}

		protected virtual void BeginEffect()
		{
			// duration is read at this moment, so a duration factor added after the effect begins
			// does not change this timer.
			durationOperator = manager.timeEventManager.CreateEvent(UnLoadBuffer, duration);
		}
		/// <summary>
		/// Removes both timers, so a pending delayed start or expiry cannot fire after the buff
		/// ends.
		/// </summary>
		protected virtual void EndEffect(ref EngineExportOnceData onceData)
		{
			manager.timeEventManager.Delete(initOperator);
			manager.timeEventManager.Delete(durationOperator);
		}

		protected bool isPause;
		public virtual void Pause()
		{
			// The flag keeps a second Pause or Continue from pausing or resuming the timers twice.
			if (isPause == false)
			{
				manager.timeEventManager.Pause(initOperator);
				manager.timeEventManager.Pause(durationOperator);
				isPause = true;
			}
		}
		public virtual void Continue()
		{
			if (isPause == true)
			{
				manager.timeEventManager.Continue(initOperator);
				manager.timeEventManager.Continue(durationOperator);
				isPause = false;
			}
		}
		public void UnLoadBuffer()
		{
			// Used as the expiry timer's callback. It builds its own once-data record, unloads the
			// buff, then exports the record and returns it to the pool.
			EngineExportOnceData onceData = manager.engineOnceDataUtil.CreateOnceData(source, this);
			UnLoadBuffer(ref onceData);
			manager.engineOnceDataUtil.PushAndSaveBattleOnceData(onceData);
		}

		public void UnLoadBuffer(ref EngineExportOnceData onceData)
		{
			// Only a buff still in its target's list runs EndEffect and is unregistered; otherwise
			// an error is logged. The pooled values are returned in both cases.
			if(target != null && target.heroBuffManager.buffers.IndexOf(this) != -1)
			{
				EndEffect(ref onceData);
				target.heroBuffManager.UnLoadBuff(this, ref onceData);
			}
			else
			{
				E_Debug.Error("buff卸载出现逻辑错误，程序需要排查");
			}

			manager.poolUtil.UnSpwan(ref dynamicValues);
		}

		public virtual EngineBuff Clone()
		{
			// MemberwiseClone makes a shallow copy, so the clone shares modelData, inf, source and
			// target with the original. Only the pooled values, the added duration factor and the
			// id are reset.
			EngineBuff e = MemberwiseClone() as EngineBuff;
			e.dynamicValues = null;
			e.addDurationFactor = 0;
			e.guid = manager.GetUniquedId;
			return e;
		}

		public InstBuffData DataToClientModel()
		{
			InstBuffData data = new InstBuffData();
			data.uid = guid;
			data.bufferId = modelData.id;
			// A missing source is sent as uid 0.
			data.sourceUid = source == null ? 0 : source.guid;
			data.targetUid = target.guid;
			data.duration = duration;
			// Layers are counted by the table id in dict_model.
			data.bufferLayerNum = target.heroBuffManager.GetCurBuffLayerNum(dict_model.id);
			return data;
		}

		public BuffData DataToServerModel()
		{
			BuffData data = new BuffData();
			data.bufferId = modelData.id;
			data.sourceUid = source == null ? 0 : source.guid;
			data.targetUid = target.guid;
			return data;
		}

		public BufferInfluenceType type
		{
			get
			{
				return (BufferInfluenceType)modelData.factorType;
			}
		}

		public double GetLevelVal(int level)
		{
			// Example: defaultFactor 10, growUpfactor 2 and level 4 give 10 + 2 × 3 = 16; at level
			// 1 the result is the default factor.
			return modelData.defaultFactor + modelData.growUpfactor * (level - 1);
		}

		public void LevelUp(int addlev)
		{
			// Changes only level. duration uses it at once, and a later LoadBuffer value uses it
			// too, but values already spawned keep their amount.
			level += addlev;
		}
	}
}
