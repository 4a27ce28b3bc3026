namespace JaltaVan
{
	/// <summary>
	/// Used to determine type of Evaluation to use for this Spline
	/// </summary>
	public enum SplineType
	{
		/// <summary>
		/// StraightLine is zero and so the default evaluation type.
		/// </summary>
		StraightLine,
		QuadraticBezier,
		CubicBezier,
		CatmullRom
	}
}
