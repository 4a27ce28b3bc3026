//SceneToLogic
namespace CysaVel
{
    /// <summary>
    /// 点击技能
    /// </summary>
    public class SceneEvent_Battle_SceneToLogic_HerosSkillRequest : SceneEvent
    {
        /// <summary>
        /// 点击的技能ID，填 SkillTableManager.GeneralAttack1 至  SkillTableManager.GeneralAttack5
        /// </summary>
        public int skillId;

        /// <summary>
        /// 触发技能
        /// </summary>
        public SceneEvent_Battle_SceneToLogic_HerosSkillRequest()
            : base(Type.Battle_SceneToLogic_HerosSkillRequest)
        {

        }
    }

    /// <summary>
    /// 长按技能
    /// </summary>
    public class SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest : SceneEvent
    {
        /// <summary>
        /// 是否按下
        /// </summary>
        public bool pressed;
        /// <summary>
        /// Skill being pressed or released, as shown by pressed.
        /// </summary>
        public int skillId;

        /// <summary>
        /// Sent on both press and release.
        /// </summary>
        public SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest()
            : base(Type.SceneEvent_Battle_SceneToLogic_HerosSkillPressRequest)
        {

        }
    }
}
