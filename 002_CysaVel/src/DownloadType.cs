/*
 * Download kinds are numbered 0 to 2, with None as the default zero value.
 */
using System.Security.Cryptography;
public enum DownloadType
{
	None,
	OneFileWithConfig,
	HGDownloadBySDK
}
