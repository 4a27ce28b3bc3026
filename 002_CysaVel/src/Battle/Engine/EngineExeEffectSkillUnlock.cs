/*
 * Shows the skill-unlock effect UI using the skillId and posId arguments, then completes
 * immediately.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

	public class EngineExeEffectSkillUnlock : EngineExeAction {

		protected override bool OnActionStart(BaseTrigger trigger)
        {
            int skillID = int.Parse(vals["skillId"]);
            int posId   = int.Parse(vals["posId"]);
            
            // The as cast gives null when the registered UI is of another type, and the next call
            // then throws.
            var obj = BattleUIMgr.Instance.GetBattleUI(BattleUIType.EffectSkillUnlock) as BattleUIEffectSkillUnlock;
            obj.SetSkillParam(skillID, posId);
            obj.Show();

            return true;
        }
    }
}
