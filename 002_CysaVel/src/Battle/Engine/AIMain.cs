/*
 * Controller for the main hero. Each OrderUpdate first refreshes the condition target from the
 * room's enemy detection, then runs the state machine. When idle, CheckWhatTodo picks in priority
 * order: cast a skill (a manual request first, otherwise auto battle), run along the manual
 * direction input, chase a target that auto battle found but could not hit yet, or head for the
 * next order position or the follow target. The movement states repeat these checks on every tick
 * and fall back to IDLE when movement is blocked or the path call reports done. UpdateAttacking
 * decides whether to chain a combo or the requested skill while a skill is running.
 */
using UnityEngine;

using CysaVel;

namespace Battle.Engine
{
	public class AIMain : HeroInterface
	{
		/// <summary>
		/// Out-targets shared by CheckWhatTodo and the movement updates. They are cleared at the
		/// start of CheckWhatTodo so values from an earlier tick cannot cause a chase.
		/// </summary>
		private EngienSkill readySkill;
		private EngineHero targetHero;

		/// <summary>
		/// SceneManager time when the "needs an enemy" message was last shown, used to show it at
		/// most once every 2 time units.
		/// </summary>
		private float lastErrorMsgTimer;

		/// <summary>
		/// Distance to the next order position, as measured by CommonUtil.SqrtDistanceNoY, beyond
		/// which a hero with a follow target switches to FOLLOW.
		/// </summary>
		public float followDistance = 2;
		/// <summary>
		/// Stop distance passed to PathToPosition while following, so the hero halts short of the
		/// follow target.
		/// </summary>
		public float stayDistance = 1;

		public AIMain () : base ()
		{
			
		}

		public override void Ready ()
		{
			// base.Ready resets the collision layers to 0 and -1, so it must run before they are
			// set to 3 and 4 here.
			base.Ready ();
			// Adds one PASSITION_PABODY influence; Clear removes the same one, so the two must
			// stay paired.
			owner.heroAttribtueManager.AddInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			owner.collideDetectLayer = 3;
			owner.ignoreCollideDetectLayer = 4;
		}

		public override void OrderUpdate ()
		{
			// The target is corrected before the state update so that this tick's state logic sees
			// a valid target.
			CorrectConditionTarget ();
			UpdateState ();
		}

		public override void Clear ()
		{
			owner.heroAttribtueManager.DescInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			base.Clear ();
		}

		public override bool CheckWhatTodo ()
		{
			readySkill = null;
			targetHero = null;
			// A skill cast wins over movement; manual direction input wins over chasing; chasing
			// wins over moving to the next point.
			if (CheckWhatSkillTodo (out targetHero, out readySkill)) {
				return true;
			}
			if (owner.logicTargetDir != Vector3.zero && owner.heroAttribtueManager.CanMove) {
				SwitchState (HeroState.MANUAL_RUN);
				return true;
			}
			// Reached only when no skill was cast but the auto check left both a skill and a
			// target, so the hero walks to the target first.
			if (readySkill != null && targetHero != null && owner.heroAttribtueManager.CanMove) {
				owner.ConditionTarget = targetHero;
				SwitchState (HeroState.MOVE_TO_TARGET_HERO);
				return true;
			}
			// Moving on to the next point is considered only while the room reports no condition
			// enemy.
			if (!owner.manager.roomData.MainHeroHasConditionEnemyExist && CheckToMoveToNext ()) {
				return true;
			}
			return false;
		}

		public bool CheckToMoveToNext ()
		{
			//自动战斗的情况下才进行移动到下一个点
			if (!owner.IsAutoBattle) {
				return false;
			}
			// After PVE is over, no further move to a next point is started.
			if (owner.manager.pveOver) {
				return false;
			}
			if (owner.logicTargetDir != Vector3.zero) {
				return false;
			}
			if (!owner.heroAttribtueManager.CanMove) {
				return false;
			}
			// Next order position from the manager; whether to move is decided by the horizontal
			// distance to it.
			Vector3 postion = owner.manager.GetNextOrderPosition ();
			// With a follow target, the hero moves only when farther than followDistance and
			// otherwise stays idle without checking the exact position.
			if (followTarget != null) {
				if (CommonUtil.SqrtDistanceNoY (owner.LocalPosition, postion) > followDistance) {
					SwitchState (HeroState.FOLLOW);
					return true;
				} else {
					return false;
				}
			}
			// Without a follow target, any gap above 0.0001 counts as not arrived and starts
			// MOVE_TO_TARGET_POS.
			if (CommonUtil.SqrtDistanceNoY (owner.LocalPosition, postion) > 0.0001f) {
				SwitchState (HeroState.MOVE_TO_TARGET_POS);
				return true;
			}
			return false;
		}

		public bool CheckWhatSkillTodo (out EngineHero targetHero, out EngienSkill readySkill)
		{
			readySkill = null;
			targetHero = null;

			//有手动操作
			if (owner.heroSkillManager.requestSkillId > 0) {
				// The manual path never fills the out parameters, so they remain null and callers
				// will not start a chase.
				return ManualCheckSkillWhatToDo ();
			}

			//自动战斗
			if (owner.IsAutoBattle && owner.logicTargetDir == Vector3.zero) {
				// Auto skill checks run only when there is no direction input, so a player's
				// movement overrides auto casting.
				return AutoCheckWhatSkillTodo (out targetHero, out readySkill);
			}

			return false;
		}

		public bool ManualCheckSkillWhatToDo ()
		{
			EngienSkill readySkill = null;
			bool isReady = owner.IsManualAnySkillReady (out readySkill);
			if (isReady) {
				return ManualCastReadySkill (readySkill);
			}
			return false;
		}

		private bool ManualCastReadySkill (EngienSkill readySkill)
		{
			bool isCast = false;
			Vector3 distance = Vector3.zero;
			EngineHero target = null;
			// Looks for an enemy within the skill's releaseRange; if one is found it becomes the
			// condition target and receives the cast.
			bool hasTarget = GetConditionDetectionEnemy (out distance, out target, readySkill.modelData.releaseRange);
			if (hasTarget) {
				owner.ConditionTarget = target;
				owner.MainHeroCastSkill (readySkill, target);
				isCast = true;
			} else {
				// A releaseNeedTarget of 0 means the skill is cast with no target; any other value
				// requires a target.
				if (readySkill.modelData.releaseNeedTarget == 0) {
					//不需要目标
					owner.MainHeroCastSkill (readySkill, null);
					isCast = true;
				} else {
					//需要目标判定时不存在可释放的目标
					if (SceneManager.Instance.time - lastErrorMsgTimer > 2) {
						lastErrorMsgTimer = SceneManager.Instance.time;
						owner.manager.exportDataUtil.ExportErrorMsg (LanguageManager.Instance.GetText ("common", "needenemyskill"));
					}
					isCast = false;
				}
			}
			return isCast;
		}

		public bool AutoCheckWhatSkillTodo (out EngineHero targetHero, out EngienSkill readySkill)
		{
			readySkill = null;
			// targetHero is set to the condition target even when nothing is cast, which lets
			// CheckWhatTodo chase that target.
			targetHero = owner.ConditionTarget;
			bool b = false;
			if (owner.ConditionTarget != null) {
				// The distance passed on takes both heroes' radii into account.
				Vector3 distance = CommonUtil.GetDistance (owner.LocalPosition, owner.radius, owner.ConditionTarget.LocalPosition, owner.ConditionTarget.radius);
				// In IsBotnAutoBattle mode any ready skill may be chosen; otherwise only a normal
				// skill is checked.
				if (owner.IsBotnAutoBattle) {
					b = owner.IsAnySkillReady (distance, out readySkill);
				} else {
					b = owner.IsNormalSkillReady (distance, out readySkill);
				}
				if (b) {
					owner.MainHeroCastSkill (readySkill, owner.ConditionTarget);
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		}

		public void CorrectConditionTarget ()
		{
			//想检测范围修正目标
			if (owner.manager.roomData.MainHeroHasConditionEnemyExist) {
				if (owner.ConditionTarget == null) {
					Vector3 distance;
					// The search uses defaultEyeSpace as its radius and excludes no heroes.
					owner.ConditionTarget = owner.GetConditinTargetEnemy (out distance, owner.defaultEyeSpace, null);
				} else {
					if (owner.ConditionTarget.IsInValid) {
						Vector3 distance;
						owner.ConditionTarget = owner.GetConditinTargetEnemy (out distance, owner.defaultEyeSpace, null);
					}
				}
			} else if (owner.ConditionTarget != null) {
				owner.ConditionTarget = null;
			}
		}

		protected void UpdateAutoNextAttack (EngienSkill nextSkill)
		{
			// The next skill is chained only if the running skill allows insertion and the next
			// one is ready; it then has to pass the random roll, so a CastRadio of 0.7 against an
			// otherValue of 0.4 tries to cast, and against 0.8 it does not.
			if (owner.heroSkillManager.currentSkill.canInsertNormal && owner.IsSkillReady (nextSkill)) {
				if (nextSkill.CastRadio > owner.randomUtil.otherValue) {
					//检测检测范围内有没可攻击的目标才允许出手
					Vector3 moveDir;
					EngineHero targetbc;
					// The skill is cast only if an enemy is inside its releaseRange; otherwise the
					// current skill simply continues.
					bool predictSuccess = GetConditionDetectionEnemy (out moveDir, out targetbc, nextSkill.modelData.releaseRange);
					if (predictSuccess) {
						owner.ConditionTarget = targetbc;
						owner.MainHeroCastSkill (nextSkill, targetbc);
						return;
					}
				}
			}
		}

		protected override void UpdateAttacking ()
		{
			// While a skill is running, its directionType decides whether input moves and rotates
			// the hero, only rotates it, or is ignored.
			if (owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_MOVEROTATION) {
				owner.ManualMove (owner.logicTargetDir, owner.manager.deltaTime);
			} else if (owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_ROTATION) {
				owner.ManualRotation (owner.logicTargetDir);
			}
			//释放技能后期再根据预输入,按键情况选择是否瞬发下一个技能
			EngienSkill nextSkill = null;
			//没有预输入
			if (owner.heroSkillManager.requestSkillId <= 0) {
				//手动操作使终端挂机
				if (owner.logicTargetDir != Vector3.zero && owner.heroSkillManager.currentSkill.canInsertNormal) {
					// The skill is interrupted before switching to IDLE so that idle can start
					// manual running on its next check.
					owner.Interrupt (true);
					SwitchState (HeroState.IDLE);
					return;
				}
				//检测是否中断普攻来执行特殊技能
				if (owner.IsBotnAutoBattle) {
					// In IsBotnAutoBattle mode, a running Attack-kind skill may give way to a
					// ready order skill; otherwise the combo continues.
					if (owner.heroSkillManager.currentSkill.modelData.kind == (int)SkillKindEnum.Attack && owner.IsOrderSkillReady (Vector3.zero, out nextSkill)) {
						UpdateAutoNextAttack (nextSkill);
					} else {
						UpdateAutoNextAttack (owner.heroSkillManager.GetNextComboSkill (owner.heroSkillManager.currentSkill));
					}
				} else if (owner.IsAutoBattle) {
					//连接普攻
					if (owner.heroSkillManager.currentSkill.modelData.kind == (int)SkillKindEnum.Attack) {
						UpdateAutoNextAttack (owner.heroSkillManager.GetNextComboSkill (owner.heroSkillManager.currentSkill));
					} else {
						//特殊技能最后不自动插入
						return;
					}
				}
			} else {
				//预输入使
				EngienSkill requestSkill = owner.heroSkillManager.skills [owner.heroSkillManager.requestSkillId];
				EngienSkill radio100Skill;
				//判断连击是否与请求技能
				if (requestSkill.modelData.concludeSkillId == owner.heroSkillManager.currentSkill.modelData.concludeSkillId) {
					//如果是同一条就下一个技能
					radio100Skill = owner.heroSkillManager.GetNextComboSkill (owner.heroSkillManager.currentSkill);
				} else {
					//如果不是从头开始释放
					int combo_index = owner.heroSkillManager.autoComboSkillIndex [requestSkill.modelData.concludeSkillId];
					EngienSkill combo_skill = owner.heroSkillManager.comboSkills [requestSkill.modelData.concludeSkillId] [combo_index - 1];
					if (combo_skill.canInsertNormal) {
						radio100Skill = owner.heroSkillManager.GetNextComboSkill (combo_skill);
					} else {
						radio100Skill = owner.heroSkillManager.comboSkills [requestSkill.modelData.concludeSkillId] [0];
					}
				}
				// This uses the same gating as UpdateAutoNextAttack, but casts through
				// ManualCastReadySkill so that skills without a target can fire and the throttled
				// message can appear.
				if (owner.heroSkillManager.currentSkill.canInsertNormal && owner.IsSkillReady (radio100Skill) && radio100Skill.CastRadio > owner.randomUtil.otherValue) {
					ManualCastReadySkill (radio100Skill);
				} else {
					if (!owner.IsAutoBattle) {
						// Outside auto battle, a request that could not be chained is dropped by
						// clearing clickedSkillId.
						owner.heroSkillManager.clickedSkillId = -1;
					}
				}
			}
		}

		public override void UpdateManualRun ()
		{
			if (!owner.heroAttribtueManager.CanMove) {
				SwitchState (HeroState.IDLE);
				return;
			}
			if (owner.logicTargetDir == Vector3.zero) {
				SwitchState (HeroState.IDLE);
				return;
			}
			// When a pressed skill is ready, running stops (IDLE) so that idle's CheckWhatTodo can
			// cast it; if the skill needs a target and none is in range, the click is dropped, the
			// throttled message is shown, and the run goes on.
			if (owner.IsPreDetectManualAnySkillReady (owner.heroSkillManager.requestSkillId, out readySkill)) {
				//检测是不需要目标的情况下允许继续突进操作
				if (readySkill.modelData.releaseNeedTarget == 0) {
					SwitchState (HeroState.IDLE);
					return;
				}

				//需要目标的情况下检测是否有目标
				Vector3 moveDir;
				bool predictSuccess = GetConditionDetectionEnemy (out moveDir, out targetHero, readySkill.modelData.releaseRange);
				if (predictSuccess) {
					SwitchState (HeroState.IDLE);
					return;
				} else {
					owner.heroSkillManager.clickedSkillId = -1;
					if (SceneManager.Instance.time - lastErrorMsgTimer > 2) {
						lastErrorMsgTimer = SceneManager.Instance.time;
						owner.manager.exportDataUtil.ExportErrorMsg (LanguageManager.Instance.GetText ("common", "needenemyskill"));
					}
				}
			}
			// Reached while running continues, including after a skill request was rejected for
			// lack of a target.
			owner.ManualMove (owner.logicTargetDir, owner.manager.deltaTime);
		}

		public override void UpdateMoveToTargetPos ()
		{
			// Checks in order: movement blocked, direction input, manual skill request, auto
			// skill, chase, then pathing to the next order position.
			if (!owner.heroAttribtueManager.CanMove) {
				SwitchState (HeroState.IDLE);
				return;
			}
			//检查有没有任务操作
			if (owner.logicTargetDir != Vector3.zero) {
				SwitchState (HeroState.MANUAL_RUN);
				return;
			}

			//检测是否有手动释放技能操作
			if (owner.IsPreDetectManualAnySkillReady (owner.heroSkillManager.requestSkillId, out readySkill)) {
				//检测是不需要目标的情况下允许继续突进操作
				if (readySkill.modelData.releaseNeedTarget == 0) {
					SwitchState (HeroState.IDLE);
					return;
				}

				//需要目标的情况下检测是否有目标
				Vector3 moveDir;
				bool predictSuccess = GetConditionDetectionEnemy (out moveDir, out targetHero, readySkill.modelData.releaseRange);
				if (predictSuccess) {
					SwitchState (HeroState.IDLE);
					return;
				} else {
					owner.heroSkillManager.clickedSkillId = -1;
					if (SceneManager.Instance.time - lastErrorMsgTimer > 2) {
						lastErrorMsgTimer = SceneManager.Instance.time;
						owner.manager.exportDataUtil.ExportErrorMsg (LanguageManager.Instance.GetText ("common", "needenemyskill"));
					}
				}
			}
			//检查有没有自动战斗需要做的事情
			if (CheckWhatSkillTodo (out targetHero, out readySkill)) {
				return;
			}
			if (readySkill != null && targetHero != null && owner.heroAttribtueManager.CanMove) {
				owner.ConditionTarget = targetHero;
				SwitchState (HeroState.MOVE_TO_TARGET_HERO);
				return;
			}
			//移动到下一个位置
			if (owner.PathToPosition (owner.manager.GetNextOrderPosition (), owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime, false, 0f)) {
				SwitchState (HeroState.IDLE);
				return;
			}
		}

		public override void UpdateFollow ()
		{
			// Unlike the move to the next point, following also requires auto battle and a follow
			// target, and stops within stayDistance.
			if (!owner.heroAttribtueManager.CanMove) {
				SwitchState (HeroState.IDLE);
				return;
			}
			if (!owner.IsAutoBattle) {
				SwitchState (HeroState.IDLE);
				return;
			}
			//检查有没有任务操作
			if (owner.logicTargetDir != Vector3.zero) {
				SwitchState (HeroState.MANUAL_RUN);
				return;
			}
			if (followTarget == null) {
				SwitchState (HeroState.IDLE);
				return;
			}
			//检查有没有自动战斗需要做的事情
			if (CheckWhatSkillTodo (out targetHero, out readySkill)) {
				return;
			}

			if (owner.PathToPosition (followTarget.LocalPosition, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime, false, stayDistance)) {
				SwitchState (HeroState.IDLE);
				return;
			}
		}

		public override void UpdateMoveToTargetHero ()
		{
			// Chases the condition target and falls back to IDLE once auto battle is off or the
			// target is null or IsInValid.
			if (!owner.heroAttribtueManager.CanMove) {
				SwitchState (HeroState.IDLE);
				return;
			}
			if (!owner.IsAutoBattle) {
				SwitchState (HeroState.IDLE);
				return;
			}
			//检查有没有任务操作
			if (owner.logicTargetDir != Vector3.zero) {
				SwitchState (HeroState.MANUAL_RUN);
				return;
			}
			if (owner.ConditionTarget == null) {
				SwitchState (HeroState.IDLE);
				return;
			}
			if (owner.ConditionTarget.IsInValid) {
				SwitchState (HeroState.IDLE);
				return;
			}
			//检查有没有自动战斗需要做的事情
			if (CheckWhatSkillTodo (out targetHero, out readySkill)) {
				return;
			}

			// A skill that comes into range during the chase is cast through CheckWhatSkillTodo
			// above before pathing continues.
			if (owner.PathToPosition (owner.ConditionTarget.LocalPosition, owner.heroAttribtueManager.moveSpeed.value, owner.manager.deltaTime, false, 0f)) {
				SwitchState (HeroState.IDLE);
				return;
			}
		}
	}
}
