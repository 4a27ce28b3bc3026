namespace Battle
{
	/// <summary>
	/// Hero is 0, so it is the default value.
	/// </summary>
	public enum HeroLogicType
	{
		Hero,
		SimpleModel,
		CampModel,
		NihibiModel,
		Stuff,
		Truck,
		Flag,
		// The name some callers use for the player hero type.
		PLAYER = Hero
	}
}
