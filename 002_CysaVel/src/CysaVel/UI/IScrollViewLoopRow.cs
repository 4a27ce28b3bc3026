namespace CysaVel.UI
{
	using System;
	using UnityEngine;

	/// <summary>
	/// One row of a looping scroll view: the position is settable, Index is read-only, and
	/// RefreshRow takes the data index to show.
	/// </summary>
	public interface IScrollViewLoopRow
	{
		Vector3 LocalPosition
		{ get; set; }

		int Index
		{ get; }

		void RefreshRow(int index);
	}
}
