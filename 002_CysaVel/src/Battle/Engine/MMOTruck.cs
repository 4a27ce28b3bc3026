/*
 * Moves a synced hero toward syncPathTargetPos each update and clears AIActive on arrival or when
 * no target is set, making no decisions of its own.
 */
namespace Battle.Engine
{
    public class MMOTruck : HeroInterface
    {
        public MMOTruck()
        {
        }
        public override void OrderUpdate()
        {
            this.UpdateState();
        }
        public override bool CheckWhatTodo()
        {
            return false;
        }
        public override void UpdateIdel()
        {
            base.UpdateIdel();
        }
        public override void UpdateMoveToTargetPos()
        {
            // A zero target clears AIActive, but the move call below still runs this frame.
            if (this.owner.syncPathTargetPos == UnityEngine.Vector3.zero)
            {
                this.owner.AIActive = false;
            }
            if (this.owner.MMOMoveRotationToPosition(this.owner.syncPathTargetPos, this.owner.heroAttribtueManager.moveSpeed.value))
            {
                this.owner.AIActive = false;
            }
        }
    }
}
