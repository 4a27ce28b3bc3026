namespace Battle
{
	/// <summary>
	/// How many leading folders FilePathUtils.FixPathToResources drops to make a Resources path:
	/// a path under Assets/Resources drops two.
	/// </summary>
	public static class PathType
	{
		public const int Assets = 2;
	}
}
