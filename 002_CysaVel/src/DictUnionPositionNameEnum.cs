/// <summary>
/// Ranks 1 to 3 run from leader down to member, and NONE sits apart at 100.
/// </summary>
public enum DictUnionPositionNameEnum
{
	BANGZHU = 1, // 帮主
	FUBANGZHU = 2, // 副帮主
	BANGZHONG = 3, // 帮众
	NONE = 100 // 这个默认不用，这是给右上角用的
}
