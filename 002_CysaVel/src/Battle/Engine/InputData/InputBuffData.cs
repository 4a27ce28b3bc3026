/*
 * Plain data for one buff in a hero's input: its guid, buff id, level and duration.
 */
namespace Battle.Engine.InputData
{
	public class InputBuffData
	{
		public long guid;
		public int buffID;
		public int level;
		public double duration;
		public InputBuffData() { }
	}
}
