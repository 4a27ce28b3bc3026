/*
 * Carries one object's guid and whether it can be attacked.
 */
namespace Battle.Engine.InputData
{
	public class InputTreasureBeAttackStateData
	{
		public long guid;				//唯一id
		public bool canBeAttack;	//是否可以被攻击
		public InputTreasureBeAttackStateData() { }
	}
}
