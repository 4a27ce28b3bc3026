/*
 * States run from None = 1 to Participanting = 5, so a default zero matches no member.
 */
namespace CysaVel
{
	public enum CountryStateType
	{
		None = 1,
		Governed,
		Signing,
		Voting,
		Participanting
	}
}
