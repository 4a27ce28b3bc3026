namespace Battle.Engine
{
	/// <summary>
	/// The bits of CollideData.collidedLayer: what a move ran into.
	/// </summary>
	public enum CollideMask
	{
		ENEMY = CollideData.enemyLayer,
		OBSTACLE = CollideData.obstacleLayer,
		TEAM = CollideData.friendLayer,
		WALL = CollideData.sceneLayer,
	}
}
