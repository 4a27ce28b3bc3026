/// <summary>
/// Slots are numbered 1 to 6, so zero matches no slot.
/// </summary>
public enum DictPartEnum
{
	Weapon=1,
	Cloth=2,
	Helmet=3,
	Shoes=4,
	Necklace=5,
	Jade=6
}
