/// <summary>
/// Three members numbered 0 to 2, with NORMAL as the default zero value.
/// </summary>
public enum FaceType
{
	NORMAL,
	ANGER,
	PAIN
}
