/*
 * Low, Middle and High are 0 to 2, and Count equals 3, the number of real priorities.
 */
namespace AssetLoad
{
	public enum ResourceLoadPriority
	{
		Low,
		Middle,
		High,
		Count
	}
}
