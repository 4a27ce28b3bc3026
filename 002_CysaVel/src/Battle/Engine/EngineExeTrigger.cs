/*
 * Base for the step triggers in this namespace. It carries the owning step, the table row it was
 * built from and a readable description, and it resolves role ids to scene actors. A trigger is
 * set up through InitData or Init before Ready, and subclasses then read their parameters from
 * vals.
 */
using System;

namespace Battle.Engine
{
	public class EngineExeTrigger : BaseTrigger
	{

		public CysaVel.ExeTriggerData modelData;
		public EngineExeTrigger ()
		{
		}

		public CysaVel.EngineExeStep owner
		{
			get;
			protected set;
		}

		public void InitData(DictTrigger.Model modelData)
		{
			if (modelData != null) {
				desc = modelData.desc;
				this.Init (modelData.trigger_val);
			}
		}

		/// <summary>
		/// Sets owner only here, so triggers built through InitData keep a null owner; desc joins
		/// the params with a trailing comma, e.g. 3 and 5 give "3,5,".
		/// </summary>
		public void Init(CysaVel.EngineExeStep step, CysaVel.ExeTriggerData modelData, CysaVel.ExeDataLoad levelData)
		{
			owner = step;
			string param = string.Empty;
			foreach (string val in modelData.param) {
				param += val + ",";
			}
			desc = " 类型 " + modelData.type + " " + modelData.sub_type + " 参数 " + param;
			this.modelData = modelData;
			Init (modelData.param);
		}

		/// <summary>
		/// Ids -1 to -4 pick the player (-1) or the team member in slot one, two or three (-2 to
		/// -4), returning null when no member holds that slot. Every other id, including 0, is
		/// treated as a copy enemy id and throws if no such enemy exists.
		/// </summary>
		public ViewActor GetViewActor(int roleId)
		{
			switch (roleId)
			{
				case -1:
					return SceneManager.Instance.m_battleView.PlayerObjCtrl;
				case -2:
					foreach(ViewActor member in SceneManager.Instance.m_battleView.Players.Values)
					{
						if(member.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One)
						{
							return member;
						}
					}
					break;
				case -3:
					foreach(ViewActor member in SceneManager.Instance.m_battleView.Players.Values)
					{
						if(member.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_Two)
						{
							return member;
						}
					}
					break;
				case -4:
					foreach(ViewActor member in SceneManager.Instance.m_battleView.Players.Values)
					{
						if(member.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_Three)
						{
							return member;
						}
					}
					break;
				default:
					EngineHero hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(roleId);
					if (hero == null)
					{
						throw new Exception("策划大爷填的CopyEnemyID找不到：" + roleId);
					}
					ViewActor actor = SceneManager.Instance.m_battleView.GetSceneObjCtrl(hero.guid);
					return actor;
			}
			return null;
		}
	}
}
