
/*
 * Holds a skill's move entry loaded from the move table and passes itself to the owning skill's
 * Move. InitData keeps the table model and works on a clone in modelData. movetime divides the
 * clone's value by the skill's SkillTimeFactor, so a factor of 2 turns 1.0 into 0.5.
 */
namespace Battle.Engine
{
    /// <summary>
    /// 技能闪现
    /// </summary>
    public class MoveCast
    {
        public DictHeroSkillMove.Model dict_model;
        public EngienSkill owner;
        public double movetime {
            get {
                return modelData.movetime / (double)owner.SkillTimeFactor;
            }
        }
        public DictHeroSkillMove.Model modelData;
        public void InitData(int moveId, EngienSkill owner)
        {
            this.owner = owner;
            dict_model = owner.manager.currentTableDataUtil.dictDataManager.dictHeroSkillMove.GetModel(moveId);
            modelData = dict_model.Clone();
        }      
        public void Move()
        {            
            owner.Move(this);
        }
        public void LevelUp(int addlev)
        {
        }
    }
}
