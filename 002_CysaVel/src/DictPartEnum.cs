/// <summary>
/// Slots are numbered 1 to 6, so zero matches no slot. Slots 1 to 4 hold the normal equipment and
/// 5 and 6 the two accessories; the equipment code names slots 2 to 6 by those roles too.
/// </summary>
public enum DictPartEnum
{
	Weapon=1,
	Cloth=2,
	Helmet=3,
	Shoes=4,
	Necklace=5,
	Jade=6,
	Body=Cloth,
	Head=Helmet,
	Cuff=Shoes,
	Accessory1=Necklace,
	Accessory2=Jade
}
