/*
 * Runs a hero from queued commands rather than states: OrderUpdate drives a HeroCommondManager
 * made in Init, and AIActive is cleared once the manager stops working. Ready adds one
 * PASSITION_PABODY influence that Clear removes, and sets collision layers by comparing the hero's
 * camp with the current player's country.
 */
namespace Battle.Engine
{
    public class MMOOther : HeroInterface
    {
        public HeroCommondManager commongManager;
        public MMOOther()
        {
        }
        /* 初始化,制作命令管理器*/
        public override void Init(EngineHero owner)
        {
            base.Init(owner);
            this.commongManager = new HeroCommondManager();
        }
        /* 开始(根据类型不同,初始化碰撞数据) */
        public override void Ready()
        {
            base.Ready();
            // Paired with the decrement in Clear, so each Ready needs a matching Clear.
            this.owner.heroAttribtueManager.AddInflunceTypeVal(BufferInfluenceType.PASSITION_PABODY, 1);
            this.owner.collideWithSyncPos = true;
            // Lone rangers keep the layers they already had.
            if (this.owner.logicCampType == CampType.THE_LONE_RANGER)
            {
            }
            else if (this.owner.logicCampType == (CampType)CysaVel.UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
            {
                // Same camp as the player's country collides with SPAWN and passes LAND; any other
                // camp does the reverse.
                this.owner.collideDetectLayer = GRIDCELLPART.SPAWN;
                this.owner.ignoreCollideDetectLayer = GRIDCELLPART.LAND;
            }
            else
            {
                this.owner.collideDetectLayer = GRIDCELLPART.LAND;
                this.owner.ignoreCollideDetectLayer = GRIDCELLPART.SPAWN;
            }
            this.commongManager.Ready();
        }
        public override void Clear()
        {
            this.owner.heroAttribtueManager.DescInflunceTypeVal(BufferInfluenceType.PASSITION_PABODY, 1);
            this.commongManager.Clear();
            base.Clear();
        }
        /* 命令解析 */
        public override void OrderUpdate()
        {
            if (this.commongManager.working)
            {
                this.commongManager.OrderUpdate();
            }
            // Checked again after the update, so a queue that finished this frame clears AIActive
            // at once.
            if (this.commongManager.working == false)
            {
                this.owner.AIActive = false;
            }
        }
        /// <summary>
        /// These command methods forward to the manager.
        /// </summary>
        internal override void AddCommond(BaseCommond commond)
        {
            this.commongManager.AddCommond(commond);
        }
        internal override void DeleteCommond(CommonType ct)
        {
            this.commongManager.DeleteCommond(ct);
        }
        internal override void DeleteSkillCommond(int skillId)
        {
            this.commongManager.DeleteSkillCommond(skillId);
        }
        internal override bool IsHasSkillCommond(int id)
        {
            return this.commongManager.HasSkillCommond(id);
        }
    }
}
