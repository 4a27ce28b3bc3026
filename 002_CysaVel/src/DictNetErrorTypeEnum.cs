/// <summary>
/// Error kinds are numbered 1 to 4, so a default zero matches none.
/// </summary>
public enum DictNetErrorTypeEnum
{
	Attention=1,
	Serious=2,
	Function=3,
	DialogRestart=4
}
