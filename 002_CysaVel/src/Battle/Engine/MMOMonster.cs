/*
 * Drives a monster whose movement comes from synced data: each OrderUpdate runs the state machine,
 * and the move state brings it to syncPathTargetPos, applies the saved facing and clears AIActive.
 * Entering the move state records an expected end time, and outside team and union instances a
 * check snaps the monster onto its target when that time plus a configured delay passes before it
 * arrives.
 */
namespace Battle.Engine
{
    /* 怪物的AI */
    public class MMOMonster : HeroInterface
    {
        public MMOMonster()
        {
        }
        /* 初始化数据 */
        public override void Ready()
        {
            // Read once here; zero or less turns the snap in CheckMovePosition off.
            timeOut = CysaVel.ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.SwitchMonsterPosition);
            // Detects LAND cells and ignores every other layer.
            this.owner.collideDetectLayer = GRIDCELLPART.LAND;
            this.owner.ignoreCollideDetectLayer = ~GRIDCELLPART.LAND;
            this.owner.collideWithSyncPos = true;
        }
        public override void OrderUpdate()
        {
            this.UpdateState();
        }
        /* AI的逻辑,MMO不用 */
        public override bool CheckWhatTodo()
        {
            return false;
        }
        /* 怪物AI的逻辑,MMO不用 */
        public override void UpdateIdel()
        {
            base.UpdateIdel();
        }
        public override void SwitchState(HeroState stateType)
        {
            base.SwitchState(stateType);
            /* 状态切换成往目标点移动的时候,怪物记下它停止移动的时候的时间*/
            if (stateType == HeroState.MOVE_TO_TARGET_POS)
            {
                // Expected end is moveStartTime plus horizontal distance over move speed, scaled
                // by 1000; e.g. distance 10 at speed 5 adds 2000. CheckMovePosition compares it
                // with the server clock.
                this.moveEndTime = this.owner.moveStartTime + (long)(CommonUtil.DistanceNoY(this.owner.syncPathTargetPos, this.owner.LocalPosition) / (float)this.owner.heroAttribtueManager.moveSpeed.value) * 1000;
            }
        }
        /* 怪物的移动逻辑 */
        public override void UpdateMoveToTargetPos()
        {
            // Team and union instances path-find; other scenes move and turn straight at the
            // target and also run the snap check.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.TeamFuben || SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                if (this.owner.PathToPosition(this.owner.syncPathTargetPos, this.owner.heroAttribtueManager.moveSpeed.value, this.owner.manager.deltaTime, false, 0))
                {
                    // On arrival the saved facing is applied unless it is zero or already set.
                    if (this.owner.saveSynclogicTargetDir != UnityEngine.Vector3.zero && this.owner.Forward != this.owner.saveSynclogicTargetDir)
                    {
                        this.owner.Forward = this.owner.saveSynclogicTargetDir;
                    }
                    this.owner.AIActive = false;
                }
            }
            else
            {
                if (this.owner.MMOMoveRotationToPosition(this.owner.syncPathTargetPos, this.owner.heroAttribtueManager.moveSpeed.value))
                {
                    if (this.owner.saveSynclogicTargetDir != UnityEngine.Vector3.zero && this.owner.Forward != this.owner.saveSynclogicTargetDir)
                    {
                        this.owner.Forward = this.owner.saveSynclogicTargetDir;
                    }
                    this.owner.AIActive = false;
                }
                // Runs after the move, so a monster that arrived this frame already has AIActive
                // false and is skipped.
                CheckMovePosition();
            }
        }
        /* 检查停止移动的时候,坐标是否正确? */
        private void CheckMovePosition()
        {
            if (this.timeOut <= 0)
            {
                return;
            }
            if (this.owner.AIActive && this.GetCurrentStateType() == HeroState.MOVE_TO_TARGET_POS)
            {
                // Snaps only when an end time is set, more than timeOut has passed since it, and
                // the monster is still over 0.25 away by the horizontal measure. Zeroing
                // moveEndTime limits this to one snap per move.
                if (this.moveEndTime > 0 && ServerTimerTool.ServerUtcNow - this.moveEndTime > this.timeOut && CommonUtil.SqrtDistanceNoY(this.owner.LocalPosition, this.owner.syncPathTargetPos) > 0.25f)
                {
                    this.owner.LocalPosition = this.owner.syncPathTargetPos;
                    this.owner.Forward = this.owner.saveSynclogicTargetDir;
                    this.moveEndTime = 0;
                }
            }
        }
        /// <summary>
        /// Set by SwitchState, zeroed after a snap.
        /// </summary>
        private long moveEndTime;
        private int timeOut;
    }
}
