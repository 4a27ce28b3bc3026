/// <summary>
/// Three update modes numbered 0 to 2, with NO_UPDATE as the default zero.
/// </summary>
public enum ResourceUpdateMethod
{
	NO_UPDATE,
	SLIENCE_UPDATE,
	FORCE_UPDATE
}
