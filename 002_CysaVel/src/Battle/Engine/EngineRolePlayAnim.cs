/*
 * Makes every view actor matching roleId play a named animation through its idle-animation hook.
 * The speed and loop flags come from optional vals. A fresh PlayAnimOnIdle is built for each
 * actor, assigned to it and applied by OnSwitchPlayAni, and the action returns true at once.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class EngineRolePlayAnim : EngineExeAction
    {
        public EngineRolePlayAnim()
        {

        }

        private delegate void HelpFunc(ViewActor a);

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            int roleId = int.Parse(vals["roleId"]);
            string animName = vals["animName"];
            float animSpeed = 1.0f; ;
            // An absent or empty speed keeps the default of 1.0.
            if (vals.ContainsKey("speed") && vals["speed"].Length >0)
            {
                animSpeed = float.Parse(vals["speed"]);
            }

            bool isLoop = false;
            if (vals.ContainsKey("isLoop"))
            {
                // Only an isLoop of 1 loops; for example, 0 or 2 plays once.
                isLoop = (int.Parse(vals["isLoop"]) == 1) ? true : false;
            }

            HelpFunc _asignAnim = (ViewActor actor) =>
                {
                    ViewActor.PlayAnimOnIdle idleAnimCfg = new ViewActor.PlayAnimOnIdle();
                    idleAnimCfg.aniName = animName;
                    idleAnimCfg.wrapMode = ViewActor.PlayAnimOnIdle.WrapMode.Once;
                    if(isLoop)
                    {
                        idleAnimCfg.wrapMode = ViewActor.PlayAnimOnIdle.WrapMode.Loop;
                    }

                    idleAnimCfg.speed = animSpeed;
                    actor.playAnimOnIdle = idleAnimCfg;
                    actor.OnSwitchPlayAni();
                };

            // roleId can match several actors. An empty list plays nothing but still completes the
            // action.
            List<ViewActor> targets = GetViewActor(roleId);
            foreach(ViewActor actor in targets)
            {
                _asignAnim(actor);
            }

            return true;
        }

    }
}
