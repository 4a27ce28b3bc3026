/*
 * Scene event tagged Battle_LogicToScene_StartSkill that carries a hero guid, a skill id and an
 * internal double start time.
 */
namespace CysaVel
{
    public class SceneEvent_Battle_LogicToScene_StartSkill : SceneEvent
    {
        public long heroGUID;
        public int skillId;
        internal double startSkillTime;

        public SceneEvent_Battle_LogicToScene_StartSkill() : base(Type.Battle_LogicToScene_StartSkill)
        {
        }
    }
}
