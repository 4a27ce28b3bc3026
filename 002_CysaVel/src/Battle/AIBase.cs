/*
 * State machine for one view actor's display states, keyed by ActorState. Init stores the owning
 * actor and builds one state object per registered ActorState; the states read the owner when
 * entered. SwitchState calls Leave on the old state only when the type differs, re-enters any
 * registered target, and announces real changes with an event carrying the actor's guid. A static
 * factory picks this class or NoneAnimAI from the hero's logic type.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
	public class AIBase : Fsm.FsmControllerBase<ActorState> {
		
		/// <summary>
		/// Actor driven by these states; set by Init.
		/// </summary>
		public ViewActor owner;
		
		public AIBase() : base()
		{
			
		}
		public override void InitState() {
			base.InitState();
			allStates[ActorState.IDLE] = new AIIdleState(ActorState.IDLE, this);
			allStates[ActorState.PLAY_ANIM] = new AIPlayAnimOnIdleState(ActorState.PLAY_ANIM, this);
			allStates[ActorState.ATTACKING] = new AIAttackState(ActorState.ATTACKING, this);
			allStates[ActorState.DEAD] = new AIDeadState(ActorState.DEAD, this);
			allStates[ActorState.MOVING] = new AIMovingState(ActorState.MOVING, this);
			allStates[ActorState.RUN] = new AIRunState(ActorState.RUN, this);
			allStates[ActorState.WALK] = new AIWalkState(ActorState.WALK, this);
			allStates[ActorState.HIT] = new AIHitState(ActorState.HIT, this);
			allStates[ActorState.BRON] = new AIBronState(ActorState.BRON, this);
			allStates[ActorState.HIT_FLY] = new AIFly2State(ActorState.HIT_FLY, this);
			allStates[ActorState.HIT_FLOAT] = new AILittleFloat2State(ActorState.HIT_FLOAT, this);
			allStates[ActorState.HIT_BIGFLOAT] = new AIBigFloat2State(ActorState.HIT_BIGFLOAT, this);
			allStates[ActorState.HIT_GOWN] = new AIHitDownState(ActorState.HIT_GOWN, this);
			allStates[ActorState.DOWN] = new AIDownState(ActorState.DOWN, this);
			allStates[ActorState.UPBOBY_BEFORE] = new AIUpBobyBeforeState(ActorState.UPBOBY_BEFORE, this);
			allStates[ActorState.UPBOBY_AFTER] = new AIUpBobyAfterState(ActorState.UPBOBY_AFTER, this);
			allStates[ActorState.RESULT] = new AIResultState(ActorState.RESULT, this);
			allStates[ActorState.COLLECT] = new AICollectState(ActorState.COLLECT, this);
			allStates[ActorState.EXCHANGE_TEAM_OUT] = new AIExchangeTeamOutState(ActorState.EXCHANGE_TEAM_OUT, this);
			// 多段不需要实现播放动作处理的角色
			allStates[ActorState.SIMPLE_MODEL_ATTACKING] = new AISimpleModelAttackState(ActorState.SIMPLE_MODEL_ATTACKING, this);
		}
		
		// 初始化
		public void Init(ViewActor owner) {
			// Calling Init again replaces every state object, so data held by the old ones is
			// dropped.
			this.owner = owner;
			InitState();
		}
		
		public override void SwitchState(ActorState stateType)
		{
			bool isStateChanged = false;
			// A switch to the same type skips Leave, so that state runs Enter again over its
			// existing fields.
			if (currentState != null && !currentState.GetStateType().Equals(stateType)) 
			{
				isStateChanged = true;
				currentState.Leave();
			}
			
			// An unregistered type keeps currentState pointing at the previous state.
			if (allStates.ContainsKey(stateType)) 
			{
				currentState = allStates[stateType];
                currentState.Enter();
				// No event on re-entering the same state, nor on the first switch while
				// currentState is null.
				if (isStateChanged)
				{
					SEvt_ViewActorAI_SwitchState evt=new SEvt_ViewActorAI_SwitchState();
					evt.guid=owner.instHeroData.guid;
					SceneEventManager.SendEvent(evt);
				}
			}
		}
		public static AIBase GetAIBaseByHeroLogicType(ViewActor actor)
		{
			// Hero, Stuff and Truck get the full state set; SimpleModel, NihibiModel and every
			// other type get NoneAnimAI.
			switch((HeroLogicType)actor.instHeroData.modelData.heroLogicType)
            {
            case HeroLogicType.Hero:
                return new AIBase();
            case HeroLogicType.Stuff:
                return new AIBase();
            case HeroLogicType.Truck:
                return new AIBase();
                case HeroLogicType.SimpleModel:
            case HeroLogicType.NihibiModel:
            default:
                    return new NoneAnimAI();
            }
		
		}
		
		/// <summary>
		/// Per-frame tick, forwarding to the base class's update of the current state.
		/// </summary>
		public void OrderUpdate()
		{
			this.UpdateState();
		}
		
		/// <summary>
		/// Runs the active state's cleanup; currentState itself stays set.
		/// </summary>
		public void Clear()
		{
			if (currentState != null)
				currentState.Leave();
		}

	}
}
