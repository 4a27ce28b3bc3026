/// <summary>
/// Country war flag ids as the server sends them: 1001 main, 1002 mid, 1003 out, 1004 left,
/// 1005 right.
/// </summary>
public enum DictFlagNoEnum
{
	FlagMain = 1001,
	FlagMid = 1002,
	FlagOut = 1003,
	FlagLeft = 1004,
	FlagRight = 1005
}
