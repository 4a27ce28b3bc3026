/// <summary>
/// S is -1, so the order runs S, A, B, C from -1 to 2, with A as the default zero.
/// </summary>
public enum VisibleLayer
{
	S = -1,
	A,
	B,
	C
}
