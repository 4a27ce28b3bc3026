/*
 * Completes immediately without acting on its arguments.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExeCopyTeamHeroAnim : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger) {
            return true;
        }
	}
}
