/*
 * A no-op action that reports completion as soon as it starts.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExeEmptyAction : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger) {
            return true;
        }
	}
}
