using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// FPS counter level of warning.
	/// </summary>
	public enum FPSLevel : byte
	{
		/// <summary>
		/// FPS bigger than highest warning value.
		/// </summary>
		Normal,
		/// <summary>
		/// FPS between highest and lowest warning values.
		/// </summary>
		Warning,
		/// <summary>
		/// FPS is lower than lowest warning value.
		/// </summary>
		Critical
	}

	/// <summary>
	/// Operation modes for <see cref="AFPSCounter"/>.
	/// </summary>
	public enum OperationMode : byte
	{
		/// <summary>
		/// Counter is disabled. No performance impact.<br/>
		/// In this mode singleton will not initialize even if requested.
		/// </summary>
		Disabled,
		/// <summary>No visible GUI. No performance impact.</summary>
		Background,
		/// <summary>Full featured counter with GUI. Performance impact.</summary>
		Normal
	}

	namespace Labels
	{
		/// <summary>
		/// Labels anchor.
		/// </summary>
		public enum LabelAnchor : byte
		{
			/// <summary>Upper left.</summary>
			UpperLeft,
			/// <summary>Upper right.</summary>
			UpperRight,
			/// <summary>Lower left.</summary>
			LowerLeft,
			/// <summary>Lower right.</summary>
			LowerRight,
			/// <summary>Upper center.</summary>
			UpperCenter,
			/// <summary>Lower center.</summary>
			LowerCenter
		}
	}
}
