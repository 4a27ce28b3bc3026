/// <summary>
/// Three types numbered 1 to 3, so a default zero matches none.
/// </summary>
public enum DictTongxuanTypeEnum
{
	LIANGYI = 1,
	SIXIANG = 2,
	BAGUA = 3,
}
