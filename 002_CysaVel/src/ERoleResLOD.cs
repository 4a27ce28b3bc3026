/// <summary>
/// Three levels numbered 0 to 2, so Level1 is zero, not one.
/// </summary>
public enum ERoleResLOD
{
	Level1,
	Level2,
	Level3
}
