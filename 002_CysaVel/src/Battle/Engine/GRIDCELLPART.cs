namespace Battle.Engine
{
	/// <summary>
	/// The bits of a hero's collideDetectLayer and ignoreCollideDetectLayer: LAND the enemy bit,
	/// BARRIER the obstacle bit, SPAWN the friend bit, as CollideDetection reads them.
	/// </summary>
	public static class GRIDCELLPART
	{
		public const int LAND = CollideData.enemyLayer;
		public const int BARRIER = CollideData.obstacleLayer;
		public const int SPAWN = CollideData.friendLayer;
	}
}
