namespace Battle.Engine
{
	/// <summary>
	/// The buffType column of the skill release buff table: 0 a timed buff, 1 a lasting one that
	/// stays until it is cleared.
	/// </summary>
	public static class DictBuffTypeEnum
	{
		public const int BUFF = 1;
	}
}
