/*
 * Controller for team members. Init reads behaviour ids from battle config model 1, and Ready and
 * Clear pair a PASSITION_PABODY influence with the team-member skill parameters. Enemy detection
 * is overridden so a member prefers an enemy other than the one the main hero is targeting, and
 * falls back to that shared target only when nothing else is found and it is within range.
 */
using System.Collections.Generic;

using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public class AITeamMember : HeroInterface
	{
		public AITeamMember () : base ()
		{
			
		}

		public override void Init (EngineHero owner)
		{
			base.Init (owner);
			DictBattleConfig.Model battle_model = DictDataManager.Instance.dictBattleConfig.GetModel (1);
			string[] CBCIdStrs = CommonUtil.GetSplitString (battle_model.nameValue, '&');
			List<int> cbc_ids = new List<int> ();
			foreach (string cbcIdStr in CBCIdStrs) {
				// int.Parse throws a FormatException if any piece between '&' separators is not a
				// whole number.
				cbc_ids.Add (int.Parse (cbcIdStr));
			}
			heroBehaviourManager.Init (cbc_ids);
		}

		public override void Ready ()
		{
			base.Ready ();
			owner.heroAttribtueManager.AddInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			owner.heroSkillManager.AddTeamMemberSkillParam ();
		}

		public override void Clear ()
		{
			// Clear undoes Ready in reverse order: the skill parameters first, then the influence,
			// then the base cleanup.
			owner.heroSkillManager.DesTeamMemberSkillParam ();
			owner.heroAttribtueManager.DescInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			base.Clear ();
		}

		public override bool GetConditionDetectionEnemy (out Vector3 moveDir, out EngineHero targetbc, double radius)
		{
			targetbc = null;
			Vector3 distance = Vector3.zero;
			// Same shape as the base version, but the search goes through GetOtherEnemy; a found
			// result has its y component set to zero.
			targetbc = GetOtherEnemy (out distance, radius);
			if (targetbc == null) {
				moveDir = Vector3.zero;
				return false;
			}
			distance.y = 0;
			moveDir = distance;
			return true;
		}

		protected EngineHero GetOtherEnemy (out Vector3 distance, double radius)
		{
			List<EngineHero> exceptHeros = new List<EngineHero> ();
			// The main hero's target is excluded only while the main hero is alive and actually
			// has a target.
			if (!owner.manager.mainPlayerHero.isDead && owner.manager.mainPlayerHero.ConditionTarget != null) {
				exceptHeros.Add (owner.manager.mainPlayerHero.ConditionTarget);
			}
			EngineHero targetHero = owner.GetConditinTargetEnemy (out distance, radius, exceptHeros);
			if (targetHero != null) {
				return targetHero;
			} else {
				//主角死亡的时候没有其他目标的情况下放弃攻击目标
				if (owner.manager.mainPlayerHero.isDead) {
					return null;
				}
				//检测主角是否有目标
				if (owner.manager.mainPlayerHero.ConditionTarget == null) {
					return null;
				}
				//检测主角的目标是否在检测范围内
				double distance_r;
				// The fallback distance takes both radii into account; if it exceeds the radius,
				// the member gets no target at all.
				Vector3 tempDistance = CommonUtil.GetDistance (owner.manager.mainPlayerHero.ConditionTarget.LocalPosition,
			                             owner.manager.mainPlayerHero.ConditionTarget.radius, owner.LocalPosition, owner.radius, out distance_r);
				if (distance_r > radius) {
					return null;
				}
				targetHero = owner.manager.mainPlayerHero.ConditionTarget;
				distance = tempDistance;
				return targetHero;
			}
		}
	}
}
