/*
 * Base hero controller built on FsmControllerBase<HeroState>. Init stores the owner, registers one
 * state object per HeroState, and creates the behaviour manager that subclasses then fill. The
 * state objects call back into the Enter and Update hooks here, which are empty for subclasses to
 * fill. ActiveAI and UnActiveAI clear the pending skill and direction input around readying or
 * clearing the behaviours, and both end or start in IDLE.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace Battle.Engine
{
	using Fsm;

	public class HeroInterface : FsmControllerBase<HeroState>
	{
		/// <summary>
		/// Set by Init; every hook and state object reads the hero through this field.
		/// </summary>
		public EngineHero owner;

		protected HeroBehaviourManager heroBehaviourManager;

		/// <summary>
		/// Cleared by Clear; AIMain reads it to decide between following and moving to a point.
		/// </summary>
		public EngineHero followTarget;

		internal virtual void EnterMoveToTargetPos ()
		{
		}

		internal virtual void EnterIdle ()
		{
		
		}

		internal virtual void EnterManualRun ()
		{
		
		}

		internal virtual void EnterMoveToTargetHero ()
		{
		}

		public void ActiveAI ()
		{
			OnActiveAI ();
		}

		public void UnActiveAI ()
		{
			OnUnActiveAI ();
		}

		protected virtual void OnActiveAI ()
		{
			// Activation switches to IDLE first, then clears input and readies the behaviours;
			// deactivation clears the behaviours first and ends in IDLE.
			SwitchState (HeroState.IDLE);
			owner.heroSkillManager.clickedSkillId = -1;
			owner.heroSkillManager.pressedSkillId = -1;
			owner.logicTargetDir = Vector3.zero;
			heroBehaviourManager.Ready ();
		}

		protected virtual void OnUnActiveAI ()
		{
			heroBehaviourManager.Clear ();
			owner.heroSkillManager.clickedSkillId = -1;
			owner.heroSkillManager.pressedSkillId = -1;
			owner.logicTargetDir = Vector3.zero;
			SwitchState (HeroState.IDLE);
		}

		public override void InitState ()
		{
			base.InitState ();
			// Each state object gets this controller so that its Enter and Update calls reach the
			// hooks below.
			allStates [HeroState.IDLE] = new AIIdleState (HeroState.IDLE, this);
			allStates [HeroState.ATTACKING] = new AIAttackState (HeroState.ATTACKING, this);
			allStates [HeroState.OUTOFCONTROLLER] = new AIOutOfController (HeroState.OUTOFCONTROLLER, this);
			allStates [HeroState.DEAD] = new AIDeadState (HeroState.DEAD, this);
			allStates [HeroState.MANUAL_RUN] = new AIManualRunState (HeroState.MANUAL_RUN, this);
			allStates [HeroState.FOLLOW] = new AIFollowState (HeroState.FOLLOW, this);
			allStates [HeroState.MOVE_TO_TARGET_POS] = new AIMoveToTargetPosState (HeroState.MOVE_TO_TARGET_POS, this);
			allStates [HeroState.MOVE_TO_TARGET_HERO] = new AIMoveToTargetHeroState (HeroState.MOVE_TO_TARGET_HERO, this);
			allStates [HeroState.MOVE_TO_TASK_POS] = new AIMoveToTaskPosState (HeroState.MOVE_TO_TASK_POS, this);
		}

		public virtual void Init (EngineHero owner)
		{
			this.owner = owner;
			// States are registered before the behaviour manager is created, so subclass Init
			// overrides must call this base first.
			InitState ();

			heroBehaviourManager = new HeroBehaviourManager (owner);
		}

		public virtual void OrderUpdate ()
		{
			heroBehaviourManager.OrderUpdate ();
		}

		public virtual bool CheckWhatTodo ()
		{
			return false;
		}

		public virtual void Ready ()
		{
			owner.collideDetectLayer = 0;
			// Default masks: detect nothing and ignore all bits (-1); subclasses set their own
			// values after calling this.
			owner.ignoreCollideDetectLayer = -1;
		}

		public virtual void Clear ()
		{
			followTarget = null;
		}

		public virtual bool GetConditionDetectionEnemy (out Vector3 moveDir, out EngineHero targetbc, double radius)
		{
			targetbc = null;
			Vector3 distance = Vector3.zero;
			// No heroes are excluded; the y component is zeroed so moveDir is flat, for example
			// (3,1,4) becomes (3,0,4).
			targetbc = owner.GetConditinTargetEnemy (out distance, radius, null);
			if (targetbc == null) {
				moveDir = Vector3.zero;
				return false;
			}
			distance.y = 0;
			moveDir = distance;
			return true;
		}

		public virtual void UpdateIdel ()
		{
			// In the base class CheckWhatTodo returns false, so idle does nothing until a subclass
			// overrides it.
			if (CheckWhatTodo ()) {
				return;
			}
		}

		public void UpdateAttack ()
		{
			// Dispatches on the running skill's phase; any other phase value does nothing.
			switch (owner.heroSkillManager.currentSkill.skillingState) {
			case EngienSkill.SkillingSate.BEFORE:
				UpdateBeforeAttack ();
				break;
			case EngienSkill.SkillingSate.SKILLING:
				UpdateAttacking ();
				break;
			case EngienSkill.SkillingSate.AFTER:
				UpdateAfterAttack ();
				break;
			}
		}

		protected virtual void UpdateBeforeAttack ()
		{
			
		}

		protected virtual void UpdateAttacking ()
		{
			
		}

		protected virtual void UpdateAfterAttack ()
		{
			
		}

		public virtual void UpdateManualRun ()
		{
		}

		public virtual void UpdateOutOfController ()
		{
		}

		public virtual void UpdateDead ()
		{
		}

		public virtual void UpdateFollow ()
		{
		}

		public virtual void UpdateMoveToTargetPos ()
		{
		}

		public virtual void UpdateMoveToTargetHero ()
		{
		}

		public virtual void UpdateMoveToTaskPos ()
		{
		
		}

		internal void AddDynamicBehaviour (HeroBehaviour hc_cast)
		{
			// Forwards to the behaviour manager, so this must not be called before Init.
			heroBehaviourManager.AddDynamicBehaviour (hc_cast);
		}

		/// <summary>
		/// The command hooks do nothing by default, and IsHasSkillCommond returns false.
		/// </summary>
		internal virtual void AddCommond (BaseCommond commond)
		{
			
		}

		internal virtual void DeleteCommond (CommonType ct)
		{
			
		}

		internal virtual void DeleteSkillCommond (int skillId)
		{
			
		}

		internal virtual bool IsHasSkillCommond (int id)
		{
			return false;
		}

		internal virtual void OnMoveLogicEnd (HeroMoveLogicEvent moveLogicEvent)
		{
			
		}

		internal virtual void OnSkillEnd (EngienSkill endSkill)
		{
			
		}
	}
}
