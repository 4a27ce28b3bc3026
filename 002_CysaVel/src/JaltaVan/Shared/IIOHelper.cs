using UnityEngine;

using JaltaVan;

namespace JaltaVan.Shared {
	/// <summary>
	/// An interface, so the file check can be swapped for another implementation.
	/// </summary>
	public interface IIOHelper {
		// Summary:
		//     Returns if the given path refers to a pre-existing file or directory, false otherwise.
		bool FileExists(string file);
	}
}
