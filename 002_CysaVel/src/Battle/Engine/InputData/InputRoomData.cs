/*
 * Top-level battle input: room, version, scene and copy ids, the attacking and defending players,
 * and obstacles.
 */
using System.Collections.Generic;

namespace Battle.Engine.InputData
{
	public class InputRoomData
	{
		public long roomId;
		public int dataVersion;
		public int senceID;
		public int copyID;
		
		public List<InputPlayerData> attacker;
		public List<InputPlayerData> defender;
		public List<InputObstacleData> obstacles;
	}
}
