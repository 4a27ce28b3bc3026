/*
 * Download states are numbered 0 to 7 in declaration order, with Init as the default.
 */
using LitJson;
using UnityEngine;
public enum DownloadState
{
	Init,
	Ready,
	Downloading,
	Merging,
	Error,
	Finish,
	Waiting,
	Over
}
