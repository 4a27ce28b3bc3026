/*
 * Plain data for one obstacle: its input guid, obstacle id, position id and initial state string.
 */
namespace Battle.Engine.InputData
{
	public class InputObstacleData
	{
		public long inputGUID;
		public int obstacleID;
		public int positionID;
		public string initState;
	}
}
