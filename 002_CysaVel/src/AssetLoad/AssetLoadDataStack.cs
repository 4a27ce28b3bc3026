/*
 * Callback type that receives a resource path and the loaded Unity object.
 */
using System;
using UnityEngine;
namespace AssetLoad
{
	public delegate void OnLoadResouceAsyncDone(string path, UnityEngine.Object asset);
}
