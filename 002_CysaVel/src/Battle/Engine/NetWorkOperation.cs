/*
 * Holds one network message with its timer and operation type. Both reset methods clear timer and
 * msg but leave operationType unchanged.
 */
namespace Battle.Engine
{
	public class NetWorkOperation : BattleObject
    {
        /// <summary>
        /// 战高度,超过时间接触,换成消息中的gametimer
        /// </summary>
        public long timer;
        /// <summary>
        /// 网络消息的体
        /// </summary>
        public object msg;
        /// <summary>
        /// 操作类别
        /// </summary>
        public NetOperationType operationType;
        
        public override void ClearBattleObj()
        {
            this.timer = 0;
            this.msg = null;
            base.ClearBattleObj();
        }
		public override void ReadyBattleObj(){
			base.ReadyBattleObj();
            this.timer = 0;
            this.msg = null;
		}
    }
}
