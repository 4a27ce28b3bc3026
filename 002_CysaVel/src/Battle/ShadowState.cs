/*
 * Shadow while standing (0) or riding (1).
 */
namespace Battle
{
	public enum ShadowState
	{
Stand,
Ride
	}
}
