namespace Battle
{
	/// <summary>
	/// Whether a hero sits on its mount, as the ride request and the mount view take it: 0 on
	/// foot, 1 riding.
	/// </summary>
	public enum RideState
	{
		Normal = 0,
		Ride = 1,
	}
}
