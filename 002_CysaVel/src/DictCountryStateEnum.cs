/// <summary>
/// Country states by the numbers the server's CountryStateType sends: 3 signing, 4 voting,
/// 5 taking part.
/// </summary>
public enum DictCountryStateEnum
{
	Signing = 3,
	Voting = 4,
	Participanting = 5
}
