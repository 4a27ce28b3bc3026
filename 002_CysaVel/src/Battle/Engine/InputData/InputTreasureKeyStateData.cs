/*
 * Carries one object's guid and whether it has a key.
 */
namespace Battle.Engine.InputData
{
	public class InputTreasureKeyStateData
	{
		public long guid;				//唯一id
		public bool haveKey;			//true=有钥匙 false=没钥匙
		public InputTreasureKeyStateData() { }
	}
}
