/*
 * Drives the locally controlled hero's state machine. Each OrderUpdate runs UpdateState, and the
 * Update handlers chosen through SwitchState move the hero by stick direction, by task position or
 * toward a target. CheckWhatTodo picks the next state when there is nothing else to do. Skills are
 * cast on request through requestSkillId, or automatically in auto battle, with targets found by
 * GetConditionDetectionEnemy. Position reports are throttled by preSendTime against the scene's
 * msgSpace and sent at once whenever movement stops. The need-enemy error is shown at most once
 * per 2 of SceneManager time through lastErrorMsgTimer.
 */
using UnityEngine;


using CysaVel;

namespace Battle.Engine
{
	public class MMOMain:HeroInterface
	{

		public const double autoCheckAttackTime = 0.2;//自动攻击间隔时间

		/// <summary>
		/// Time since the last position report, accumulated from deltaTime. Reaching msgSpace
		/// triggers a send and a reset to 0.
		/// </summary>
		public double preSendTime = 0;
		public double lastAutoCheckAttackTime = 0;
		/// <summary>
		/// Position at the last report made by SwitchState or OnMoveLogicEnd; OnSkillEnd compares
		/// against it.
		/// </summary>
		private Vector3 lastPosition;

		private EngienSkill readySkill;

		private EngineHero targetHero;

		private float lastErrorMsgTimer=0f;

		/// <summary>
		/// Adds one PASSITION_PABODY influence, and Clear removes exactly one, so the two calls
		/// must stay paired.
		/// </summary>
		public override void Ready()
		{
			base.Ready();
			owner.heroAttribtueManager.AddInflunceTypeVal( BufferInfluenceType.PASSITION_PABODY, 1 );
			owner.collideDetectLayer = 3;
			owner.ignoreCollideDetectLayer = -3;
		}

		public override void OrderUpdate()
		{
			this.UpdateState();
		}

		public override void Clear()
		{
			owner.heroAttribtueManager.DescInflunceTypeVal( BufferInfluenceType.PASSITION_PABODY, 1 );
			base.Clear();
		}

		public override void SwitchState( HeroState stateType )
		{
			switch( stateType )
			{
				case HeroState.MANUAL_RUN:
				case HeroState.MOVE_TO_TARGET_POS:
				case HeroState.MOVE_TO_TARGET_HERO:
				case HeroState.MOVE_TO_TASK_POS:
					// Seeding preSendTime with msgSpace makes the first update of a move state
					// report at once. For example, with msgSpace 0.2 and deltaTime 0.033, the
					// first frame reaches 0.233 and sends, and sends then follow roughly every
					// seventh frame.
					this.preSendTime = SceneManager.Instance.sceneConfigData.msgSpace;
					this.lastPosition = this.owner.LocalPosition;
					break;
			}
			base.SwitchState( stateType );
		}

		/// <summary>
		/// Priority order is a pending task position, then a skill cast, then stick input, then
		/// walking toward an auto-detected enemy. Returns false to stay in the current state.
		/// </summary>
		public override bool CheckWhatTodo()
		{
			if( this.owner.localPathTaskPos != Vector3.zero )
			{
				this.SwitchState( HeroState.MOVE_TO_TASK_POS );
				return true;
			}

			this.readySkill = null;
			this.targetHero = null;

			if (this.CheckWhatSkillTodo (out this.targetHero, out this.readySkill))
			{
				return true;
			}

			//有指定移动方向 且能移动 设置状态为手动移动状态
			if(this.owner.logicTargetDir != Vector3.zero && owner.heroAttribtueManager.CanMove) 
			{
				this.SwitchState( HeroState.MANUAL_RUN );
				return true;
			}

			// Only the auto path in CheckWhatSkillTodo can leave both values set after it returns
			// false. That means an enemy was found within defaultEyeSpace but nothing was cast, so
			// the hero walks to it.
			if(this.readySkill!=null&&this.targetHero!=null && owner.heroAttribtueManager.CanMove)
			{
				this.owner.ConditionTarget = targetHero;
				this.SwitchState( HeroState.MOVE_TO_TARGET_HERO );//攻击目标
				return true;
			}
			return false;
		}
		public bool CheckWhatSkillTodo(out EngineHero targetHero, out EngienSkill readySkill)
		{
			readySkill = null;
			targetHero = null;

			// A requested skill takes the manual path and never falls back to auto selection in
			// the same call.
			if (this.owner.heroSkillManager.requestSkillId > 0)
			{
				return this.ManualCheckSkillWhatToDo();
			}
			// Auto selection runs only while the room is in main-hero auto battle and there is no
			// stick input.
			if( this.owner.manager.roomData.IsMainHeroAutoBattle && this.owner.logicTargetDir == Vector3.zero)
			{
				this.lastAutoCheckAttackTime = this.owner.idleTimer;
				return this.AutoCheckWhatSkillTodo(out targetHero, out readySkill);
			}
			return false;
		}


		public bool ManualCheckSkillWhatToDo()
		{
			EngienSkill manualReadySkill;
			if (this.owner.IsManualAnySkillReady( out manualReadySkill ))//有可以释放的技能
			{
				return ManualCastReadySkill (manualReadySkill);
			}
			return false;
		}

		/// <summary>
		/// Casts at an enemy within releaseRange if one is there; otherwise it casts untargeted
		/// when releaseNeedTarget is 0. If neither applies, it clears ConditionTarget and reports
		/// the error. Each cast calls BreakTotalAuto with skillTime + 2.
		/// </summary>
		private bool ManualCastReadySkill(EngienSkill readySkill)
		{
			bool findTarget = false;
			Vector3 moveDir;
			EngineHero targetHero;
			var detectEnemy = GetConditionDetectionEnemy (out moveDir, out targetHero, readySkill.modelData.releaseRange);
			if (detectEnemy)
			{
				this.owner.ConditionTarget = targetHero;
				this.owner.MainHeroCastSkill( readySkill, targetHero );
				this.owner.BreakTotalAuto( readySkill.skillTime + 2d );
				findTarget = true;
			}
			else
			{
				if (readySkill.modelData.releaseNeedTarget == 0)
				{
					this.owner.ConditionTarget = null;
					this.owner.MainHeroCastSkill( readySkill, null);
					this.owner.BreakTotalAuto( readySkill.skillTime + 2d );
					findTarget = true;
				}
				else
				{
					this.owner.ConditionTarget = null;
					if(SceneManager.Instance.time - lastErrorMsgTimer > 2)
					{
						lastErrorMsgTimer = SceneManager.Instance.time;
						this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common","needenemyskill"));
					}
					findTarget = false;
				}
			}
			return findTarget;
		}
		/// <summary>
		/// Searches within defaultEyeSpace rather than a skill range. IsMainHeroBotnAutoBattle
		/// allows any ready skill; otherwise only normal skills are tried.
		/// </summary>
		public bool AutoCheckWhatSkillTodo(out EngineHero targetHero, out EngienSkill readySkill)
		{
			readySkill = null;
			targetHero = null;
			bool findReadySkill = false;
			Vector3 moveDir;
			var detectEnemy = GetConditionDetectionEnemy (out moveDir, out targetHero, owner.defaultEyeSpace);
			if (detectEnemy)
			{
				if (this.owner.manager.roomData.IsMainHeroBotnAutoBattle)
				{
					findReadySkill = this.owner.IsAnySkillReady( moveDir, out readySkill );
				}
				else
				{
					findReadySkill = this.owner.IsNormalSkillReady( moveDir, out readySkill );
				}
				if(findReadySkill)
				{
					this.owner.ConditionTarget = targetHero;
					this.owner.MainHeroCastSkill( readySkill, targetHero );
					return true;
				}
				return false;
			}

			return false;
		}
		/// <summary>
		/// The y component of the direction is zeroed so the returned direction stays horizontal.
		/// </summary>
		public override bool GetConditionDetectionEnemy(out Vector3 moveDir,out EngineHero targetbc,double radius)
		{
			targetbc = null;
			Vector3 moveDirVec3 = Vector3.zero;
			targetbc = this.owner.GetConditinTargetEnemyInNavRange( out moveDirVec3, radius );
			if (targetbc == null)
			{
				moveDir = Vector3.zero;
				return false;
			}

			moveDirVec3.y = 0;
			moveDir = moveDirVec3;
			return true;
		}

		/// <summary>
		/// Chains into nextSkill only when all four hold: the current skill allows insertion,
		/// nextSkill is ready, its CastRadio is strictly above randomUtil.otherValue, and an enemy
		/// is within its releaseRange. Otherwise it does nothing.
		/// </summary>
		protected void UpdateAutoNextAttack( EngienSkill nextSkill )
		{
			if( this.owner.heroSkillManager.currentSkill.canInsertNormal	)
			{
				if( this.owner.IsSkillReady( nextSkill ) )
				{
					if( nextSkill.CastRadio >  this.owner.randomUtil.otherValue)
					{
						Vector3 moveDir;
						EngineHero targetHero;
						var detectEnemy = GetConditionDetectionEnemy (out moveDir, out targetHero, nextSkill.modelData.releaseRange);
						if(detectEnemy)
						{
							this.owner.MainHeroCastSkill( nextSkill, targetHero );
							return;
						}

					}
				}
			}
		}

		protected override void UpdateAttacking()
		{
			// While a task position is pending, the attack update is skipped entirely.
			if (this.owner.localPathTaskPos != Vector3.zero)
			{
				return;
			}
			this.preSendTime += this.owner.manager.deltaTime;

			/*******技能位移中 玩家操作产生的内容优先级最高****/
			if(this.owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_MOVEROTATION)
			{
				// During a skill that allows moving, stick input moves the hero and the position
				// is reported on the msgSpace throttle. COULD_ROTATION skills only turn.
				this.owner.ManualMove( this.owner.logicTargetDir , this.owner.manager.deltaTime);
				if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
				{
					this.preSendTime = 0;
					SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				}
			}else if(this.owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_ROTATION)
			{
				this.owner.ManualRotation(this.owner.logicTargetDir);
			}

			EngienSkill orderReadySkill ;
			if(this.owner.heroSkillManager.requestSkillId <= 0)//如果没有指定技能
			{
				if (this.owner.logicTargetDir != Vector3.zero && this.owner.heroSkillManager.currentSkill.canInsertNormal)
				{
					// Stick input cancels an insertable skill and returns to IDLE so movement can
					// take over.
					this.owner.Interrupt( true );
					this.SwitchState( HeroState.IDLE );
					return;
				}
				else if( this.owner.IsBotnAutoBattle )
				{
					// In Botn auto mode, an attack-kind skill may be followed by whatever
					// IsOrderSkillReady picks; otherwise the combo continues.
					if(this.owner.heroSkillManager.currentSkill.modelData.kind == (int)SkillKindEnum.Attack && this.owner.IsOrderSkillReady(Vector3.zero,out orderReadySkill))
					{
						UpdateAutoNextAttack( orderReadySkill );
					}
					else
					{
						UpdateAutoNextAttack(this.owner.heroSkillManager.GetNextComboSkill(this.owner.heroSkillManager.currentSkill));
					}
				}
				else if( this.owner.IsAutoBattle )
				{
					if(this.owner.heroSkillManager.currentSkill.modelData.kind == (int)SkillKindEnum.Attack)
					{
						UpdateAutoNextAttack(this.owner.heroSkillManager.GetNextComboSkill(this.owner.heroSkillManager.currentSkill));
					}
					else//挂机模式不处理技能
					{
						return;
					}
				}
				return;
			}


			//点击的技能
			EngienSkill requestSkill = this.owner.heroSkillManager.skills[this.owner.heroSkillManager.requestSkillId];
			//将要使用的技能
			EngienSkill readySkill;

			// The request belongs to the same combo chain as the running skill, so the next combo
			// step is used.
			if (requestSkill.modelData.concludeSkillId == this.owner.heroSkillManager.currentSkill.modelData.concludeSkillId)
			{
				readySkill = this.owner.heroSkillManager.GetNextComboSkill( this.owner.heroSkillManager.currentSkill );
			}
			else
			{
				//找到上一级的技能 能接combo就用combo技能 否则用第一个技能
				var lastSkillForIndex = this.owner.heroSkillManager.autoComboSkillIndex[requestSkill.modelData.concludeSkillId];
				// autoComboSkillIndex is read as a 1-based position, so index - 1 is the last
				// skill used in that chain. For example, 3 selects comboSkills[id][2], and the
				// value must be at least 1 here.
				EngienSkill lastSkill = this.owner.heroSkillManager.comboSkills[requestSkill.modelData.concludeSkillId][lastSkillForIndex - 1];
				if (lastSkill.canInsertNormal)
				{
					readySkill = this.owner.heroSkillManager.GetNextComboSkill( lastSkill );
				}
				else
				{
					// The last step cannot be chained, so the chain restarts at its first skill.
					readySkill = this.owner.heroSkillManager.comboSkills[requestSkill.modelData.concludeSkillId][0];
				}
			}
			// Casts only when the running skill is insertable, the chosen skill is ready and its
			// CastRadio exceeds randomUtil.otherValue.
			if( this.owner.heroSkillManager.currentSkill.canInsertNormal && this.owner.IsSkillReady( readySkill ) && readySkill.CastRadio > this.owner.randomUtil.otherValue)
			{
				ManualCastReadySkill (readySkill);
			}
			else
			{
				if( this.owner.IsAutoBattle == false )
				{
					// Outside auto battle, the click is dropped rather than kept for the next
					// update.
					this.owner.heroSkillManager.clickedSkillId = -1;
				}
			}
		}

		public override void UpdateManualRun()
		{
			// Stopping for any reason reports the position immediately instead of waiting for the
			// throttle.
			if( !this.owner.heroAttribtueManager.CanMove)
			{
				this.SwitchState( HeroState.IDLE );
				this.owner.BreakTotalAuto( 2 );//手动操作一直可以打断自动
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}
			if( this.owner.logicTargetDir == Vector3.zero)
			{
				this.SwitchState( HeroState.IDLE );
				this.owner.BreakTotalAuto( 2 );//手动操作一直可以打断自动
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );

				return;
			}
			/**** 技能预检测释放  处理选中自动技能后 原地释放然后开始手动操作的逻辑 ***/
			if(this.owner.IsPreDetectManualAnySkillReady(this.owner.heroSkillManager.requestSkillId,out this.readySkill))
			{
				if (this.readySkill.modelData.releaseNeedTarget == 0) {//释放不需要目标
					this.SwitchState( HeroState.IDLE );//攻击
					SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
					return;
				}
				else
				{
					Vector3 moveDir;
					bool detectEnemy = GetConditionDetectionEnemy (out moveDir, out targetHero, readySkill.modelData.releaseRange);
					if (detectEnemy)
					{
						this.SwitchState( HeroState.IDLE );//攻击
						SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
						return;
					}
					// A targeted skill has no enemy in range, so the click is dropped and running
					// continues below.
					this.owner.heroSkillManager.clickedSkillId = -1;
					if(SceneManager.Instance.time - lastErrorMsgTimer > 2)
					{
						lastErrorMsgTimer = SceneManager.Instance.time;
						this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common","needenemyskill"));
					}
				}
			}

			Vector3 lastPostion = this.owner.LocalPosition;
			this.owner.ManualMove( this.owner.logicTargetDir, this.owner.manager.deltaTime );
			// Position is reported each time msgSpace of deltaTime accumulates while running.
			this.preSendTime += this.owner.manager.deltaTime;
			if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
			{
				this.preSendTime = 0;
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
			}
		}

		/// <summary>
		/// 跑去任务给的坐标点
		/// </summary>
		public override void UpdateMoveToTaskPos()
		{
			// A cancel request, a cleared task position or lost movement each end the trip with an
			// immediate position report.
			if( this.owner.requestCancleLocalPathTaskPos == true)
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}
			if(this.owner.localPathTaskPos == Vector3.zero)
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}
			if( !this.owner.heroAttribtueManager.CanMove )
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}

			Vector3 lastPostion = this.owner.LocalPosition;
			// Stick input overrides the task path.
			if( this.owner.logicTargetDir != Vector3.zero )
			{
				this.SwitchState( HeroState.MANUAL_RUN );
				return;
			}
			/**** 技能预检测释放  处理选中自动技能后 原地释放然后开始手动操作的逻辑 ***/
			if(this.owner.IsPreDetectManualAnySkillReady(this.owner.heroSkillManager.requestSkillId,out this.readySkill))
			{
				if (this.readySkill.modelData.releaseNeedTarget == 0) {//释放不需要目标
					this.SwitchState( HeroState.IDLE );//攻击
					SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
					return;
				}
				else
				{
					Vector3 moveDir;
					bool detectEnemy = GetConditionDetectionEnemy (out moveDir, out targetHero, readySkill.modelData.releaseRange);
					if (detectEnemy)
					{
						this.SwitchState( HeroState.IDLE );//攻击
						SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
						return;
					}
					this.owner.heroSkillManager.clickedSkillId = -1;
					if(SceneManager.Instance.time - lastErrorMsgTimer > 2)
					{
						lastErrorMsgTimer = SceneManager.Instance.time;
						this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common","needenemyskill"));
					}
				}
			}

			// PathToPosition returns true on arrival, and only then is the trip reported done
			// through ExportMainHeroMoveToTargetPosDone.
			if ( this.owner.PathToPosition( this.owner.localPathTaskPos, this.owner.heroAttribtueManager.moveSpeed.value , this.owner.manager.deltaTime, false, this.owner.localPathTaskPosInterval ) )
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				this.owner.manager.exportDataUtil.ExportMainHeroMoveToTargetPosDone( this.owner );
			}
			else
			{
				this.preSendTime += this.owner.manager.deltaTime;
				if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
				{
					this.preSendTime = 0;
					SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				}
			}
		}

		public override void UpdateMoveToTargetHero()
		{
			// Chases ConditionTarget only during auto battle. Stick input, a missing or invalid
			// target, or lost movement ends the chase.
			if (null == owner) { 
				return;
			}
			if (null != owner.heroAttribtueManager && !this.owner.heroAttribtueManager.CanMove)
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}
			if( !this.owner.IsAutoBattle )
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}

			Vector3 lastPostion = this.owner.LocalPosition;
			if( this.owner.logicTargetDir != Vector3.zero )
			{
				this.SwitchState( HeroState.MANUAL_RUN );
				return;
			}
			if (this.owner.ConditionTarget == null)
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}
			if (this.owner.ConditionTarget.IsInValid)
			{
				this.SwitchState( HeroState.IDLE );
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
				return;
			}

			if(this.CheckWhatSkillTodo(out targetHero,out readySkill))//如果有技能可以释放
			{
				// The cast already happened inside CheckWhatSkillTodo, so nothing else runs this
				// update.
				return;
			}
			if (null != owner.heroAttribtueManager && null != owner.heroAttribtueManager.moveSpeed) {
				if (this.owner.PathToPosition (this.owner.ConditionTarget.LocalPosition, this.owner.heroAttribtueManager.moveSpeed.value,
					this.owner.manager.deltaTime)) {
					this.SwitchState (HeroState.IDLE);
					SceneNetSendManager.SendCSSceneMoveOperate (this.owner, this.owner.LocalPosition);
				}
			}
			// The throttle runs even on the frame the target is reached.
			this.preSendTime += this.owner.manager.deltaTime;
			if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
			{
				this.preSendTime = 0;
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
			}
		}
		internal override void EnterMoveToTargetPos()
		{
			// Pre-searches a path to localPathTaskPos on entering the state.
			if (null != owner && null != this.owner.pathTool)
			{
				this.owner.pathTool.PreSearchePath(this.owner.localPathTaskPos);
			}
		}
		internal override void EnterMoveToTargetHero()
		{
		}

		internal override void EnterManualRun()
		{
		}

		internal override void EnterIdle()
		{
			// Zeroed on idle; CheckWhatSkillTodo restamps it from idleTimer on each auto check.
			this.lastAutoCheckAttackTime = 0;
		}

		internal override void OnSkillEnd( EngienSkill endSkill )
		{
			// Reports only if the hero ended more than 0.1 away from lastPosition, so a skill that
			// did not move the hero sends nothing.
			if ( ( this.lastPosition - this.owner.LocalPosition ).magnitude > 0.1f )
			{
				SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
			}
		}


		internal override void OnMoveLogicEnd(HeroMoveLogicEvent moveLogicEvent)
		{
			// Only the end of the skill-driven move counts. The report waits until more than
			// msgSpace has passed since the last one.
			if (moveLogicEvent == this.owner.heroSkillMoveLogic)
			{
				if (this.preSendTime > SceneManager.Instance.sceneConfigData.msgSpace)
				{
					SceneNetSendManager.SendCSSceneMoveOperate( this.owner, this.owner.LocalPosition );
					this.lastPosition = this.owner.LocalPosition;
					this.preSendTime = 0;
				}
			}
		}
	}
}
