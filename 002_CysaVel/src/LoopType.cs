/// <summary>
/// Two loop modes: loop is 0 and the default, pingPong is 1.
/// </summary>
public enum LoopType
{
	loop,
	pingPong
}
