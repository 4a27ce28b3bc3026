namespace JaltaVan
{
	/// <summary>
	/// SplineOrientationModes is used to determine how the Position Rotation and Scale of the Track will
	/// be calculated.
	/// </summary>
	public enum SplineOrientationMode
	{
		/// <summary>
		/// Values are explicit, so the order of members can change without renumbering.
		/// </summary>
		ManualOrientation = 0,
		LookAtTransform = 1,
		LookAhead = 2
	}
}
