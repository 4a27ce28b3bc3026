/*
 * Queues commands for one hero and runs them one at a time. OrderUpdate moves the head of commonds
 * into workingCommond, starts it and ticks it on each call. When the command reports done,
 * OrderUpdate ends it and returns it to the pool. Every command leaving the queue or the working
 * slot goes back through poolUtil.UnSpwan, but only the working command gets EndCommond. working
 * turns true on AddCommond and false once both the slot and the queue are empty. CheckMoveCommond
 * snaps a move that outlasts a configured timeout.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
	public class HeroCommondManager
	{
		/// <summary>
		/// Pending commands, oldest first; index 0 is the next one to start.
		/// </summary>
		public List<BaseCommond> commonds=new List<BaseCommond>();
		public bool working = false;

		/// <summary>
		/// Move timeout read from config in Ready; zero or less turns the move check off.
		/// </summary>
		int timeOut;

		public HeroCommondManager()
		{

		}



		public void AddCommond( BaseCommond data )
		{
			commonds.Add( data );
			working = true;
		}
		/// <summary>
		/// Removes every queued command of type ct and also ends the running one if it matches. The
		/// scan runs backwards so RemoveAt never shifts items not yet visited.
		/// </summary>
		public void DeleteCommond( CommonType ct )
		{
			for (int i = commonds.Count-1; i >= 0; i--) {
				if (commonds [i].ct == ct) {
					BaseCommond lc = commonds [i];
					SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref lc );
					commonds.RemoveAt (i);
				}
			}
			if (workingCommond != null && ct == workingCommond.ct) {
				workingCommond.EndCommond ();
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
				workingCommond = null;
			}
			CheckWorkingState ();
		}

		/// <summary>
		/// Unlike DeleteCommond, this stops at the first queued Skill or MoveAndSkill match found
		/// from the back. So at most one queued command is removed before the running one is
		/// checked.
		/// </summary>
		public void DeleteSkillCommond(int skillID)
		{
			for (int i = commonds.Count - 1; i >= 0; i--) {
				if (commonds [i].ct == CommonType.Skill) {
					SkillCommond temp = commonds [i]as SkillCommond;
					if (temp.skillID == skillID) {
						SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<SkillCommond>(ref temp );
						commonds.RemoveAt (i);
						break;
					}
					continue;
				}
				if (commonds [i].ct == CommonType.MoveAndSkill) {
					MoveAndSkillCommond temp = commonds [i]as MoveAndSkillCommond;
					if (temp.skillID == skillID) {
						SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<MoveAndSkillCommond>(ref temp);
						commonds.RemoveAt (i);
						break;
					}
				}
			}
			if (workingCommond != null) {
				if (workingCommond.ct == CommonType.Skill) {
					SkillCommond sc = workingCommond as SkillCommond;
					if (sc.skillID != skillID) {
						// Returning here skips CheckWorkingState, which could not change anything
						// while a command is still running.
						return;
					}
					workingCommond.EndCommond ();
					SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
					workingCommond = null;
				} else if (workingCommond.ct == CommonType.MoveAndSkill) {
					MoveAndSkillCommond temp = workingCommond as MoveAndSkillCommond;
					if (temp.skillID != skillID) {
						return;
					}
					workingCommond.EndCommond ();
					SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
					workingCommond = null;
				}
			}

			CheckWorkingState ();
		}

		BaseCommond workingCommond = null;

		/// <summary>
		/// Same search as DeleteSkillCommond, without removing anything. Returns true if any queued
		/// or running Skill or MoveAndSkill command carries skillID.
		/// </summary>
		internal bool HasSkillCommond( int skillID )
		{
			for (int i = commonds.Count-1; i >= 0; i--) {
				if (commonds [i].ct == CommonType.Skill) {
					SkillCommond temp = commonds [i]as SkillCommond;
					if (temp.skillID == skillID) {
						return true;
					}
					continue;
				}
				if (commonds [i].ct == CommonType.MoveAndSkill) {
					MoveAndSkillCommond temp = commonds [i]as MoveAndSkillCommond;
					if (temp.skillID == skillID) {
						return true;
					}
				}
			}
			if (workingCommond != null) {
				if (workingCommond.ct == CommonType.Skill) {
					SkillCommond sc = workingCommond as SkillCommond;
					if (sc.skillID == skillID) {
						return true;
					}
				} else if (workingCommond.ct == CommonType.MoveAndSkill) {
					MoveAndSkillCommond temp = workingCommond as MoveAndSkillCommond;
					if (temp.skillID == skillID) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Reset between battles. It works like Clear but also reloads timeOut. Queued commands go
		/// back to the pool without EndCommond.
		/// </summary>
		internal void Ready()
		{
			working = false;
			timeOut = CysaVel.ConfigManager.Instance.DictConfigValueToInt (DictCommonConfigEnum.SwitchMonsterPosition);
			if (workingCommond != null) {
				workingCommond.EndCommond ();
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
				workingCommond = null;
			}

			for (int j = commonds.Count-1; j >= 0; j--) {
				BaseCommond lc = commonds [j];
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref lc );
			}
			commonds.Clear();
		}

		internal void Clear()
		{
			working = false;
			if (workingCommond != null) {
				workingCommond.EndCommond ();
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
				workingCommond = null;
			}
			for (int j = commonds.Count-1; j >= 0; j--) {
				BaseCommond lc = commonds [j];
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref lc );
			}
			commonds.Clear();
		}
		/// <summary>
		/// If no command is running, commonds must hold at least one, since index 0 is read without
		/// a check. A command that finishes on its first tick is started, ended and pooled within
		/// the same call.
		/// </summary>
		public void OrderUpdate()
		{
			if (workingCommond == null) {
				workingCommond = commonds [0];
				commonds.RemoveAt (0);
				workingCommond.StartCommond ();
			}
			if (workingCommond.OrderUpdateCommond ()) {
				workingCommond.EndCommond ();
				SceneManager.Instance.m_netReceiveManger.poolUtil.UnSpwan<BaseCommond>( ref workingCommond );
				workingCommond = null;
			}
			CheckWorkingState ();
			CheckMoveCommond ();
		}

		/// <summary>
		/// Looks at the newest queued Move, or at the running command when no Move is queued. If it
		/// is a Move whose executer started moving more than timeOut ago by server time, it snaps
		/// the hero to the synced position and drops all Move commands.
		/// </summary>
		void CheckMoveCommond()
		{
			if (timeOut <= 0) {
				return;
			}
			BaseCommond checkCommond = null;
			if (commonds.Count > 0) {
				for (int i = commonds.Count - 1; i >= 0; i--) {
					if (commonds [i].ct == CommonType.Move) {
						checkCommond = commonds [i];
						break;
					}
				}
			}
			if (checkCommond == null) {
				checkCommond = workingCommond;
			}
			if (checkCommond == null) {
				return;
			}

			if (checkCommond.ct == CommonType.Move) {
				MoveCommond mc = checkCommond as MoveCommond;
				if (ServerTimerTool.ServerUtcNow - mc.executer.moveStartTime > timeOut) {
					mc.ResetPosition ();
					DeleteCommond (CommonType.Move);
				}
			}
		}

		public void CheckWorkingState()
		{
			if (workingCommond == null && commonds.Count == 0) {
				working = false;
			}
		}
	}
}
