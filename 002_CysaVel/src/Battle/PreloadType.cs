/*
 * What to preload: nothing, all, PVE or MMO content.
 */
namespace Battle
{
	public enum PreloadType
	{
NONE,
ALL,
PVE,
MMO
	}
}
