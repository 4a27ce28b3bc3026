/*
 * Runs one battle skill for its owning hero. InitData loads the skill's table rows into casts,
 * moves and triggers. BeginSkill then runs the phases BEFORE, SKILLING, AFTER and END through
 * timer events on manager.timeEventManager, and each phase schedules the next. While the skill
 * runs, the scheduled cast and move callbacks lead to Export and Move0, which work out misses,
 * blocks, damage, hit reactions, pushes, buffs and summons, and push the results as export records
 * in EngineExportOnceData batches. The cooldown is a separate timer event started by ResetReady or
 * Ready0, and it ends by calling SetReady.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Battle.Engine
{
	public class EngienSkill
	{
		/// <summary>
		/// Phase of one use of the skill. The skilling property counts BEFORE, SKILLING and AFTER
		/// as active. InitData and Clear0 set NONE, while EndSkill, Interrupt and EndSpaceSkill set
		/// END.
		/// </summary>
		public enum SkillingSate
		{
			NONE,
			BEFORE,
			SKILLING,
			AFTER,
			END
		}

		/// <summary>
		/// Window in which a normal attack may cut into the skill. InitData and BeginSkill set
		/// Before, StartCouldInsert sets Insert at startInsertTime, and EndCouldInsert sets End at
		/// endInstertTime.
		/// </summary>
		public enum InsertStage
		{
			Before,
			Insert,
			End
		}

		/// <summary>
		/// The Add and Remove handler methods compare their index argument with the literals 1 and
		/// 2, which equal these two constants: 1 picks the pre chain and 2 the post chain.
		/// </summary>
		public const int PREHANDLER = 1;

		public const int POSTHANDLER = 2;

		/// <summary>
		/// Table row as returned by GetModel. All timing, cooldown and kind checks in this class
		/// read modelData instead.
		/// </summary>
		public DictHeroSkill.Model dict_model;

		/// <summary>
		/// Result of dict_model.Clone(), into which InitData then merges skillData.vals, so
		/// per-hero values are read from here.
		/// </summary>
		public DictHeroSkill.Model modelData;

		/// <summary>
		/// Skill level. ExportHit scales damage by (level - 1), so level 1 uses only the base
		/// numbers. LevelUp adds to it.
		/// </summary>
		public int level;

		/// <summary>
		/// Set only from skillData in InitData and read through Weight. It stays 0 when InitData
		/// gets no skillData.
		/// </summary>
		protected int weight;

		/// <summary>
		/// Set only from skillData in InitData and read through CastRadio. It stays 0 when no
		/// skillData is given.
		/// </summary>
		protected double castRadio;

		/// <summary>
		/// Server UTC time of the last cast in milliseconds. GetCoolDownTime and Ready0 divide the
		/// difference from ServerUtcNow by 1000 to get seconds. Ready0 treats a value of 0 as never
		/// cast.
		/// </summary>
		protected long lastCastUTCTime;

		/// <summary>
		/// One entry per trigger row of the skill. Ready0, Clear0 and LevelUp pass their call on to
		/// each entry.
		/// </summary>
		protected List<HeroSkillTalet> talets;

		/// <summary>
		/// Casts used when the skill runs. The list starts as the same entries as defaultSkillCasts
		/// and can change through AddSkillCast and DeleteSkillCast. UpdateCastOrder must run after
		/// each change.
		/// </summary>
		public List<SkillCast> skillCasts;

		public List<MoveCast> moveCasts;

		/// <summary>
		/// Casts built from the table in InitData. LevelUp levels only these, and
		/// GetDefaultSkillCastByID searches only this list.
		/// </summary>
		protected List<SkillCast> defaultSkillCasts;

		/// <summary>
		/// Handle of the pending BeginSkill0 call. This and the other single handles below are
		/// deleted before they are created again, so a restarted skill never has two copies of the
		/// same phase callback waiting.
		/// </summary>
		protected TimeEnentHandler beforeTimeEvent;

		protected TimeEnentHandler afterTimeEvent;

		protected TimeEnentHandler endTimeEvent;

		protected TimeEnentHandler startInsertEvent;

		protected TimeEnentHandler endInsertEvent;

		/// <summary>
		/// Pending SetReady call that ends the cooldown. CoolDownFactor, CoolDownExtendValue and
		/// AddCoolDownTime change its remaining time only while it exists.
		/// </summary>
		protected TimeEnentHandler cooldownEvent;

		/// <summary>
		/// One handle per scheduled cast or move of the current use. BeginSkill0, ExtraCast,
		/// Interrupt and Clear0 delete them and clear the list. SkillTimeFactor rescales them.
		/// </summary>
		protected List<TimeEnentHandler> castEvents;

		protected List<TimeEnentHandler> moveEvents;

		/// <summary>
		/// Built from modelData.addParams entries of the form key:value. A later entry with the
		/// same key overwrites an earlier one.
		/// </summary>
		public Dictionary<string, string> addParams = new Dictionary<string, string>();

		public SkillingSate skillingState;

		/// <summary>
		/// Reset by BeginSkill. ExportOtherState sets it at the first target that takes a PHY or
		/// MAG hit, so the positive MP gain and onPostEffectDamageEvent happen at most once per
		/// use.
		/// </summary>
		public bool hasHitTarget;

		public InsertStage insertStage;

		protected bool isReady;

		/// <summary>
		/// Locked flag from InitData. While it is true, Ready and Clear do nothing.
		/// </summary>
		public bool unUse;

		/// <summary>
		/// Loaded from modelData.mpChange at each BeginSkill. A negative value is paid as a cost in
		/// BeginSkillExport, and a positive one is granted on the first hit in ExportOtherState.
		/// Both paths set it back to 0 after exporting.
		/// </summary>
		public double mp_changed;

		/// <summary>
		/// Loaded from modelData.angerChange at each BeginSkill. BeginSkillExport exports a
		/// negative value as a cost and then sets it to 0.
		/// </summary>
		public double anger_changed;

		/// <summary>
		/// Flat seconds added after the factor in coolDownTime. For example, cdTime 10, factor 0.8
		/// and extension 2 give 10*0.8+2 = 10 seconds.
		/// </summary>
		protected double coolDownExtendValue;

		/// <summary>
		/// Divisor for every phase length. With 2.0 the before, main, after and insert times are
		/// halved. InitData sets it back to 1.0.
		/// </summary>
		protected double skillTimeFactor = 1.0;

		protected double coolDownFactor = 1.0;

		/// <summary>
		/// Handler chains are filled through the Add and Remove methods further down. The start
		/// pair runs in BeginSkill, the end pair in EndSkill, the release pair in Export,
		/// onPostDamageEvent in ExportDamage and onPostEffectDamageEvent in ExportOtherState.
		/// </summary>
		public SkillEffectHandler onPreStartEffectEvent;

		public SkillEffectHandler onPostStartEffectEvent;

		public SkillEffectHandler onPreEndEffectEvent;

		public SkillEffectHandler onPostEndEffectEvent;

		public SkillReleaseHandler onPreReleaseEvent;

		public SkillReleaseHandler onPostReleaseEvent;

		public SkillReleaseDamageHandler onPreDamageEvent;

		public SkillReleaseDamageHandler onPostDamageEvent;

		public SkillEffectReleaseDamageHandler onPreEffectDamageEvent;

		public SkillEffectReleaseDamageHandler onPostEffectDamageEvent;

		/// <summary>
		/// True only during BEFORE, SKILLING and AFTER. It is false for NONE and END.
		/// </summary>
		public bool skilling
		{
			get
			{
				return this.skillingState == EngienSkill.SkillingSate.BEFORE || this.skillingState == EngienSkill.SkillingSate.SKILLING || this.skillingState == EngienSkill.SkillingSate.AFTER;
			}
		}

		/// <summary>
		/// Set to true by StartCouldInsert and back to false by EndCouldInsert.
		/// </summary>
		public bool canInsertNormal
		{
			get;
			protected set;
		}

		/// <summary>
		/// Set by Cast before it calls Casting on the cast, so the cast already appears as current
		/// while it runs.
		/// </summary>
		public SkillCast currentCast
		{
			get;
			protected set;
		}

		/// <summary>
		/// Reads through owner, so it may only be used after InitData has set owner.
		/// </summary>
		public EngineManager manager
		{
			get
			{
				return this.owner.manager;
			}
		}

		public EngineHero owner
		{
			get;
			protected set;
		}

		public int orderNum
		{
			get
			{
				return this.modelData.comboSeq;
			}
		}

		/// <summary>
		/// Virtual, so subclasses can add conditions. The base value is the flag set by SetReady
		/// and cleared by ResetReady, RefreshTimeByServer, Ready0 and Clear0.
		/// </summary>
		public virtual bool IsReady
		{
			get
			{
				return this.isReady;
			}
		}

		public int Weight
		{
			get
			{
				return this.weight;
			}
		}

		public double CastRadio
		{
			get
			{
				return this.castRadio;
			}
		}

		/// <summary>
		/// Passes both heroes' radii to CommonUtil.GetDistance and drops the height, so only
		/// horizontal distance is compared. The test is inclusive: a distance equal to releaseRange
		/// counts as in range.
		/// </summary>
		public bool IsHeroInDetectRange(EngineHero hero)
		{
			Vector3 distance = CommonUtil.GetDistance(this.owner.LocalPosition, this.owner.radius, hero.LocalPosition, hero.radius);
			distance.y = 0f;
			return distance.magnitude <= (float)this.modelData.releaseRange;
		}

		/// <summary>
		/// Changes only lastCastUTCTime. This affects GetCoolDownTime while the manager is not
		/// working, and the next Ready0.
		/// </summary>
		public void SimpleUpdateData(Battle.Engine.InputData.InputSkillData skillData)
		{
			this.lastCastUTCTime = skillData.lastCastUTCTime;
		}

		/// <summary>
		/// Owner must be set first, because manager and all table lookups go through owner.manager.
		/// modelData must exist before skillData.vals is merged into it. Casts, moves, triggers and
		/// addParams are all rebuilt, so calling InitData again replaces the earlier lists.
		/// </summary>
		public virtual void InitData(int skillId, Battle.Engine.InputData.InputSkillData skillData, EngineHero owner, bool locked = false, double extraVal = -1.0, bool fromServer = false)
		{
			this.owner = owner;
			this.unUse = locked;
			this.skillTimeFactor = 1.0;
			this.skillingState = EngienSkill.SkillingSate.NONE;
			this.insertStage = EngienSkill.InsertStage.Before;
			this.dict_model = this.manager.currentTableDataUtil.dictDataManager.dictHeroSkill.GetModel(skillId);
			this.modelData = this.dict_model.Clone();
			if (skillData != null)
			{
				this.level = skillData.skillLev;
				this.castRadio = skillData.castRadio;
				this.weight = skillData.weight;
				this.lastCastUTCTime = skillData.lastCastUTCTime;
				// Values are merged into the cloned modelData, so every later read of times, costs
				// and kind sees the per-hero values.
				RefrectionUtil.AddDictParam(this.modelData, skillData.vals);
			}
			this.defaultSkillCasts = new List<SkillCast>();
			this.skillCasts = new List<SkillCast>();
			List<DictHeroSkillRelease.Model> releaseRows = this.manager.currentTableDataUtil.dictDataManager.dictHeroSkillRelease.GetList_skillId(skillId);
			using (List<DictHeroSkillRelease.Model>.Enumerator enumerator = releaseRows.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DictHeroSkillRelease.Model releaseRow = enumerator.Current;
					// Keeps a release row when its battle-type list is empty or contains All, or
					// when it lists the manager's current battle type among the types named here.
					// For example, a row listing only Arena is kept in an Arena battle and dropped
					// in a Fuben battle.
					if (releaseRow.effectBattleType.Count == 0 || releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.All) || (this.manager.battleType == DictBattleTypeEnum.Arena && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.Arena)) || (this.manager.battleType == DictBattleTypeEnum.Biography && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.Biography)) || (this.manager.battleType == DictBattleTypeEnum.BreakThrough && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.BreakThrough)) || (this.manager.battleType == DictBattleTypeEnum.CountryBattle && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.CountryBattle)) || (this.manager.battleType == DictBattleTypeEnum.Fuben && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.Fuben)) || (this.manager.battleType == DictBattleTypeEnum.MMO && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.MMO)) || (this.manager.battleType == DictBattleTypeEnum.NewGuide && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.NewGuide)) || (this.manager.battleType == DictBattleTypeEnum.RexueBattle && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.RexueBattle)) || (this.manager.battleType == DictBattleTypeEnum.TeamFuben && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.TeamFuben)) || (this.manager.battleType == DictBattleTypeEnum.WorldBoss && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.WorldBoss)) || (this.manager.battleType == DictBattleTypeEnum.UnionFuben && releaseRow.effectBattleType.Contains((int)DictBattleTypeEnum.UnionFuben)))
					{
						SkillCast skillCast = new SkillCast();
						// extraVal and fromServer are only passed on to each cast. This class does
						// not use them itself.
						skillCast.InitData(releaseRow.id, this, extraVal, fromServer);
						this.defaultSkillCasts.Add(skillCast);
					}
				}
			}
			// Both lists hold the same cast objects at this point. UpdateCastOrder then links each
			// cast to the one before it and marks the last cast and the last damaging cast.
			this.skillCasts.AddRange(this.defaultSkillCasts);
			this.UpdateCastOrder();
			this.moveCasts = new List<MoveCast>();
			List<DictHeroSkillMove.Model> moveRows = this.manager.currentTableDataUtil.dictDataManager.dictHeroSkillMove.GetList_skillId(skillId);
			foreach (DictHeroSkillMove.Model moveRow in moveRows)
			{
				MoveCast moveCast = new MoveCast();
				moveCast.InitData(moveRow.id, this);
				this.moveCasts.Add(moveCast);
			}
			this.talets = new List<HeroSkillTalet>();
			List<DictHeroSkillTrigger.Model> triggerRows = this.manager.currentTableDataUtil.dictDataManager.dictHeroSkillTrigger.GetList_skillId(skillId);
			foreach (DictHeroSkillTrigger.Model triggerRow in triggerRows)
			{
				HeroSkillTalet heroSkillTalet = new HeroSkillTalet();
				heroSkillTalet.InitData(triggerRow.HSTId, this);
				this.talets.Add(heroSkillTalet);
			}
			this.castEvents = new List<TimeEnentHandler>();
			this.moveEvents = new List<TimeEnentHandler>();
			using (List<string>.Enumerator enumerator = this.modelData.addParams.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string addParam = enumerator.Current;
					// Splits on ':'. For example, "range:5" stores addParams["range"] = "5", while
					// "a:b:c" gives three parts and is skipped.
					string[] splitString = CommonUtil.GetSplitString(addParam, ':');
					if (splitString.Length == 2)
					{
						this.addParams[splitString[0]] = splitString[1];
					}
				}
			}
		}

		public void SetReady()
		{
			this.isReady = true;
		}

		/// <summary>
		/// Starts a new cooldown. The old event is deleted first, so only one SetReady is ever
		/// pending. A cooldown of zero or less, or a roll at or below useSkillNoCoolDownRate, makes
		/// the skill ready at once. For example, with rate 0.2 a roll of 0.15 skips the cooldown.
		/// </summary>
		public void ResetReady()
		{
			if (this.cooldownEvent != null)
			{
				this.manager.timeEventManager.Delete(this.cooldownEvent);
			}
			this.isReady = false;
			if (this.coolDownTime <= 0.0 || this.owner.randomUtil.value <= this.owner.heroAttribtueManager.useSkillNoCoolDownRate)
			{
				this.SetReady();
				return;
			}
			this.cooldownEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.SetReady), this.coolDownTime, false);
		}

		/// <summary>
		/// Replaces the cooldown with the seconds the server gives. It skips the coolDownTime
		/// formula and the no-cooldown roll, so even a cdTime of 0 goes through a timer event.
		/// </summary>
		public void RefreshTimeByServer(float cdTime)
		{
			if (this.cooldownEvent != null)
			{
				this.manager.timeEventManager.Delete(this.cooldownEvent);
			}
			this.isReady = false;
			this.cooldownEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.SetReady), cdTime, false);
		}

		/// <summary>
		/// While the battle runs, the value is the remaining time of the cooldown event, or 0 when
		/// there is no event or it has reached DEATH. Otherwise it is worked out from the clock:
		/// last cast at T, now T+4000 ms and coolDownTime 10 give 10 - 4 = 6.
		/// </summary>
		public double GetCoolDownTime()
		{
			if (this.manager.working)
			{
				if (this.cooldownEvent == null)
				{
					return 0.0;
				}
				if (this.cooldownEvent.state == EventLifeCircle.DEATH)
				{
					return 0.0;
				}
				return this.manager.timeEventManager.GetEventRemainTime(this.cooldownEvent);
			}
			else
			{
				double elapsedSeconds = (double)(ServerTimerTool.ServerUtcNow - this.lastCastUTCTime) / 1000.0;
				if (elapsedSeconds >= this.coolDownTime)
				{
					return 0.0;
				}
				return this.coolDownTime - elapsedSeconds;
			}
		}

		public virtual void OrderUpdate()
		{
		}

		public EngineHero beginTarget
		{
			get;
			private set;
		}

		public double startSkillTime
		{
			get;
			private set;
		}

		public long startSkillServerUtcTime
		{
			get;
			private set;
		}

		/// <summary>
		/// startTime counts as seconds already elapsed in the skill. The cooldown starts here at
		/// the beginning rather than at the end. The state becomes BEFORE before the owner turns,
		/// and BeginSkill0 is scheduled for the rest of the before phase. For example, beforeTime
		/// 0.5 and startTime 0.2 schedule BeginSkill0 in 0.3 seconds.
		/// </summary>
		public virtual void BeginSkill(EngineHero beginTarget, double startTime = 0.0)
		{
			this.ResetReady();
			this.owner.InCreaseAutoNomalIndex();
			this.startSkillTime = startTime;
			this.startSkillServerUtcTime = ServerTimerTool.ServerUtcNow;
			this.mp_changed = this.modelData.mpChange;
			this.anger_changed = this.modelData.angerChange;
			this.hasHitTarget = false;
			if (this.onPreStartEffectEvent != null)
			{
				this.onPreStartEffectEvent(this.owner, this);
			}
			this.skillingState = EngienSkill.SkillingSate.BEFORE;
			this.insertStage = EngienSkill.InsertStage.Before;
			// Clears the hero's clicked skill and stamps the cast time before the phases start, so
			// the hero's skill manager sees this skill as started even if BeginSkill0 runs at
			// once.
			this.owner.heroSkillManager.clickedSkillId = -1;
			this.owner.heroSkillManager.lastCastSkillTimer = this.manager.currentTimer;
			this.beginTarget = beginTarget;
			this.CorrectSkillDirection(beginTarget);
			if (this.beforeTimeEvent != null)
			{
				this.manager.timeEventManager.Delete(this.beforeTimeEvent);
			}
			// When the before phase is already over, or exactly used up (the delay is then 0),
			// BeginSkill0 runs in this call without a timer.
			if (this.startSkillTime > this.beforeTime)
			{
				this.BeginSkill0();
			}
			else
			{
				double beforeDelay = this.beforeTime - this.startSkillTime;
				if (beforeDelay > 0.0)
				{
					this.beforeTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.BeginSkill0), beforeDelay, false);
				}
				else
				{
					this.BeginSkill0();
				}
			}
			// A TerminateSkill adds one count each of SUPER_PABODY and IMMUNITY_STUN for its whole
			// run. EndSkill and Interrupt take the same counts off, so every begin must end in one
			// of the two.
			if (this.modelData.kind == (int)CysaVel.SkillKindEnum.TerminateSkill)
			{
				this.owner.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.SUPER_PABODY, 1.0);
				this.owner.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.IMMUNITY_STUN, 1.0);
			}
			if (this.onPostStartEffectEvent != null)
			{
				this.onPostStartEffectEvent(this.owner, this);
			}
			// The owner and the export util are told after the state, target and facing are set,
			// and before the costs are paid in BeginSkillExport.
			this.owner.BeginSkillEvent(this);
			this.manager.exportDataUtil.ExportBeginSkill(this, this.startSkillTime);
			this.BeginSkillExport();
		}

		/// <summary>
		/// Pays the cast costs once per use, unless the owner is computed from the server. A
		/// useSkillNoMpRate roll can waive the MP cost entirely, and UseSkillDescMpRate then cuts
		/// it. Both records share one batch, which is pushed only if at least one cost was
		/// exported.
		/// </summary>
		protected virtual void BeginSkillExport()
		{
			if (this.owner.CaculateFromServer)
			{
				return;
			}
			EngineExportOnceData engineExportOnceData = null;
			if (this.mp_changed < 0.0)
			{
				engineExportOnceData = this.manager.engineOnceDataUtil.CreateOnceData(this);
				if (this.owner.randomUtil.value <= this.owner.heroAttribtueManager.useSkillNoMpRate && this.mp_changed < 0.0)
				{
					this.mp_changed = 0.0;
				}
				// For example, a cost of -50 with UseSkillDescMpRate 0.3 becomes -35. A rate of
				// 1.5 clamps the factor to 0, so nothing is paid.
				this.mp_changed *= Mathf.Max(0f, (float)(1.0 - this.owner.heroAttribtueManager.UseSkillDescMpRate));
				ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
				exportValue.Init(this.owner, this.owner, this.mp_changed, ExportValueClass.MP, HpInfSpecialType.SKILL);
				this.manager.DoExportData(exportValue, engineExportOnceData);
				this.mp_changed = 0.0;
			}
			if (this.anger_changed < 0.0)
			{
				if (engineExportOnceData == null)
				{
					engineExportOnceData = this.manager.engineOnceDataUtil.CreateOnceData(this);
				}
				// Anger cost is only waived by the useBigNoAngleRate roll. It is never scaled
				// down.
				if (this.owner.randomUtil.value <= this.owner.heroAttribtueManager.useBigNoAngleRate && this.anger_changed < 0.0)
				{
					this.anger_changed = 0.0;
				}
				ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
				exportValue.Init(this.owner, this.owner, this.anger_changed, ExportValueClass.ANGER, HpInfSpecialType.SKILL);
				this.manager.DoExportData(exportValue, engineExportOnceData);
				this.anger_changed = 0.0;
			}
			if (engineExportOnceData != null)
			{
				this.manager.engineOnceDataUtil.PushAndSaveBattleOnceData(engineExportOnceData);
			}
		}

		/// <summary>
		/// Starts the main phase. elapsed = startSkillTime - beforeTime is the time already spent
		/// in it. Old cast, move and after events are deleted before new ones are made. For
		/// example, beforeTime 0.5, startTime 0.9 and endTime 1.2 give elapsed 0.4 and EndSkill0 in
		/// 0.8. A cast at 0.3 is skipped, and a cast at 0.6 fires in 0.2.
		/// </summary>
		protected virtual void BeginSkill0()
		{
			this.skillingState = EngienSkill.SkillingSate.SKILLING;
			for (int i = 0; i < this.castEvents.Count; i++)
			{
				this.manager.timeEventManager.Delete(this.castEvents[i]);
			}
			this.castEvents.Clear();
			for (int j = 0; j < this.moveEvents.Count; j++)
			{
				this.manager.timeEventManager.Delete(this.moveEvents[j]);
			}
			this.moveEvents.Clear();
			if (this.afterTimeEvent != null)
			{
				this.manager.timeEventManager.Delete(this.afterTimeEvent);
			}
			// If the main phase is already over, no casts or moves are scheduled and the after
			// phase begins at once.
			if (this.startSkillTime - this.beforeTime >= this.endTime)
			{
				this.EndSkill0();
			}
			else
			{
				// A zero or negative elapsed time (no resume) schedules the full endTime.
				if (this.startSkillTime - this.beforeTime > 0.0 && this.startSkillTime - this.beforeTime < this.endTime)
				{
					double timer = this.endTime - (this.startSkillTime - this.beforeTime);
					this.afterTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndSkill0), timer, false);
				}
				else
				{
					this.afterTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndSkill0), this.endTime, false);
				}
				for (int k = 0; k < this.skillCasts.Count; k++)
				{
					if (this.startSkillTime - this.beforeTime <= this.skillCasts[k].releasetime)
					{
						// BeforeCast runs when the cast is scheduled, not when it fires, for every
						// cast whose release time has not passed.
						this.skillCasts[k].BeforeCast();
						TimeEnentHandler castEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.skillCasts[k].Cast), this.skillCasts[k].releasetime - Math.Max(0.0, this.startSkillTime - this.beforeTime), false);
						this.castEvents.Add(castEvent);
					}
				}
				for (int l = 0; l < this.moveCasts.Count; l++)
				{
					if (this.startSkillTime - this.beforeTime <= this.moveCasts[l].movetime)
					{
						TimeEnentHandler moveEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.moveCasts[l].Move), this.moveCasts[l].movetime - Math.Max(0.0, this.startSkillTime - this.beforeTime), false);
						this.moveEvents.Add(moveEvent);
					}
				}
			}
			// Insert-window events are timed from the start of the main phase with the full insert
			// times. They are not shortened by elapsed time, and they are made even when EndSkill0
			// already ran above.
			this.startInsertEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.StartCouldInsert), this.startInsertTime, false);
			this.endInsertEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndCouldInsert), this.endInstertTime, false);
		}

		private void EndCouldInsert()
		{
			this.canInsertNormal = false;
			this.insertStage = EngienSkill.InsertStage.End;
		}

		private void StartCouldInsert()
		{
			this.insertStage = EngienSkill.InsertStage.Insert;
			this.canInsertNormal = true;
		}

		/// <summary>
		/// Same catch-up rule as BeginSkill0, applied to the after phase. The time past the main
		/// phase is startSkillTime - beforeTime - endTime. For example, with 0.1 already past and
		/// afterTime 0.4, EndSkill is scheduled in 0.3. If nothing is past, the full afterTime is
		/// used, and an afterTime of 0 or less ends the skill at once.
		/// </summary>
		protected virtual void EndSkill0()
		{
			this.skillingState = EngienSkill.SkillingSate.AFTER;
			if (this.endTimeEvent != null)
			{
				this.manager.timeEventManager.Delete(this.endTimeEvent);
			}
			if (this.startSkillTime - this.beforeTime - this.endTime >= this.afterTime)
			{
				this.EndSkill();
				return;
			}
			if (this.startSkillTime - this.beforeTime - this.endTime > 0.0 && this.startSkillTime - this.beforeTime - this.endTime < this.afterTime)
			{
				double afterDelay = this.afterTime - (this.startSkillTime - this.beforeTime - this.endTime);
				if (afterDelay > 0.0)
				{
					this.endTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndSkill), afterDelay, false);
				}
				else
				{
					this.EndSkill();
				}
				return;
			}
			if (this.afterTime > 0.0)
			{
				this.endTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndSkill), this.afterTime, false);
			}
			else
			{
				this.EndSkill();
			}
		}

		/// <summary>
		/// Normal end of a use. The pre-end handler sees the state before END. Every cast gets
		/// EndCast, the hero goes back to IDLE, the TerminateSkill counts added in BeginSkill are
		/// taken off, and the post-end handler runs last, after the end is exported.
		/// </summary>
		protected virtual void EndSkill()
		{
			if (this.onPreEndEffectEvent != null)
			{
				this.onPreEndEffectEvent(this.owner, this);
			}
			this.skillingState = EngienSkill.SkillingSate.END;
			this.owner.heroInterface.OnSkillEnd(this);
			for (int i = 0; i < this.skillCasts.Count; i++)
			{
				this.skillCasts[i].EndCast();
			}
			this.owner.heroInterface.SwitchState(HeroState.IDLE);
			if (this.modelData.kind == (int)CysaVel.SkillKindEnum.TerminateSkill)
			{
				this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.SUPER_PABODY, 1.0);
				this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.IMMUNITY_STUN, 1.0);
			}
			this.owner.EndSkillEvent(this);
			this.manager.exportDataUtil.ExportEndSkill(this);
			if (this.onPostEndEffectEvent != null)
			{
				this.onPostEndEffectEvent(this.owner, this);
			}
		}

		/// <summary>
		/// Stops the skill at once. It sets END, ends all casts and deletes the pending cast, move
		/// and phase events. It does not switch the hero to IDLE or run the end handlers. The
		/// cooldown and insert-window events are kept, so the cooldown from BeginSkill still runs.
		/// accord is only passed to the export.
		/// </summary>
		public virtual void Interrupt(bool accord = false)
		{
			this.skillingState = EngienSkill.SkillingSate.END;
			for (int i = 0; i < this.skillCasts.Count; i++)
			{
				this.skillCasts[i].EndCast();
			}
			for (int j = 0; j < this.castEvents.Count; j++)
			{
				this.manager.timeEventManager.Delete(this.castEvents[j]);
			}
			this.castEvents.Clear();
			for (int k = 0; k < this.moveEvents.Count; k++)
			{
				this.manager.timeEventManager.Delete(this.moveEvents[k]);
			}
			this.moveEvents.Clear();
			this.manager.timeEventManager.Delete(this.beforeTimeEvent);
			this.manager.timeEventManager.Delete(this.afterTimeEvent);
			this.manager.timeEventManager.Delete(this.endTimeEvent);
			if (this.modelData.kind == (int)CysaVel.SkillKindEnum.TerminateSkill)
			{
				this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.SUPER_PABODY, 1.0);
				this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.IMMUNITY_STUN, 1.0);
			}
			this.owner.InterruptSkillEvent(this);
			this.manager.exportDataUtil.ExportInterruptSkill(this, accord);
		}

		/// <summary>
		/// currentCast is set before Casting is called, then the Cast0 hook runs. The base Cast0 is
		/// empty.
		/// </summary>
		public void Cast(SkillCast skillRelease)
		{
			this.currentCast = skillRelease;
			this.currentCast.Casting();
			this.Cast0(skillRelease);
		}

		protected virtual void Cast0(SkillCast skillRelease)
		{
		}

		/// <summary>
		/// Public entry that only forwards to the Project0 hook. The base hook is empty.
		/// </summary>
		public void Project(SkillCast skillRelease)
		{
			this.Project0(skillRelease);
		}

		protected virtual void Project0(SkillCast skillRelease)
		{
		}

		public void PassitiveTrigger(PassitiveTrigger trigger, PassitiveAction action)
		{
			this.PassitiveTrigger0(trigger, action);
		}

		/// <summary>
		/// The base version just starts the action with the trigger. Overrides decide whether and
		/// how it starts.
		/// </summary>
		protected virtual void PassitiveTrigger0(PassitiveTrigger trigger, PassitiveAction action)
		{
			action.ActionStart(trigger);
		}

		public void Move(MoveCast moveRelease)
		{
			this.Move0(moveRelease);
		}

		/// <summary>
		/// Self-move of the caster, exported only when the move has a positive duration. Speed is
		/// width/duration, so width 3 over 0.5 seconds gives 6. The direction is the owner's facing
		/// when the move fires. accord true marks it as the caster's own move, unlike the false set
		/// in ExportPassitiveMove.
		/// </summary>
		protected virtual void Move0(MoveCast moveRelease)
		{
			if (moveRelease.modelData.duration > 0.0)
			{
				EngineExportOnceData engineExportOnceData = this.manager.engineOnceDataUtil.CreateOnceData(moveRelease);
				double speed = (moveRelease.modelData.duration != 0.0) ? (moveRelease.modelData.width / moveRelease.modelData.duration) : 0.0;
				ExportSkillMoveValue exportSkillMoveValue = this.manager.poolUtil.Spwan<ExportSkillMoveValue>();
				exportSkillMoveValue.Init(this.owner, this.owner, speed, ExportValueClass.SKILL_MOVE, HpInfSpecialType.None);
				exportSkillMoveValue.duration = moveRelease.modelData.duration;
				exportSkillMoveValue.moveDir = this.owner.Forward;
				exportSkillMoveValue.cameraSprint = moveRelease.modelData.cameraSprint;
				exportSkillMoveValue.isPurch = (moveRelease.modelData.puncture == 1);
				exportSkillMoveValue.accord = true;
				this.manager.DoExportData(exportSkillMoveValue, engineExportOnceData);
				this.manager.engineOnceDataUtil.PushAndSaveBattleOnceData(engineExportOnceData);
			}
		}

		/// <summary>
		/// One batch per release. Pre-release handler, Export0 hook, hits, buffs and summons all
		/// write into the same batch before it is pushed, and the post-release handler runs after
		/// the push. Nothing happens when the owner is computed from the server.
		/// </summary>
		public void Export(SkillCast sr, List<EngineHero> targets, Vector3 effectPos)
		{
			if (this.owner.CaculateFromServer)
			{
				return;
			}
			if (this.onPreReleaseEvent != null)
			{
				this.onPreReleaseEvent(targets, this, sr);
			}
			EngineExportOnceData engineExportOnceData = this.manager.engineOnceDataUtil.CreateOnceData(sr);
			this.Export0(sr, targets, ref engineExportOnceData, effectPos);
			this.ExportHit(sr, targets, ref engineExportOnceData, effectPos);
			this.ExportBuff(sr, targets, ref engineExportOnceData, effectPos);
			this.ExportSummon(sr, targets, ref engineExportOnceData, effectPos);
			this.manager.engineOnceDataUtil.PushAndSaveBattleOnceData(engineExportOnceData);
			if (this.onPostReleaseEvent != null)
			{
				this.onPostReleaseEvent(targets, this, sr);
			}
		}

		protected virtual void Export0(SkillCast sr, List<EngineHero> targets, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
		}

		/// <summary>
		/// Each summon template is cloned once per live, non-missing target and placed at that
		/// target. With an empty target list, one clone per summon is placed at effectPos. When
		/// every target is dead or missing, nothing is summoned.
		/// </summary>
		protected virtual void ExportSummon(SkillCast boc, List<EngineHero> attackTargets, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			for (int i = 0; i < boc.summons.Count; i++)
			{
				if (attackTargets.Count > 0)
				{
					for (int j = 0; j < attackTargets.Count; j++)
					{
						if (attackTargets[j] != null && !attackTargets[j].isDead && !attackTargets[j].heroAttribtueManager.isMissing)
						{
							EngineSummon engineSummon = boc.summons[i].Clone();
							engineSummon.SummonBorn(attackTargets[j].LocalPosition, ref onceData, attackTargets[j]);
						}
					}
				}
				else
				{
					EngineSummon engineSummon = boc.summons[i].Clone();
					engineSummon.SummonBorn(effectPos, ref onceData, null);
				}
			}
		}

		/// <summary>
		/// Damage numbers are worked out once per release. For example, defaultFactorNumber 1.2,
		/// growUpFactorNumber 0.1 and level 3 give 1.2+0.1*2 = 1.4. The checks run in order: miss,
		/// then block, then damage. A release with both numbers at 0 skips them but still applies
		/// ExportMoveState. The owner is never hit by its own release.
		/// </summary>
		protected void ExportHit(SkillCast boc, List<EngineHero> attackTargets, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			AttackType attackType = (AttackType)boc.modelData.exportType;
			double factorDamage = boc.modelData.defaultFactorNumber + boc.modelData.growUpFactorNumber * (this.level - 1);
			double flatDamage = boc.modelData.defaultNum + boc.modelData.growUpNumber * (this.level - 1);
			for (int i = 0; i < attackTargets.Count; i++)
			{
				if (attackTargets[i] != null && !attackTargets[i].IsInValid)
				{
					if (attackTargets[i] != this.owner)
					{
						if (factorDamage != 0.0 || flatDamage != 0.0)
						{
							bool blocked = false;
							// Only a NORMAL target holding a shield weapon can block. from points
							// from the attacker to the target. Vector3.Angle gives 0 to 180, so
							// the test passes when the angle is above 135. For example, a target
							// facing the attacker head-on gives 180 and blocks, while a hit from
							// behind gives 0.
							if (attackTargets[i].heroAttribtueManager.shieldWeaponHold && attackTargets[i].speState == SpeState.NORMAL)
							{
								Vector3 from = attackTargets[i].LocalPosition - this.owner.LocalPosition;
								from.y = 0f;
								float facingAngle = Vector3.Angle(from, attackTargets[i].Forward);
								if (facingAngle > 135f && facingAngle < 225f)
								{
									blocked = true;
								}
							}
							// Miss chance is the target's dodge against the owner's career minus
							// the owner's hit against the target's career. For example, dodge 0.3
							// and hit 0.1 miss when the roll is below 0.2. A chance of zero or
							// less never misses.
							double missChance = attackTargets[i].heroAttribtueManager.dodgeRadio.GetvalforCaree(this.owner.modelData.careerId) - this.owner.heroAttribtueManager.hitRadio.GetvalforCaree(attackTargets[i].modelData.careerId);
							if (this.owner.randomUtil.value < missChance)
							{
								ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
								exportValue.Init(this.owner, attackTargets[i], 0.0, ExportValueClass.DEMAGE, HpInfSpecialType.Miss);
								this.manager.DoExportData(exportValue, onceData);
							}
							else if (blocked)
							{
								ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
								// A blocked hit exports only a SHIELDWEAPON record with the fixed
								// value -100 and no damage or hit reaction.
								exportValue.Init(this.owner, attackTargets[i], -100.0, ExportValueClass.SHIELDWEAPON, HpInfSpecialType.None);
								this.manager.DoExportData(exportValue, onceData);
							}
							else if (attackType == AttackType.PHY || attackType == AttackType.MAG)
							{
								this.ExportDamage(boc, attackTargets[i], factorDamage, flatDamage, attackType, ref onceData, effectPos);
								this.ExportOtherState(boc, attackTargets[i], attackType, ref onceData, effectPos);
							}
						}
						this.ExportMoveState(boc, attackTargets[i], ref onceData, effectPos);
					}
				}
			}
		}

		/// <summary>
		/// A target whose AI is inactive takes nothing. Base damage is (attack + male bonus -
		/// defense, clamped at 0) * factor + flat. A useSkillNoDefenceRate roll drops the defense
		/// term. For example, attack 100, defense 60, factor 1.5 and flat 20 give 80. A +0.2 add
		/// and 0.1 sub ratio then give 88, and the gender and career terms and MinDamage are
		/// applied after that.
		/// </summary>
		protected virtual void ExportDamage(SkillCast boc, EngineHero target, double extraSkillAvPercent, double extraSkillAv, AttackType attackType, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			if (!target.AIActive)
			{
				return;
			}
			double damage = 0.0;
			double extraAttack = 0.0;
			if (target.modelData.gender == (int)CysaVel.GenderEnum.Male)
			{
				extraAttack = this.owner.heroAttribtueManager.extraAtkForMale;
			}
			if (this.owner.randomUtil.value <= this.owner.heroAttribtueManager.useSkillNoDefenceRate)
			{
				if (attackType == AttackType.PHY)
				{
					damage = (this.owner.heroAttribtueManager.attackPhysics.GetvalforCaree(target.modelData.careerId) + extraAttack) * extraSkillAvPercent + extraSkillAv;
				}
				else if (attackType == AttackType.MAG)
				{
					damage = (this.owner.heroAttribtueManager.attackMagic.GetvalforCaree(target.modelData.careerId) + extraAttack) * extraSkillAvPercent + extraSkillAv;
				}
			}
			else if (attackType == AttackType.PHY)
			{
				damage = Math.Max(0.0, this.owner.heroAttribtueManager.attackPhysics.GetvalforCaree(target.modelData.careerId) + extraAttack - target.heroAttribtueManager.defensePhysics.GetvalforCaree(this.owner.modelData.careerId)) * extraSkillAvPercent + extraSkillAv;
			}
			else if (attackType == AttackType.MAG)
			{
				damage = Math.Max(0.0, this.owner.heroAttribtueManager.attackMagic.GetvalforCaree(target.modelData.careerId) + extraAttack - target.heroAttribtueManager.defenseMagic.GetvalforCaree(this.owner.modelData.careerId)) * extraSkillAvPercent + extraSkillAv;
			}
			// The floor of 1 is applied before the ratios. Ratios that sum below zero are clamped,
			// so damage can still drop to 0 before MinDamage is added.
			damage = Math.Max(1.0, damage);
			double extraAddDamage = 0.0;
			if (target.modelData.gender == (int)CysaVel.GenderEnum.Male)
			{
				extraAddDamage = this.owner.heroAttribtueManager.extraAddDamageForMale;
			}
			damage *= Math.Max(0.0, 1.0 + this.owner.heroAttribtueManager.currentAddDamageRadio.GetvalforCaree(target.modelData.careerId) + extraAddDamage - target.heroAttribtueManager.currentSubDamageRadio.GetvalforCaree(this.owner.modelData.careerId));
			// The gender and career bonus of the owner against the target's matching resistance,
			// taken from the two helpers below.
			damage *= Math.Max(0.0, 1.0 + this.GetOwnerAttribtueVal(this.owner, target) - this.GetTargetAttribtueVal(this.owner, target));
			if (this.owner.objType == ObjType.PLAYER)
			{
				damage += this.owner.player.MinDamage;
			}
			else
			{
				damage += this.owner.MinDamage;
			}
			ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
			exportValue.Init(this.owner, target, damage, ExportValueClass.DEMAGE, HpInfSpecialType.None);
			// Parry chance is the target's withstand minus the owner's anti-withstand. The value
			// is reduced after Init, and the reduced value and the damage type are written back to
			// exportValue here.
			// The post-damage handlers get the record by ref and may replace it.
			double parryChance = target.heroAttribtueManager.withStood.GetvalforCaree(this.owner.modelData.careerId) - this.owner.heroAttribtueManager.aniWithStood.GetvalforCaree(target.modelData.careerId);
			if (this.owner.randomUtil.value < parryChance)
			{
				// For example, a withStoodSubDamageRadio of 0.4 leaves 60% of the damage. A value
				// of 1 or more clamps the factor to 0.
				damage *= Mathf.Max(0f, 1f - (float)target.heroAttribtueManager.withStoodSubDamageRadio.GetvalforCaree(this.owner.modelData.careerId));
				exportValue.Init(this.owner, target, damage, ExportValueClass.DEMAGE, HpInfSpecialType.Parry);
				exportValue.damageType = HpInfSpecialType.Parry;
			}
			this.manager.DoExportData(exportValue, onceData);
			// Runs after the record is exported, and gets the batch and the record by reference.
			if (this.onPostDamageEvent != null)
			{
				this.onPostDamageEvent(ref onceData, ref exportValue);
			}
		}

		/// <summary>
		/// Adds at most one gender term and one career term, chosen by the target. For example,
		/// against a female Tanker the result is addWomenDamage + addDefenseDamage. Genders and
		/// careers not listed add nothing.
		/// </summary>
		private double GetOwnerAttribtueVal(EngineHero owner, EngineHero target)
		{
			double addDamage = 0.0;
			if (target.modelData.gender == (int)CysaVel.GenderEnum.Female)
			{
				addDamage += owner.heroAttribtueManager.addWomenDamage.value;
			}
			else if (target.modelData.gender == (int)CysaVel.GenderEnum.Male)
			{
				addDamage += owner.heroAttribtueManager.addMenDamage.value;
			}
			if (target.modelData.careerId == (int)DictCareerEnum.Attacker)
			{
				addDamage += owner.heroAttribtueManager.addAttackerDamage.value;
			}
			else if (target.modelData.careerId == (int)DictCareerEnum.Controller)
			{
				addDamage += owner.heroAttribtueManager.addControlerDamage.value;
			}
			else if (target.modelData.careerId == (int)DictCareerEnum.Supporter)
			{
				addDamage += owner.heroAttribtueManager.addAssistDamage.value;
			}
			else if (target.modelData.careerId == (int)DictCareerEnum.Tanker)
			{
				addDamage += owner.heroAttribtueManager.addDefenseDamage.value;
			}
			return addDamage;
		}

		/// <summary>
		/// Mirror of GetOwnerAttribtueVal: the target's resistances are chosen by the owner's
		/// gender and career.
		/// </summary>
		private double GetTargetAttribtueVal(EngineHero owner, EngineHero target)
		{
			double subDamage = 0.0;
			if (owner.modelData.gender == (int)CysaVel.GenderEnum.Female)
			{
				subDamage += target.heroAttribtueManager.subWomenDamage.value;
			}
			else if (owner.modelData.gender == (int)CysaVel.GenderEnum.Male)
			{
				subDamage += target.heroAttribtueManager.subMenDamage.value;
			}
			if (owner.modelData.careerId == (int)DictCareerEnum.Attacker)
			{
				subDamage += target.heroAttribtueManager.subAttackerDamage.value;
			}
			else if (owner.modelData.careerId == (int)DictCareerEnum.Controller)
			{
				subDamage += target.heroAttribtueManager.subControlerDamage.value;
			}
			else if (owner.modelData.careerId == (int)DictCareerEnum.Supporter)
			{
				subDamage += target.heroAttribtueManager.subAssistDamage.value;
			}
			else if (owner.modelData.careerId == (int)DictCareerEnum.Tanker)
			{
				subDamage += target.heroAttribtueManager.subDefenseDamage.value;
			}
			return subDamage;
		}

		/// <summary>
		/// Runs for each target that took a PHY or MAG hit. The first such target in a use grants
		/// the positive MP change and fires onPostEffectDamageEvent. Every target then gets a hit
		/// reaction and may be pushed. Monsters turn to face the attacker, and a combo tick is
		/// exported when the owner belongs to the main player.
		/// </summary>
		protected void ExportOtherState(SkillCast boc, EngineHero target, AttackType attackType, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			if (!this.hasHitTarget)
			{
				this.hasHitTarget = true;
				if (this.mp_changed > 0.0)
				{
					ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
					exportValue.Init(this.owner, this.owner, this.mp_changed, ExportValueClass.MP, HpInfSpecialType.SKILL);
					this.manager.DoExportData(exportValue, onceData);
					this.mp_changed = 0.0;
				}
				if (this.onPostEffectDamageEvent != null)
				{
					this.onPostEffectDamageEvent(ref onceData);
				}
			}
			this.ExportSpeState(boc.modelData.height, boc, target, ref onceData);
			// Push speed is width/duration: width 4 over 0.5 seconds gives speed 8. The direction
			// is horizontal, away from effectPos. A target standing on effectPos normalizes to
			// zero and is pushed opposite its own facing.
			if (boc.modelData.duration > 0.0 && target.CouldeBeSkillMoveBySkill(boc) && boc.modelData.width > 0.0)
			{
				Vector3 knockbackDir = target.LocalPosition - effectPos;
				knockbackDir.y = 0f;
				knockbackDir = knockbackDir.normalized;
				if (knockbackDir == Vector3.zero)
				{
					knockbackDir = -target.Forward;
				}
				this.ExportPassitiveMove(boc.modelData.duration, boc.modelData.width / boc.modelData.duration, knockbackDir, target, ref onceData, boc.modelData.puncture != 0);
			}
			// A monster holding a shield weapon keeps its facing, so the block test in ExportHit
			// still uses the facing it had.
			if (target.LocalPosition != this.owner.LocalPosition && target.objType == ObjType.MONSTER && !target.heroAttribtueManager.shieldWeaponHold)
			{
				target.Forward = (this.owner.LocalPosition - target.LocalPosition).normalized;
			}
			// One COMBO record with value 1 per target hit, exported only when the owner belongs
			// to the main player's player.
			if (this.owner.player == this.manager.mainPlayerHero.player)
			{
				ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
				exportValue.Init(this.owner, this.owner, 1.0, ExportValueClass.COMBO, HpInfSpecialType.None);
				this.manager.DoExportData(exportValue, onceData);
			}
		}

		/// <summary>
		/// Exports a move forced on target, with the direction normalized here. accord false
		/// separates it from the caster's own move in Move0. isPurch is passed through from the
		/// caller.
		/// </summary>
		protected void ExportPassitiveMove(double duration, double speed, Vector3 dir, EngineHero target, ref EngineExportOnceData onceData, bool isPurch)
		{
			ExportSkillMoveValue exportSkillMoveValue = this.manager.poolUtil.Spwan<ExportSkillMoveValue>();
			exportSkillMoveValue.Init(this.owner, target, speed, ExportValueClass.SKILL_MOVE, HpInfSpecialType.None);
			exportSkillMoveValue.duration = duration;
			exportSkillMoveValue.moveDir = dir.normalized;
			exportSkillMoveValue.isPurch = isPurch;
			exportSkillMoveValue.accord = false;
			this.manager.DoExportData(exportSkillMoveValue, onceData);
		}

		/// <summary>
		/// Chooses the hit reaction and its duration. reactionTime is the length of the reaction: a delay
		/// plus a rise time plus the fall time sqrt(2h/g), where g is Gspeed. With h 2 and g 10 the
		/// fall takes sqrt(0.4), about 0.63.
		/// </summary>
		protected void ExportSpeState(double height, SkillCast castData, EngineHero target, ref EngineExportOnceData onceData)
		{
			// The five config values are read again on every call.
			float gravity = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.Gspeed);
			float littleUpNormalHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.LittleUpNormalHeight);
			float littleUpAttenuationHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.LittleUpAttenuationHeight);
			float bigUpNormalHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.BigUpNormalHeight);
			float bigUpAttenuationHeight = CysaVel.ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.BigUpAttenuationHeight);
			string hitAniRes = string.Empty;
			ExportValueClass eClass = ExportValueClass.NONE;
			// Default reaction time. The HIT_FLY branch below does not set its own reaction time,
			// so it keeps this value.
			double reactionTime = castData.modelData.floatUpTime + Mathf.Sqrt(2f * (float)castData.modelData.height / gravity);
			// Checks run in a fixed order: float, hit fly, big float, hit down, before-down,
			// after-down, then ordinary hit or an already floating target. Only the first match is
			// used. A target that matches none gets PABODY_HIT with time 0.
			if (target.CouldBeCauseFloatBySkill(castData))
			{
				// Re-floating a target already in the air. Height above ground adds the full
				// floatingHeiht up to the normal height. Above that, the addition shrinks by
				// sqrt(1 - excess) and is gone at 1 unit over the normal height. For example,
				// normal 1, above ground 1.75 and float 2 give 1.75+0.5*2 = 2.75, then capped at
				// the attenuation height.
				if (target.speState == SpeState.FLOAT)
				{
					float aboveGround = 0f;
					Vector3 groundPos = Vector3.zero;
					// If no ground is found under the target, aboveGround stays 0 and the target
					// counts as on the ground.
					if (CommonUtil.PositionOnMoveCollideValidate(target.LocalPosition, out groundPos))
					{
						aboveGround = target.LocalPosition.y - groundPos.y;
					}
					if (aboveGround <= littleUpNormalHeight)
					{
						height = aboveGround + (float)castData.modelData.floatingHeiht;
					}
					else
					{
						float excess = aboveGround - littleUpNormalHeight;
						if (excess > 1f)
						{
							excess = 1f;
						}
						height = aboveGround + Mathf.Sqrt(1f - excess) * (float)castData.modelData.floatingHeiht;
					}
					if (height > littleUpAttenuationHeight)
					{
						height = littleUpAttenuationHeight;
					}
					// A re-float uses floatingUpTime, while the first float below uses
					// floatUpTime.
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatingUpTime + Mathf.Sqrt(2f * (float)height / gravity);
				}
				else
				{
					height = castData.modelData.height;
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatUpTime + Mathf.Sqrt(2f * (float)castData.modelData.height / gravity);
				}
				eClass = ExportValueClass.FLOAT;
			}
			else if (target.CouldBeCauseHitFlyBySkill(castData))
			{
				eClass = ExportValueClass.HIT_FLY;
				height = castData.modelData.height;
			}
			else if (target.CouldBeCauseFloat2BySkill(castData))
			{
				// Same rule as the small float, using the big-float normal and attenuation
				// heights.
				if (target.speState == SpeState.FLOAT_BIG)
				{
					float aboveGround = 0f;
					Vector3 groundPos = Vector3.zero;
					if (CommonUtil.PositionOnMoveCollideValidate(target.LocalPosition, out groundPos))
					{
						aboveGround = target.LocalPosition.y - groundPos.y;
					}
					if (aboveGround <= bigUpNormalHeight)
					{
						height = aboveGround + (float)castData.modelData.floatingHeiht;
					}
					else
					{
						float excess = aboveGround - bigUpNormalHeight;
						if (excess > 1f)
						{
							excess = 1f;
						}
						height = aboveGround + Mathf.Sqrt(1f - excess) * (float)castData.modelData.floatingHeiht;
					}
					if (height > bigUpAttenuationHeight)
					{
						height = bigUpAttenuationHeight;
					}
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatingUpTime + Mathf.Sqrt(2f * (float)height / gravity);
				}
				else
				{
					height = castData.modelData.height;
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatUpTime + Mathf.Sqrt(2f * (float)castData.modelData.height / gravity);
				}
				eClass = ExportValueClass.FLOAT_BIG;
			}
			else if (target.CouldBeHitDownBySkill(castData))
			{
				// A hit down lasts only floatUpTime, and height keeps the value passed in.
				reactionTime = castData.modelData.floatUpTime;
				eClass = ExportValueClass.HIT_DOWN;
			}
			else if (target.CouldBeBebeforDownBySkill(castData))
			{
				reactionTime = castData.modelData.floatUpTime;
				// The final reaction time here is the length of the target's down_2 animation.
				reactionTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(target.modelData.resoureName, "down_2").animLength;
				eClass = ExportValueClass.DOWN_BEFORE;
			}
			else if (target.CouldBeAfterDownBySkill(castData))
			{
				reactionTime = castData.modelData.floatUpTime;
				// The final reaction time here is the length of the target's down animation.
				reactionTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(target.modelData.resoureName, "down").animLength;
				eClass = ExportValueClass.DOWN_AFTER;
			}
			else if (target.CouldBeCauseHitBySkill(castData) || target.speState == SpeState.FLOAT)
			{
				if (castData.modelData.beHitAnimationName.Count > 0)
				{
					// Picks one hit animation with UnityEngine.Random, not owner.randomUtil. The
					// integer overload excludes the upper bound, so every index in the list can be
					// chosen.
					int index = UnityEngine.Random.Range(0, castData.modelData.beHitAnimationName.Count);
					hitAniRes = castData.modelData.beHitAnimationName[index];
				}
				reactionTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(target.modelData.resoureName, hitAniRes).animLength;
				// The target's current state refines the class. A floating target is floated again
				// with the same height rule as above, a downed target stays down, and a HIT_DOWN
				// target gets NORMAL_HIT with only the fall time.
				switch (target.speState)
				{
				case SpeState.FLOAT:
				{
					eClass = ExportValueClass.FLOAT;
					float aboveGround = 0f;
					Vector3 groundPos = Vector3.zero;
					if (CommonUtil.PositionOnMoveCollideValidate(target.LocalPosition, out groundPos))
					{
						aboveGround = target.LocalPosition.y - groundPos.y;
					}
					if (aboveGround <= littleUpNormalHeight)
					{
						height = aboveGround + (float)castData.modelData.floatingHeiht;
					}
					else
					{
						float excess = aboveGround - littleUpNormalHeight;
						if (excess > 1f)
						{
							excess = 1f;
						}
						height = aboveGround + Mathf.Sqrt(1f - excess) * (float)castData.modelData.floatingHeiht;
					}
					if (height > littleUpAttenuationHeight)
					{
						height = littleUpAttenuationHeight;
					}
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatingUpTime + Mathf.Sqrt(2f * (float)height / gravity);
					break;
				}
				case SpeState.FLOAT_BIG:
				{
					eClass = ExportValueClass.FLOAT_BIG;
					float aboveGround = 0f;
					Vector3 groundPos = Vector3.zero;
					if (CommonUtil.PositionOnMoveCollideValidate(target.LocalPosition, out groundPos))
					{
						aboveGround = target.LocalPosition.y - groundPos.y;
					}
					if (aboveGround <= bigUpNormalHeight)
					{
						height = aboveGround + (float)castData.modelData.floatingHeiht;
					}
					else
					{
						float excess = aboveGround - bigUpNormalHeight;
						if (excess > 1f)
						{
							excess = 1f;
						}
						height = aboveGround + Mathf.Sqrt(1f - excess) * (float)castData.modelData.floatingHeiht;
					}
					if (height > bigUpAttenuationHeight)
					{
						height = bigUpAttenuationHeight;
					}
					reactionTime = castData.modelData.delatyUpTime + castData.modelData.floatingUpTime + Mathf.Sqrt(2f * (float)height / gravity);
					break;
				}
				case SpeState.HIT_FLY:
					eClass = ExportValueClass.HIT_FLY;
					reactionTime = castData.modelData.floatUpTime + Mathf.Sqrt(2f * (float)castData.modelData.height / gravity);
					height = castData.modelData.height;
					break;
				case SpeState.HIT_DOWN:
					eClass = ExportValueClass.NORMAL_HIT;
					reactionTime = Mathf.Sqrt(2f * (float)castData.modelData.height / gravity);
					break;
				case SpeState.AFTER_DOWN:
				{
					eClass = ExportValueClass.DOWN_AFTER;
					reactionTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(target.modelData.resoureName, "down").animLength;
					break;
				}
				case SpeState.BEFORE_DOWN:
				{
					eClass = ExportValueClass.DOWN_BEFORE;
					reactionTime = DictDataManager.Instance.dictHeroAnimation.GetHeroAniModel(target.modelData.resoureName, "down_2").animLength;
					break;
				}
				// Targets in any other state keep NORMAL_HIT and the hit animation length.
				default:
					eClass = ExportValueClass.NORMAL_HIT;
					break;
				}
			}
			else
			{
				reactionTime = 0.0;
				eClass = ExportValueClass.PABODY_HIT;
			}
			// One record per target carries the chosen class, reaction time, hit animation and
			// height.
			ExportValue exportValue = this.manager.poolUtil.Spwan<ExportValue>();
			exportValue.Init(this.owner, target, reactionTime, eClass, HpInfSpecialType.None);
			exportValue.hitAniRes = hitAniRes;
			exportValue.height = height;
			this.manager.DoExportData(exportValue, onceData);
		}

		/// <summary>
		/// Shortcut run with no phases: SKILLING at once and a single EndSpaceSkill after
		/// skillTime, which is the sum of all three phases. It schedules no casts, moves, cooldown
		/// or handlers.
		/// </summary>
		internal void CastSpaceSkill()
		{
			this.skillingState = EngienSkill.SkillingSate.SKILLING;
			this.endTimeEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.EndSpaceSkill), this.skillTime, false);
			this.manager.exportDataUtil.ExportBeginSkill(this, 0.0);
		}

		/// <summary>
		/// Ends a run started by CastSpaceSkill without ending casts or calling handlers.
		/// </summary>
		protected virtual void EndSpaceSkill()
		{
			this.skillingState = EngienSkill.SkillingSate.END;
			this.owner.heroInterface.SwitchState(HeroState.IDLE);
			this.manager.exportDataUtil.ExportEndSkill(this);
		}

		/// <summary>
		/// The caster's dash toward its target runs only while the caster is not out of control.
		/// The target's pull toward the caster runs only when the target can be moved and the move
		/// type is LAQU; every other target move type returns early. With a speed value, a move
		/// lasts endTime - releasetime. Otherwise it lasts selfTargetMoveDuration, and distance 6
		/// over 0.3 seconds gives speed 20.
		/// </summary>
		protected virtual void ExportMoveState(SkillCast boc, EngineHero target, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			if (!this.owner.heroAttribtueManager.IsOutOfController)
			{
				switch ((MoveLogicType)boc.modelData.selfMoveType)
				{
				case MoveLogicType.CHONGCHI_BACK:
				{
					// CHONGCHI_BACK passes both radii negated, while CHONGCHI_FRONT passes them as
					// they are. A zero vector skips the move.
					Vector3 moveVec = CommonUtil.GetDistance(this.owner.LocalPosition, -this.owner.radius, target.LocalPosition, -target.radius);
					moveVec.y = 0f;
					if (moveVec != Vector3.zero)
					{
						if (boc.hasSpeedVal)
						{
							this.ExportPassitiveMove(this.endTime - boc.modelData.releasetime, boc.selfTargetMoveSpeed, moveVec, this.owner, ref onceData, true);
						}
						else
						{
							this.ExportPassitiveMove(boc.selfTargetMoveDuration, moveVec.magnitude / boc.selfTargetMoveDuration, moveVec, this.owner, ref onceData, true);
						}
					}
					break;
				}
				case MoveLogicType.CHONGCHI_FRONT:
				{
					Vector3 moveVec = CommonUtil.GetDistance(this.owner.LocalPosition, this.owner.radius, target.LocalPosition, target.radius);
					moveVec.y = 0f;
					if (moveVec != Vector3.zero)
					{
						if (boc.hasSpeedVal)
						{
							this.ExportPassitiveMove(this.endTime - boc.modelData.releasetime, boc.selfTargetMoveSpeed, moveVec, this.owner, ref onceData, true);
						}
						else
						{
							this.ExportPassitiveMove(boc.selfTargetMoveDuration, moveVec.magnitude / boc.selfTargetMoveDuration, moveVec, this.owner, ref onceData, true);
						}
					}
					break;
				}
				}
			}
			if (target.CouldeBeSkillMoveBySkill(boc))
			{
				MoveLogicType moveLogicType = (MoveLogicType)boc.modelData.targetMoveType;
				if (moveLogicType != MoveLogicType.LAQU)
				{
					return;
				}
				// The vector runs from the target to the owner, so the target is pulled toward the
				// caster.
				Vector3 pullVec = CommonUtil.GetDistance(target.LocalPosition, target.radius, this.owner.LocalPosition, this.owner.radius);
				pullVec.y = 0f;
				if (pullVec != Vector3.zero)
				{
					if (boc.hasSpeedVal)
					{
						this.ExportPassitiveMove(this.endTime - boc.modelData.releasetime, boc.selfTargetMoveSpeed, pullVec, target, ref onceData, true);
					}
					else
					{
						this.ExportPassitiveMove(boc.selfTargetMoveDuration, pullVec.magnitude / boc.selfTargetMoveDuration, pullVec, target, ref onceData, true);
					}
				}
			}
		}

		/// <summary>
		/// With addHitBuffRadio exactly 1, every buff lands on every live, non-missing target.
		/// Otherwise each buff rolls against 4*(buffLv² + 10000)/(targetLv² + 10000) - 3 plus
		/// addHitBuffRadio. For example, equal levels give 1, and buff level 0 against target level
		/// 100 gives -1.
		/// </summary>
		protected void ExportBuff(SkillCast sr, List<EngineHero> targets, ref EngineExportOnceData onceData, Vector3 effectPos)
		{
			if (targets == null)
			{
				CysaVel.LogFact.Inst().LogMsg(" targets is null! owner=" + sr.owner);
				return;
			}
			if (sr.modelData.addHitBuffRadio == 1)
			{
				for (int i = 0; i < targets.Count; i++)
				{
					if (targets[i] != null && !targets[i].isDead && !targets[i].heroAttribtueManager.isMissing)
					{
						// hits runs parallel to sr.buffers by index, and LoadBuffer reads it by
						// the same index.
						List<bool> hits = new List<bool>();
						for (int j = 0; j < sr.buffers.Count; j++)
						{
							hits.Add(true);
						}
						this.LoadBuffer(sr, sr.buffers, targets[i], hits, ref onceData);
					}
				}
				return;
			}
			double hitChance = 0.0;
			for (int k = 0; k < targets.Count; k++)
			{
				if (targets[k] != null && !targets[k].isDead && !targets[k].heroAttribtueManager.isMissing)
				{
					List<bool> hits = new List<bool>();
					for (int l = 0; l < sr.buffers.Count; l++)
					{
						hitChance = 4.0 * (double)(sr.buffers[l].level * sr.buffers[l].level + 10000) / (double)(targets[k].level * targets[k].level + 10000) - 3.0;
						if (this.owner.randomUtil.value <= hitChance + sr.modelData.addHitBuffRadio)
						{
							hits.Add(true);
						}
						else
						{
							hits.Add(false);
						}
					}
					this.LoadBuffer(sr, sr.buffers, targets[k], hits, ref onceData);
				}
			}
		}

		/// <summary>
		/// hit must hold at least one entry per buffer. A buffer that rolled true is still refused
		/// by the matching benefit, harmful or special immunity, by full buff immunity, by PHY or
		/// MAG immunity for buffClass 0, by a full layer count, or by stun immunity for control
		/// buffs. Group rules unload conflicting buffs before the clone is loaded.
		/// </summary>
		protected virtual void LoadBuffer(SkillCast sr, List<EngineBuff> baseBuffers, EngineHero target, List<bool> hit, ref EngineExportOnceData onceData)
		{
			if (baseBuffers == null)
			{
				return;
			}
			int hitIndex = -1;
			for (int i = 0; i < baseBuffers.Count; i++)
			{
				hitIndex++;
				if (hit[hitIndex])
				{
					if (baseBuffers[i].modelData.benefitType != (int)BenefitType.BENEFIT || !target.heroAttribtueManager.isImmuneBenefitBuff)
					{
						if (baseBuffers[i].modelData.benefitType != (int)BenefitType.HARMFUL || !target.heroAttribtueManager.isImmuneHarmfulBuff)
						{
							if (baseBuffers[i].modelData.benefitType != (int)BenefitType.SPECIAL || !target.heroAttribtueManager.isImmuneSpecialBufff)
							{
								if (!target.heroAttribtueManager.isImmuneBufff)
								{
									if (baseBuffers[i].modelData.buffClass != 0 || ((sr.modelData.exportType != (int)AttackType.PHY || !target.heroAttribtueManager.ImmnunePhyBuff) && (sr.modelData.exportType != (int)AttackType.MAG || !target.heroAttribtueManager.ImmuneMagBuff)))
									{
										if (!this.IsMaxLayerNum(baseBuffers[i], target))
										{
											bool canLoad = true;
											bool isControl = baseBuffers[i].HasControlInf();
											if (target.heroAttribtueManager.IsImmunityStun && isControl)
											{
												canLoad = false;
											}
											if (canLoad)
											{
												target.heroBuffManager.GroupRuleUnloadBuff(baseBuffers[i], ref onceData);
												EngineBuff engineBuff = baseBuffers[i].Clone();
												if (isControl)
												{
													// Control buffs get a duration factor from the
													// target's ControlTimeRate before loading.
													engineBuff.AddDurationFactor(target.heroAttribtueManager.GetBufferInflunceTypeVal(BufferInfluenceType.ControlTimeRate));
												}
												engineBuff.LoadBuffer(this.owner, target, ref onceData);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// A maxLayerCount of 0 means no limit. Otherwise the buff is full once the target's layer
		/// count reaches the maximum. For example, maximum 3 and current 3 gives true.
		/// </summary>
		private bool IsMaxLayerNum(EngineBuff bb, EngineHero bc)
		{
			return bb.modelData.maxLayerCount != 0 && bc.heroBuffManager.GetCurBuffLayerNum(bb.modelData.id) >= bb.modelData.maxLayerCount;
		}

		public void Ready()
		{
			if (!this.unUse)
			{
				this.Ready0();
			}
		}

		/// <summary>
		/// Rebuilds the cooldown from the clock. For example, cdTime 8 with 3 seconds since the
		/// last cast is ready in 5. A skill never cast (lastCastUTCTime 0) with a positive
		/// startCDTime waits that initial time. Otherwise a skill past its cooldown is ready at
		/// once. Triggers are readied after that.
		/// </summary>
		protected virtual void Ready0()
		{
			if (this.cooldownEvent != null)
			{
				this.manager.timeEventManager.Delete(this.cooldownEvent);
			}
			this.isReady = false;
			double num = (double)(ServerTimerTool.ServerUtcNow - this.lastCastUTCTime) / 1000.0;
			if (num >= this.coolDownTime)
			{
				if (this.modelData.startCDTime > 0.0 && this.lastCastUTCTime == 0L)
				{
					this.cooldownEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.SetReady), this.modelData.startCDTime, false);
				}
				else
				{
					this.SetReady();
				}
			}
			else
			{
				num = this.coolDownTime - num;
				this.cooldownEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.SetReady), num, false);
			}
			foreach (HeroSkillTalet talet in this.talets)
			{
				talet.Ready();
			}
		}

		public void Clear()
		{
			if (!this.unUse)
			{
				this.Clear0();
			}
		}

		/// <summary>
		/// Full reset. Triggers and casts are cleared, the state goes back to NONE and Before, and
		/// every pending timer event is deleted, including the cooldown and insert events that
		/// Interrupt keeps.
		/// </summary>
		protected virtual void Clear0()
		{
			foreach (HeroSkillTalet talet in this.talets)
			{
				talet.Clear();
			}
			foreach (SkillCast skillCast in this.skillCasts)
			{
				skillCast.Clear();
			}
			this.isReady = false;
			this.skillingState = EngienSkill.SkillingSate.NONE;
			this.insertStage = EngienSkill.InsertStage.Before;
			foreach (TimeEnentHandler castEvent in this.castEvents)
			{
				this.manager.timeEventManager.Delete(castEvent);
			}
			this.castEvents.Clear();
			foreach (TimeEnentHandler moveEvent in this.moveEvents)
			{
				this.manager.timeEventManager.Delete(moveEvent);
			}
			this.moveEvents.Clear();
			this.manager.timeEventManager.Delete(this.beforeTimeEvent);
			this.manager.timeEventManager.Delete(this.afterTimeEvent);
			this.manager.timeEventManager.Delete(this.endTimeEvent);
			this.manager.timeEventManager.Delete(this.cooldownEvent);
			this.manager.timeEventManager.Delete(this.startInsertEvent);
			this.manager.timeEventManager.Delete(this.endInsertEvent);
		}

		/// <summary>
		/// Runs the casts and moves again from the start, using their table release and move times,
		/// without changing phase state. Old cast and move events are deleted first. ResetReady
		/// then restarts the cooldown.
		/// </summary>
		public virtual void ExtraCast(HeroSkillTalet skillTalet)
		{
			for (int i = 0; i < this.castEvents.Count; i++)
			{
				this.manager.timeEventManager.Delete(this.castEvents[i]);
			}
			this.castEvents.Clear();
			for (int j = 0; j < this.moveEvents.Count; j++)
			{
				this.manager.timeEventManager.Delete(this.moveEvents[j]);
			}
			this.moveEvents.Clear();
			for (int k = 0; k < this.skillCasts.Count; k++)
			{
				this.skillCasts[k].BeforeCast();
				TimeEnentHandler castEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.skillCasts[k].Cast), this.skillCasts[k].modelData.releasetime, false);
				this.castEvents.Add(castEvent);
			}
			for (int l = 0; l < this.moveCasts.Count; l++)
			{
				TimeEnentHandler moveEvent = this.manager.timeEventManager.CreateEvent(new EventCallback(this.moveCasts[l].Move), this.moveCasts[l].modelData.movetime, false);
				this.moveEvents.Add(moveEvent);
			}
			this.ResetReady();
		}

		public virtual void AddBattleOnceCastData(CysaVel.PB.BattleOneCastData data)
		{
		}

		/// <summary>
		/// Unless the skill looks forward, the owner turns horizontally toward a target other than
		/// itself. A target on the same spot leaves the facing as it is. Without such a target, the
		/// owner uses logicTargetDir when it is not zero.
		/// </summary>
		protected void CorrectSkillDirection(EngineHero beginTarget)
		{
			if (this.modelData.directionType != (int)DirectionType.LOOK_FORWARD)
			{
				if (this.owner != beginTarget && beginTarget != null)
				{
					Vector3 toTarget = beginTarget.LocalPosition - this.owner.LocalPosition;
					toTarget.y = 0f;
					if (toTarget == Vector3.zero)
					{
						return;
					}
					this.owner.Forward = new Vector3(toTarget.x, 0f, toTarget.z);
				}
				else if (this.owner.logicTargetDir != Vector3.zero)
				{
					this.owner.Forward = this.owner.logicTargetDir;
				}
			}
		}

		public List<EngineHero> GetTargets(SelectTargetStrategy select, SkillCast sc)
		{
			return null;
		}

		/// <summary>
		/// Returns the first active cast with this release id, or null.
		/// </summary>
		public SkillCast GetSkillCastByID(int id)
		{
			foreach (SkillCast skillCast in this.skillCasts)
			{
				if (skillCast.modelData.id == id)
				{
					return skillCast;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches only the table-built casts, so casts added later are not found here.
		/// </summary>
		public SkillCast GetDefaultSkillCastByID(int id)
		{
			foreach (SkillCast skillCast in this.defaultSkillCasts)
			{
				if (skillCast.modelData.id == id)
				{
					return skillCast;
				}
			}
			return null;
		}

		public MoveCast GetSkillMoveByID(int id)
		{
			foreach (MoveCast moveCast in this.moveCasts)
			{
				if (moveCast.modelData.id == id)
				{
					return moveCast;
				}
			}
			return null;
		}

		public void AddSkillCast(SkillCast cast)
		{
			this.skillCasts.Add(cast);
			this.UpdateCastOrder();
		}

		/// <summary>
		/// Removes only the first cast with the id, and relinks the order only when one was found.
		/// </summary>
		public void DeleteSkillCast(int dict_releaseID)
		{
			int index = this.skillCasts.FindIndex((SkillCast skillCast) => skillCast.modelData.id == dict_releaseID);
			if (index >= 0)
			{
				this.skillCasts.RemoveAt(index);
				this.UpdateCastOrder();
			}
		}

		/// <summary>
		/// Links each cast to the one before it and marks the final cast as IsLastCast.
		/// IsLastDamageCast goes to the last cast whose table row has any nonzero damage number.
		/// For example, with casts A and B dealing damage and C dealing none, C is last and B is
		/// the last damage cast.
		/// </summary>
		public void UpdateCastOrder()
		{
			if (this.skillCasts.Count > 0)
			{
				this.skillCasts[0].preCast = null;
				for (int i = 1; i < this.skillCasts.Count; i++)
				{
					this.skillCasts[i].preCast = this.skillCasts[i - 1];
					this.skillCasts[i].IsLastCast = false;
					this.skillCasts[i].IsLastDamageCast = false;
				}
				this.skillCasts[this.skillCasts.Count - 1].IsLastCast = true;
				this.skillCasts[this.skillCasts.Count - 1].IsLastDamageCast = false;
				for (int j = this.skillCasts.Count - 1; j >= 0; j--)
				{
					if (this.skillCasts[j].dict_model.defaultFactorNumber != 0.0 || this.skillCasts[j].dict_model.growUpFactorNumber != 0.0 || this.skillCasts[j].dict_model.defaultNum != 0.0 || this.skillCasts[j].dict_model.growUpNumber != 0.0)
					{
						this.skillCasts[j].IsLastDamageCast = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Full length of one use: before phase, main phase and after phase, each already divided
		/// by skillTimeFactor.
		/// </summary>
		public double skillTime
		{
			get
			{
				return this.beforeTime + this.endTime + this.afterTime;
			}
		}

		/// <summary>
		/// For example, a beforceTime of 0.6 with factor 1.5 gives 0.4.
		/// </summary>
		public double beforeTime
		{
			get
			{
				return this.modelData.beforceTime / this.skillTimeFactor;
			}
		}

		public double endTime
		{
			get
			{
				return this.modelData.animationTime / this.skillTimeFactor;
			}
		}

		public double afterTime
		{
			get
			{
				return this.modelData.afterTime / this.skillTimeFactor;
			}
		}

		public double startInsertTime
		{
			get
			{
				return this.modelData.startInsertTime / this.skillTimeFactor;
			}
		}

		public double endInstertTime
		{
			get
			{
				return this.modelData.endInstertTime / this.skillTimeFactor;
			}
		}

		/// <summary>
		/// Table cooldown times the factor, plus the flat extension. ResetReady, Ready0 and
		/// GetCoolDownTime use this value.
		/// </summary>
		protected double coolDownTime
		{
			get
			{
				return this.modelData.cdTime * this.coolDownFactor + this.coolDownExtendValue;
			}
		}

		/// <summary>
		/// An unchanged value is ignored. A negative value is logged and keeps the old factor.
		/// Otherwise a pending cooldown gets the ratio new/old, so going from 1.0 to 0.5 passes
		/// 0.5. When the old factor is 0, the ratio passed is 0.
		/// </summary>
		public double CoolDownFactor
		{
			get
			{
				return this.coolDownFactor;
			}
			set
			{
				if (this.coolDownFactor != value)
				{
					if (value < 0.0)
					{
						if (Debug.logger.logEnabled)
						{
							CysaVel.LogFact.Inst().LogError("coolDownFactor <=0," + value);
						}
					}
					else
					{
						if (this.cooldownEvent != null)
						{
							double timeFactor = 0.0;
							if (this.coolDownFactor != 0.0)
							{
								timeFactor = value / this.coolDownFactor;
							}
							this.manager.timeEventManager.ChangeEventRemainFactor(this.cooldownEvent, timeFactor);
						}
						this.coolDownFactor = value;
					}
				}
			}
		}

		/// <summary>
		/// A pending cooldown gets the difference between new and old added. For example, going
		/// from 2 to 5 adds 3 seconds. With no pending cooldown, only the stored value changes.
		/// </summary>
		public double CoolDownExtendValue
		{
			get
			{
				return this.coolDownExtendValue;
			}
			set
			{
				if (this.coolDownExtendValue != value)
				{
					if (this.cooldownEvent != null)
					{
						double extra = value - this.coolDownExtendValue;
						this.manager.timeEventManager.AddEventRemainTime(this.cooldownEvent, extra);
					}
					this.coolDownExtendValue = value;
				}
			}
		}

		/// <summary>
		/// Works only while a cooldown event exists. The time goes onto that event and a check
		/// record with coolDownChange is exported. coolDownTime itself does not change.
		/// </summary>
		public void AddCoolDownTime(double timer)
		{
			if (this.cooldownEvent != null)
			{
				this.manager.timeEventManager.AddEventRemainTime(this.cooldownEvent, timer);
				EngineExportOnceData engineExportOnceData = this.manager.engineOnceDataUtil.CreateOnceData(this);
				engineExportOnceData.coolDownChange = timer;
				this.manager.battleTypeInterface.ExportEngineCheckData(engineExportOnceData);
			}
		}

		/// <summary>
		/// Durations are divided by the factor, so pending events are scaled by old/new. Going from
		/// 1 to 2 passes 0.5 and halves what is left. The before, after and end events and the cast
		/// and move events are rescaled. The cooldown and insert events are left as they are.
		/// </summary>
		public double SkillTimeFactor
		{
			get
			{
				return this.skillTimeFactor;
			}
			set
			{
				if (this.skillTimeFactor != value)
				{
					double timeFactor = this.skillTimeFactor / value;
					this.skillTimeFactor = value;
					if (this.beforeTimeEvent != null)
					{
						this.manager.timeEventManager.ChangeEventRemainFactor(this.beforeTimeEvent, timeFactor);
					}
					if (this.afterTimeEvent != null)
					{
						this.manager.timeEventManager.ChangeEventRemainFactor(this.afterTimeEvent, timeFactor);
					}
					if (this.endTimeEvent != null)
					{
						this.manager.timeEventManager.ChangeEventRemainFactor(this.endTimeEvent, timeFactor);
					}
					if (this.castEvents != null)
					{
						for (int i = 0; i < this.castEvents.Count; i++)
						{
							this.manager.timeEventManager.ChangeEventRemainFactor(this.castEvents[i], timeFactor);
						}
					}
					if (this.moveEvents != null)
					{
						for (int j = 0; j < this.moveEvents.Count; j++)
						{
							this.manager.timeEventManager.ChangeEventRemainFactor(this.moveEvents[j], timeFactor);
						}
					}
				}
			}
		}

		/// <summary>
		/// Index 1 adds to the pre chain and 2 to the post chain. Any other index returns false.
		/// Delegate.Combine appends, so a handler added twice runs twice.
		/// </summary>
		public bool AddStartSkillEffectHandler(int index, SkillEffectHandler handler)
		{
			bool result;
			if (index == 1)
			{
				this.onPreStartEffectEvent = (SkillEffectHandler)Delegate.Combine(this.onPreStartEffectEvent, handler);
				result = true;
			}
			else if (index == 2)
			{
				this.onPostStartEffectEvent = (SkillEffectHandler)Delegate.Combine(this.onPostStartEffectEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns false for a bad index or an empty chain. Otherwise it returns true even when the
		/// handler was not in the chain, since Delegate.Remove then leaves the chain unchanged.
		/// </summary>
		public bool RemoveStartSkillEffectHandler(int index, SkillEffectHandler handler)
		{
			bool result;
			if (index == 1 && this.onPreStartEffectEvent != null)
			{
				this.onPreStartEffectEvent = (SkillEffectHandler)Delegate.Remove(this.onPreStartEffectEvent, handler);
				result = true;
			}
			else if (index == 2 && this.onPostStartEffectEvent != null)
			{
				this.onPostStartEffectEvent = (SkillEffectHandler)Delegate.Remove(this.onPostStartEffectEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool AddEndSkillEffectHandler(int index, SkillEffectHandler handler)
		{
			bool result;
			if (index == 1)
			{
				this.onPreEndEffectEvent = (SkillEffectHandler)Delegate.Combine(this.onPreEndEffectEvent, handler);
				result = true;
			}
			else if (index == 2)
			{
				this.onPostEndEffectEvent = (SkillEffectHandler)Delegate.Combine(this.onPostEndEffectEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool RemoveEndSkillEffectHandler(int index, SkillEffectHandler handler)
		{
			bool result;
			if (index == 1 && this.onPreEndEffectEvent != null)
			{
				this.onPreEndEffectEvent = (SkillEffectHandler)Delegate.Remove(this.onPreEndEffectEvent, handler);
				result = true;
			}
			else if (index == 2 && this.onPostEndEffectEvent != null)
			{
				this.onPostEndEffectEvent = (SkillEffectHandler)Delegate.Remove(this.onPostEndEffectEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool AddReleaseHandler(int index, SkillReleaseHandler handler)
		{
			bool result;
			if (index == 1)
			{
				this.onPreReleaseEvent = (SkillReleaseHandler)Delegate.Combine(this.onPreReleaseEvent, handler);
				result = true;
			}
			else if (index == 2)
			{
				this.onPostReleaseEvent = (SkillReleaseHandler)Delegate.Combine(this.onPostReleaseEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool RemoveReleaseHandler(int index, SkillReleaseHandler handler)
		{
			bool result;
			if (index == 1 && this.onPreReleaseEvent != null)
			{
				this.onPreReleaseEvent = (SkillReleaseHandler)Delegate.Remove(this.onPreReleaseEvent, handler);
				result = true;
			}
			else if (index == 2 && this.onPostReleaseEvent != null)
			{
				this.onPostReleaseEvent = (SkillReleaseHandler)Delegate.Remove(this.onPostReleaseEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool AddDamageHandler(int index, SkillReleaseDamageHandler handler)
		{
			bool result;
			if (index == 1)
			{
				this.onPreDamageEvent = (SkillReleaseDamageHandler)Delegate.Combine(this.onPreDamageEvent, handler);
				result = true;
			}
			else if (index == 2)
			{
				this.onPostDamageEvent = (SkillReleaseDamageHandler)Delegate.Combine(this.onPostDamageEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool RemoveDamageHandler(int index, SkillReleaseDamageHandler handler)
		{
			bool result;
			if (index == 1 && this.onPreDamageEvent != null)
			{
				this.onPreDamageEvent = (SkillReleaseDamageHandler)Delegate.Remove(this.onPreDamageEvent, handler);
				result = true;
			}
			else if (index == 2 && this.onPostDamageEvent != null)
			{
				this.onPostDamageEvent = (SkillReleaseDamageHandler)Delegate.Remove(this.onPostDamageEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool AddEffectDamageHandler(int index, SkillEffectReleaseDamageHandler handler)
		{
			bool result;
			if (index == 1)
			{
				this.onPreEffectDamageEvent = (SkillEffectReleaseDamageHandler)Delegate.Combine(this.onPreEffectDamageEvent, handler);
				result = true;
			}
			else if (index == 2)
			{
				this.onPostEffectDamageEvent = (SkillEffectReleaseDamageHandler)Delegate.Combine(this.onPostEffectDamageEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public bool RemoveEffectDamageHandler(int index, SkillEffectReleaseDamageHandler handler)
		{
			bool result;
			if (index == 1 && this.onPreEffectDamageEvent != null)
			{
				this.onPreEffectDamageEvent = (SkillEffectReleaseDamageHandler)Delegate.Remove(this.onPreEffectDamageEvent, handler);
				result = true;
			}
			else if (index == 2 && this.onPostEffectDamageEvent != null)
			{
				this.onPostEffectDamageEvent = (SkillEffectReleaseDamageHandler)Delegate.Remove(this.onPostEffectDamageEvent, handler);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Raises level, which ExportHit reads directly. The call is passed on to the table-built
		/// casts, all moves and all triggers. Casts added through AddSkillCast are not levelled
		/// here.
		/// </summary>
		public virtual void LevelUp(int addlev)
		{
			this.level += addlev;
			foreach (SkillCast skillCast in this.defaultSkillCasts)
			{
				skillCast.LevelUp(addlev);
			}
			foreach (MoveCast moveCast in this.moveCasts)
			{
				moveCast.LevelUp(addlev);
			}
			foreach (HeroSkillTalet talet in this.talets)
			{
				talet.LevelUp(addlev);
			}
		}
	}
}
