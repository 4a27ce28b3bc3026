/*
 * Base class for scripted battle actions. Each of its two Init overloads copies the action's type,
 * sub_type and completion callback from one source, either a guide step's dictionary model or an
 * engine step's ExeActionData, and then hands the raw arguments to the base Init. ActionDone runs
 * that callback at most once per Init. GetViewActor turns a numeric role code into the scene view
 * actors that subclasses move, show or talk through.
 */
namespace Battle.Engine {
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using CysaVel;

    public class EngineExeAction : BaseAction {

        public string type;
        public string sub_type;
        public StepActionDone actionDoneHandler;

        public delegate void StepActionDone();

        /// <summary>
        /// Declared with new, so this text is returned only when the object is accessed through an
        /// EngineExeAction-typed reference.
        /// </summary>
        public new string desc
        {
            get
            {
                return " 类型 " + type + "  参数 " + sub_type;
            }
        }

        /// <summary>
        /// Set only by the guide-step overload of Init. The engine-step overload sets engineStep
        /// instead.
        /// </summary>
        public GuideExeStep guideStep
        {
            get;
            protected set;
        }

        public void Init(GuideExeStep step, DictGuideStep.Model data, StepActionDone doneHandler)
        {
            guideStep = step;
            actionDoneHandler = doneHandler;
            type = data.action_type;
            sub_type = data.action_sub_type;
            Init(data.action_args);
        }

        /// <summary>
        /// Subclasses that read engineStep.owner or engineStep.trigger need the engine-step
        /// overload of Init, because the guide-step overload does not assign this property.
        /// </summary>
        public EngineExeStep engineStep
        {
            get;
            protected set;
        }

        public void Init(EngineExeStep step, ExeActionData data, StepActionDone doneHandler)
        {
            engineStep = step;
            actionDoneHandler = doneHandler;
            type = data.type;
            sub_type = data.sub_type;
            Init(data.param);
        }

        /// <summary>
        /// The handler is cleared before it is invoked, so a second ActionDone call, even one made
        /// from inside the callback, finds null and does nothing. A new handler comes only from
        /// another Init.
        /// </summary>
        protected override void ActionDone()
        {
            if (actionDoneHandler != null) {
                StepActionDone d = actionDoneHandler;
                actionDoneHandler = null;
                d();
            }
        }

        /// <summary>
        /// Role codes map as follows: 0 gives the heroes bound to the owning copy-enemy unit; -1
        /// gives the player's view; -2, -3 and -4 give the first player view at team position One,
        /// Two or Three; any other value is treated as a CopyEnemyId. For example, roleType 1001
        /// looks up the enemy with copy id 1001.
        /// </summary>
        public List<ViewActor> GetViewActor(int roleType)
        {
            List<ViewActor> result = new List<ViewActor>();
            switch (roleType) {
                case 0: {
                    // The cast throws if the step's owner unit is not an EngineCopyEnemyExeUnit.
                    // Null entries are skipped, but the view is added as GetSceneObjCtrl returns
                    // it.
                    EngineCopyEnemyExeUnit unit = (EngineCopyEnemyExeUnit)engineStep.owner.unit;
                    foreach (var hero in unit.bindHeros) {
                        if (hero == null) {
                            continue;
                        }
                        var view = SceneManager.Instance.m_battleView.GetSceneObjCtrl(hero.guid);
                        result.Add(view);
                    }
                    break;
                }
                case -1: {
                    var viewActor = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                    result.Add(viewActor);
                    break;
                }
                case -2: {
                    foreach (var item in SceneManager.Instance.m_battleView.Players.Values) {
                        if (item.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_One) {
                            // This break leaves the foreach after the first match. If no player
                            // holds that position, the list comes back empty.
                            result.Add(item);
                            break;
                        }
                    }
                    break;
                }
                case -3: {
                    foreach (var item in SceneManager.Instance.m_battleView.Players.Values) {
                        if (item.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_Two) {
                            result.Add(item);
                            break;
                        }
                    }
                    break;
                }
                case -4: {
                    foreach (var item in SceneManager.Instance.m_battleView.Players.Values) {
                        if (item.instHeroData.heroTeamPos == HeroTeamPos.TEAM_MEMBER_Three) {
                            result.Add(item);
                            break;
                        }
                    }
                    break;
                }
                default: {
                    var enemy = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(roleType);
                    if (enemy == null) {
                        // An unknown copy id throws instead of returning an empty list, so callers
                        // do not receive a partial result.
                        throw new Exception("策划大爷填的CopyEnemyID找不到：" + roleType);
                    }
                    var view = SceneManager.Instance.m_battleView.GetSceneObjCtrl(enemy.guid);
                    result.Add(view);
                    break;
                }
            }
            return result;
        }
    }
}
