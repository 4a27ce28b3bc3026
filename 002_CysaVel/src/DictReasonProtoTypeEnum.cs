/// <summary>
/// Three implicit values: talisman is 0, Tongxuan 1 and Helpfight 2.
/// </summary>
public enum DictReasonProtoTypeEnum
{
	talisman,
	Tongxuan,
    Helpfight
}
