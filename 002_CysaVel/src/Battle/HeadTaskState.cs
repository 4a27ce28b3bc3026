/*
 * Head task states, lowercase members valued 0 to 5.
 */
namespace Battle
{
	public enum HeadTaskState
	{
none,
husong,
pohuai,
husong_zudui,
pohuai_zudui,
follow
	}
}
