/*
 * Contract for opening the folder that displays a given file path.
 */
using UnityEngine;
using JaltaVan.Initialization;
using JaltaVan.UI;

namespace JaltaVan.Shared
{
	public interface IOpen
	{
		void OpenFolderToDisplayFile(string filePath);
	}
}
