/*
 * Controls the player's own hero in team instances through a state machine: CheckWhatTodo picks
 * the next state, and each Update method moves the hero, watches skill requests and stick input,
 * and falls back to IDLE when it should stop. Movement is reported with SendCSSceneMoveOperate,
 * throttled by preSendTime against the scene's msgSpace, with an extra report whenever a move
 * ends. Skills come from a manual request (requestSkillId) or from auto battle, and readySkill and
 * targetHero carry a skill check's result into the choice to chase a target.
 */
namespace Battle.Engine
{
    public class MMOTeamCopyMain : HeroInterface
    {
        public const double autoCheckAttackTime = 0.2;
        /// <summary>
        /// Movement time since the last move report; reaching msgSpace sends one and resets it to
        /// 0.
        /// </summary>
        public double preSendTime;
        public double lastAutoCheckAttackTime;
        /* 主角根据操作类型的不同执行不同的逻辑 */
        public override void Ready()
        {
            base.Ready();
            // Paired with the decrement in Clear.
            this.owner.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.PASSITION_PABODY, 1);
            // Detects LAND and BARRIER cells and ignores every layer except BARRIER.
            this.owner.collideDetectLayer = GRIDCELLPART.LAND | GRIDCELLPART.BARRIER;
            this.owner.ignoreCollideDetectLayer = ~GRIDCELLPART.BARRIER;
        }
        public override void OrderUpdate()
        {
            this.UpdateState();
        }
        public override void Clear()
        {
            this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.PASSITION_PABODY, 1);
            base.Clear();
        }
        /* 根据状态来修正计时器 */
        public override void SwitchState(HeroState stateType)
        {
            switch (stateType)
            {
                case HeroState.MANUAL_RUN:
                case HeroState.MOVE_TO_TARGET_POS:
                case HeroState.MOVE_TO_TARGET_HERO:
                case HeroState.MOVE_TO_TASK_POS:
                    {
                        // Starting a move with the counter at msgSpace makes the first update
                        // report: with msgSpace 0.2 and delta 0.016 the sum is 0.216, which is at
                        // least 0.2, so it sends and resets.
                        this.preSendTime = SceneManager.Instance.sceneConfigData.msgSpace;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            base.SwitchState(stateType);
        }
        /* AI的逻辑 */
        public override bool CheckWhatTodo()
        {
            // Priority: pending task position, then a skill cast, then stick running, then chasing
            // a seen target, then walking on to the next order point.
            if (this.owner.localPathTaskPos != UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.MOVE_TO_TASK_POS);
                return true;
            }
            // Cleared first so values left from an earlier check cannot start the chase below.
            this.readySkill = null;
            this.targetHero = null;
            if (this.CheckWhatSkillTodo(out this.targetHero, out this.readySkill) == true)
            {
                return true;
            }
            if (this.owner.logicTargetDir != UnityEngine.Vector3.zero && this.owner.heroAttribtueManager.CanMove)
            {
                this.SwitchState(HeroState.MANUAL_RUN);
                return true;
            }
            // The skill check saw a target but did not cast, for example an enemy in sight with no
            // skill ready, so walk to it.
            if (this.readySkill != null && this.targetHero != null && this.owner.heroAttribtueManager.CanMove)
            {
                this.owner.ConditionTarget = this.targetHero;
                this.SwitchState(HeroState.MOVE_TO_TARGET_HERO);
                return true;
            }
            // Moves on only when the room reports no enemy for the main hero to engage.
            if (owner.manager.roomData.MainHeroHasConditionEnemyExist == false)
            {
                if (this.CheckToMoveToNext())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks to the manager's last order point only under auto battle, with no stick input and
        /// when the hero can move; a hero within 0.0001 of it by the horizontal measure stays put.
        /// </summary>
        public bool CheckToMoveToNext()
        {
            if (this.owner.IsAutoBattle == false)
            {
                return false;
            }
            if (this.owner.logicTargetDir != UnityEngine.Vector3.zero)
            {
                return false;
            }
            if (this.owner.heroAttribtueManager.CanMove == false)
            {
                return false;
            }
            UnityEngine.Vector3 destPos = owner.manager.GetLastOrderPosition();
            if (CommonUtil.SqrtDistanceNoY(this.owner.LocalPosition, destPos) > 0.0001f)
            {
                this.SwitchState(HeroState.MOVE_TO_TARGET_POS);
                return true;
            }
            return false;
        }

        /* 检查技能需要执行的逻辑,有手动,自动两种操作 */
        public bool CheckWhatSkillTodo(out EngineHero targetHero, out EngienSkill readySkill)
        {
            readySkill = null;
            targetHero = null;
            // A positive requestSkillId is a player request and wins over auto battle; that path
            // leaves both out values null.
            if (this.owner.heroSkillManager.requestSkillId > 0)
            {
                return this.ManualCheckSkillWhatToDo();
            }
            else if (this.owner.IsAutoBattle && this.owner.logicTargetDir == UnityEngine.Vector3.zero)
            {
                // Stamps the idle timer of this auto check; EnterIdle resets it.
                this.lastAutoCheckAttackTime = this.owner.idleTimer;
                return this.AutoCheckWhatSkillTodo(out targetHero, out readySkill);
            }
            return false;
        }

        public bool ManualCheckSkillWhatToDo()
        {
            EngienSkill readySkill;
            // Casting happens only when the manual readiness check hands back a skill.
            if (this.owner.IsManualAnySkillReady(out readySkill))
            {
                return this.ManualCastReadySkill(readySkill);
            }
            return false;
        }

        private float lastErrorMsgTimer;
        private bool ManualCastReadySkill(EngienSkill readySkill)
        {
            bool issucced = false;
            /* 如果技能还没搜索到合适的人,自动制定一个索敌方式 */
            UnityEngine.Vector3 orderDir;
            EngineHero ch;
            // Searches for an enemy within the skill's release range.
            bool hasTarget = this.GetConditionDetectionEnemy(out orderDir, out ch, readySkill.modelData.releaseRange);
            if (hasTarget)
            {
                this.owner.ConditionTarget = ch;
                this.owner.MainHeroCastSkill(readySkill, ch);
                issucced = true;
            }
            else if (readySkill.modelData.releaseNeedTarget == 0)
            {
                // Skills with releaseNeedTarget 0 are cast with no target when no enemy is in
                // range.
                this.owner.MainHeroCastSkill(readySkill, null);
                issucced = true;
            }
            else
            {
                // Throttles the message to once per 2 units of SceneManager.time: shown at 10,
                // suppressed until after 12. The run and move updates share this timer.
                if (SceneManager.Instance.time - this.lastErrorMsgTimer > 2)
                {
                    this.lastErrorMsgTimer = SceneManager.Instance.time;
                    this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "needenemyskill"));
                }
                issucced = false;
            }
            return issucced;
        }

        public bool AutoCheckWhatSkillTodo(out EngineHero targetHero, out EngienSkill readySkill)
        {
            readySkill = null;
            targetHero = null;
            bool issucced = false;
            UnityEngine.Vector3 orderDir;
            // Searches within the default sight range; targetHero keeps the enemy even when no
            // skill is ready, which CheckWhatTodo and UpdateMoveToTargetPos use to chase it.
            if (this.GetConditionDetectionEnemy(out orderDir, out targetHero, this.owner.defaultEyeSpace))
            {
                // IsBotnAutoBattle allows any ready skill; plain auto battle allows normal skills
                // only.
                if (this.owner.IsBotnAutoBattle)
                {
                    issucced = this.owner.IsAnySkillReady(orderDir, out readySkill);
                }
                else
                {
                    issucced = this.owner.IsNormalSkillReady(orderDir, out readySkill);
                }
                if (issucced)
                {
                    this.owner.ConditionTarget = targetHero;
                    this.owner.MainHeroCastSkill(readySkill, targetHero);
                    return true;
                }
                return false;
            }
            return false;
        }
        /* 当前索引到的敌人 */
        public override bool GetConditionDetectionEnemy(out UnityEngine.Vector3 moveDir, out EngineHero targetbc, double radius)
        {
            targetbc = null;
            UnityEngine.Vector3 orderDir = UnityEngine.Vector3.zero;
            targetbc = this.owner.GetConditinTargetEnemy(out orderDir, radius, null);
            if (targetbc == null)
            {
                moveDir = UnityEngine.Vector3.zero;
                return false;
            }
            else
            {
                // Drops the vertical part so the direction lies in the ground plane.
                orderDir.y = 0;
                moveDir = orderDir;
                return true;
            }
        }

        /// <summary>
        /// Keeps ConditionTarget in line with the room: while enemies exist it picks one in sight
        /// range when there is none or it is invalid, and when none exist it clears it.
        /// </summary>
        public void CorrectConditionTarget()
        {
            if (this.owner.manager.roomData.MainHeroHasConditionEnemyExist)
            {
                if (this.owner.ConditionTarget == null)
                {
                    UnityEngine.Vector3 orderDir;
                    this.owner.ConditionTarget = this.owner.GetConditinTargetEnemy(out orderDir, this.owner.defaultEyeSpace, null);
                }
                else if (this.owner.ConditionTarget.IsInValid)
                {
                    UnityEngine.Vector3 orderDir;
                    this.owner.ConditionTarget = this.owner.GetConditinTargetEnemy(out orderDir, this.owner.defaultEyeSpace, null);
                }
            }
            else
            {
                if (this.owner.ConditionTarget != null)
                {
                    this.owner.ConditionTarget = null;
                }
            }
        }

        protected void UpdateAutoNextAttack(EngienSkill nextSkill)
        {
            // Chains only when the current skill allows a normal insert, the next skill is ready
            // and its CastRadio beats the random value, so CastRadio works as the chance to chain;
            // the cast needs an enemy within that skill's range.
            if (this.owner.heroSkillManager.currentSkill.canInsertNormal && this.owner.IsSkillReady(nextSkill) && nextSkill.CastRadio > this.owner.randomUtil.otherValue)
            {
                UnityEngine.Vector3 moveDir;
                EngineHero targetbc;
                bool bResult = this.GetConditionDetectionEnemy(out moveDir, out targetbc, nextSkill.modelData.releaseRange);
                if (bResult)
                {
                    this.owner.MainHeroCastSkill(nextSkill, targetbc);//执行下一次攻击
                }
            }
        }
        /* 根据操作的不同选择技能释放时的逻辑 */
        protected override void UpdateAttacking()
        {
            // A task move in progress suppresses skill handling here.
            if (this.owner.localPathTaskPos != UnityEngine.Vector3.zero)
            {
                return;
            }
            // COULD_MOVEROTATION skills let the stick move the hero while casting, with the same
            // throttled report; COULD_ROTATION skills only turn.
            if (this.owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_MOVEROTATION)
            {
                this.owner.ManualMove(this.owner.logicTargetDir, this.owner.manager.deltaTime);//技能方向是8方向时,请求技能一直保持在释放状态
                this.preSendTime += this.owner.manager.deltaTime;
                if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
                {
                    this.preSendTime = 0;
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                }
            }
            else if (this.owner.heroSkillManager.currentSkill.modelData.directionType == (int)DirectionType.COULD_ROTATION)
            {
                this.owner.ManualRotation(this.owner.logicTargetDir);
            }
            EngienSkill readySkillClone;
            // No manual request: stick input during an interruptible skill cancels it to IDLE,
            // otherwise auto battle chains the next attack.
            if (this.owner.heroSkillManager.requestSkillId <= 0)
            {
                if (this.owner.logicTargetDir != UnityEngine.Vector3.zero && this.owner.heroSkillManager.currentSkill.canInsertNormal)
                {
                    this.owner.Interrupt(true);
                    this.SwitchState(HeroState.IDLE);
                    return;
                }
                if (this.owner.IsBotnAutoBattle)
                {
                    // On an Attack-kind skill, IsBotnAutoBattle first tries a ready order skill,
                    // else the next combo step.
                    if (this.owner.heroSkillManager.currentSkill.modelData.kind == (int)CysaVel.SkillKindEnum.Attack && this.owner.IsOrderSkillReady(UnityEngine.Vector3.zero, out readySkillClone))
                    {
                        this.UpdateAutoNextAttack(readySkillClone);
                    }
                    else
                    {
                        this.UpdateAutoNextAttack(this.owner.heroSkillManager.GetNextComboSkill(this.owner.heroSkillManager.currentSkill));
                    }
                }
                else if (this.owner.IsAutoBattle)
                {
                    if (this.owner.heroSkillManager.currentSkill.modelData.kind == (int)CysaVel.SkillKindEnum.Attack)
                    {
                        this.UpdateAutoNextAttack(this.owner.heroSkillManager.GetNextComboSkill(this.owner.heroSkillManager.currentSkill));
                    }
                    else
                    {
                        //process next attack in AI
                    }
                }
                return;
            }
            // Manual request: pick which step of the requested skill's combo group comes next.
            EngienSkill request = this.owner.heroSkillManager.skills[this.owner.heroSkillManager.requestSkillId];
            EngienSkill nextSkill;
            // Same group as the running skill, so its combo continues.
            if (request.modelData.concludeSkillId == this.owner.heroSkillManager.currentSkill.modelData.concludeSkillId)
            {
                nextSkill = this.owner.heroSkillManager.GetNextComboSkill(this.owner.heroSkillManager.currentSkill);
            }
            else
            {
                // Different group: look at the step before the stored combo index, so that index
                // must be at least 1. If that step allows a normal insert the combo continues from
                // it, otherwise it restarts at the group's first skill.
                int index = this.owner.heroSkillManager.autoComboSkillIndex[request.modelData.concludeSkillId];
                EngienSkill preSkill = this.owner.heroSkillManager.comboSkills[request.modelData.concludeSkillId][index - 1];
                if (preSkill.canInsertNormal == true)
                {
                    nextSkill = this.owner.heroSkillManager.GetNextComboSkill(preSkill);
                }
                else
                {
                    nextSkill = this.owner.heroSkillManager.comboSkills[request.modelData.concludeSkillId][0];
                }
            }
            if (this.owner.heroSkillManager.currentSkill.canInsertNormal && this.owner.IsSkillReady(nextSkill) && nextSkill.CastRadio > this.owner.randomUtil.otherValue)
            {
                this.ManualCastReadySkill(nextSkill);
            }
            else
            {
                // Cannot cast now; in manual mode the clicked skill is dropped instead of retried.
                if (this.owner.IsAutoBattle == false)
                {
                    this.owner.heroSkillManager.clickedSkillId = -1;
                }
            }
        }
        /* 手动模式下技能的释放逻辑 */
        public override void UpdateManualRun()
        {
            // Every stop reports the final position at once, since the throttled send may not have
            // fired yet.
            if (this.owner.heroAttribtueManager.CanMove == false)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            if (this.owner.logicTargetDir == UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            UnityEngine.Vector3 moveDir;
            bool bResult;
            // A requested skill is ready: stop so the next CheckWhatTodo can cast it when it needs
            // no target or an enemy is in range.
            if (this.owner.IsPreDetectManualAnySkillReady(this.owner.heroSkillManager.requestSkillId, out readySkill))
            {
                if (this.readySkill.modelData.releaseNeedTarget == 0)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                bResult = this.GetConditionDetectionEnemy(out moveDir, out targetHero, readySkill.modelData.releaseRange);
                if (bResult)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                // No enemy in range: drop the click, show the throttled message and keep running.
                this.owner.heroSkillManager.clickedSkillId = -1;
                //自动索敌
                if (SceneManager.Instance.time - this.lastErrorMsgTimer > 2)
                {
                    this.lastErrorMsgTimer = SceneManager.Instance.time;
                    this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "needenemyskill"));
                }
            }
            UnityEngine.Vector3 lastPos = this.owner.LocalPosition;
            this.owner.ManualMove(this.owner.logicTargetDir, this.owner.manager.deltaTime);
            this.preSendTime += this.owner.manager.deltaTime;
            if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
            {
                this.preSendTime = 0;
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
            }
        }
        /* 自动模式下技能的释放逻辑 */
        public override void UpdateMoveToTargetPos()
        {
            if (this.owner.heroAttribtueManager.CanMove == false)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            // Stick input takes over from automatic movement.
            if (this.owner.logicTargetDir != UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.MANUAL_RUN);
                return;
            }
            UnityEngine.Vector3 moveDir;
            bool bResult;
            // Same request handling as in UpdateManualRun.
            if (this.owner.IsPreDetectManualAnySkillReady(this.owner.heroSkillManager.requestSkillId, out readySkill))
            {
                if (this.readySkill.modelData.releaseNeedTarget == 0)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                bResult = this.GetConditionDetectionEnemy(out moveDir, out targetHero, readySkill.modelData.releaseRange);
                if (bResult)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                this.owner.heroSkillManager.clickedSkillId = -1;
                //自动索敌
                if (SceneManager.Instance.time - this.lastErrorMsgTimer > 2)
                {
                    this.lastErrorMsgTimer = SceneManager.Instance.time;
                    this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "needenemyskill"));
                }
            }
            // Auto battle casts here once an enemy and skill are ready; a target seen without a
            // cast is chased instead.
            if (this.CheckWhatSkillTodo(out this.targetHero, out this.readySkill))
            {
                return;
            }
            if (this.readySkill != null && this.targetHero != null && this.owner.heroAttribtueManager.CanMove)
            {
                this.owner.ConditionTarget = this.targetHero;
                this.SwitchState(HeroState.MOVE_TO_TARGET_HERO);
                return;
            }
            // Otherwise walk toward the next order point; arrival ends the move with a report.
            if (this.owner.PathToPosition(this.owner.manager.GetNextOrderPosition(), this.owner.heroAttribtueManager.moveSpeed.value, this.owner.manager.deltaTime, false, 0))
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            this.preSendTime += this.owner.manager.deltaTime;
            if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
            {
                this.preSendTime = 0;
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
            }
        }
        /* 移动到指定位置的逻辑 */
        public override void UpdateMoveToTaskPos()
        {
            // Stops on a cancel request, a cleared task position, or when the hero cannot move.
            if (this.owner.requestCancleLocalPathTaskPos)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            if (this.owner.localPathTaskPos == UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            if (this.owner.heroAttribtueManager.CanMove == false)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            UnityEngine.Vector3 lastPos = this.owner.LocalPosition;
            if (this.owner.logicTargetDir != UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.MANUAL_RUN);
                return;
            }
            if (this.owner.IsPreDetectManualAnySkillReady(this.owner.heroSkillManager.requestSkillId, out readySkill))
            {
                if (this.readySkill.modelData.releaseNeedTarget == 0)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                UnityEngine.Vector3 moveDir;
                bool bResult = this.GetConditionDetectionEnemy(out moveDir, out targetHero, this.readySkill.modelData.releaseRange);
                if (bResult)
                {
                    this.SwitchState(HeroState.IDLE);
                    SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                    return;
                }
                this.owner.heroSkillManager.clickedSkillId = -1;
                //自动索敌
                if (SceneManager.Instance.time - this.lastErrorMsgTimer > 2)
                {
                    this.lastErrorMsgTimer = SceneManager.Instance.time;
                    this.owner.manager.exportDataUtil.ExportErrorMsg(LanguageManager.Instance.GetText("common", "needenemyskill"));
                }
            }
            // Passes localPathTaskPosInterval as the last PathToPosition argument, where the other
            // moves pass 0; on arrival the completion is exported before the final report.
            if (this.owner.PathToPosition(this.owner.localPathTaskPos, this.owner.heroAttribtueManager.moveSpeed.value, this.owner.manager.deltaTime, false, this.owner.localPathTaskPosInterval))
            {
                this.SwitchState(HeroState.IDLE);
                this.owner.manager.exportDataUtil.ExportMainHeroMoveToTargetPosDone(this.owner);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            this.preSendTime += this.owner.manager.deltaTime;
            if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
            {
                this.preSendTime = 0;
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
            }
        }
        /* 技能向目标移动的逻辑 */
        public override void UpdateMoveToTargetHero()
        {
            if (this.owner.heroAttribtueManager.CanMove == false)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            // Chasing belongs to auto battle only; manual play stops here.
            if (this.owner.IsAutoBattle == false)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            if (this.owner.logicTargetDir != UnityEngine.Vector3.zero)
            {
                this.SwitchState(HeroState.MANUAL_RUN);
                return;
            }
            if (this.owner.ConditionTarget == null)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            if (this.owner.ConditionTarget.IsInValid)
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
                return;
            }
            // A cast once an enemy is in range ends this frame's chase.
            if (this.CheckWhatSkillTodo(out this.targetHero, out this.readySkill))
            {
                return;
            }
            // Paths to where the target is this frame, so the path follows it. Arrival switches to
            // IDLE without returning, so the throttled send below still runs.
            if (this.owner.PathToPosition(this.owner.ConditionTarget.LocalPosition, this.owner.heroAttribtueManager.moveSpeed.value, this.owner.manager.deltaTime, false, 0))
            {
                this.SwitchState(HeroState.IDLE);
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
            }
            this.preSendTime += this.owner.manager.deltaTime;
            if (this.preSendTime >= SceneManager.Instance.sceneConfigData.msgSpace)
            {
                this.preSendTime = 0;
                SceneNetSendManager.SendCSSceneMoveOperate(this.owner, this.owner.LocalPosition);
            }
        }

        internal override void EnterMoveToTargetPos()
        {
            // Pre-searches a path to localPathTaskPos on entering MOVE_TO_TARGET_POS.
            this.owner.pathTool.PreSearchePath(this.owner.localPathTaskPos);
        }
        internal override void EnterMoveToTargetHero()
        {

        }

        internal override void EnterManualRun()
        {

        }

        internal override void EnterIdle()
        {
            this.lastAutoCheckAttackTime = 0;
        }
        /// <summary>
        /// Results of the latest skill check, shared by CheckWhatTodo and the move updates; the run
        /// and move updates also write readySkill from the request check.
        /// </summary>
        private EngienSkill readySkill;
        private EngineHero targetHero;
    }
}
