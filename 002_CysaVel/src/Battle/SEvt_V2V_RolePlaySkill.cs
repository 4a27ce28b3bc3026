/*
 * Scene event of type SEvt_V2V_RolePlaySkill carrying the ViewActor and the skill id it plays.
 */
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class SEvt_V2V_RolePlaySkill : SceneEvent
    {
        public ViewActor viewActor;
        public int skillId;
        public SEvt_V2V_RolePlaySkill()
            : base(SceneEvent.Type.SEvt_V2V_RolePlaySkill)
        {
        }
    }
}
