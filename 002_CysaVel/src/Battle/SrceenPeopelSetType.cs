namespace Battle
{
	/// <summary>
	/// The stored screen people count stage of the settings page: 1 low, 2 medium, 3 high.
	/// </summary>
	public enum SrceenPeopelSetType
	{
		setLow = 1,
		setMedium = 2,
		setHeigh = 3,
	}
}
