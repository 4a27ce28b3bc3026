/*
 * Carries one player's guid and whether that player is collecting.
 */
namespace Battle.Engine.InputData
{
	public class InputPlayerCollectStateData
	{
		public long guid;				//唯一id
		public bool isCollecting;	//是否在采集
		public InputPlayerCollectStateData() { }
	}
}
