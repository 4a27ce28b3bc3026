/*
 * Equipment kinds are numbered 1 to 5, so a default zero matches none.
 */
namespace CysaVel
{
	public enum EEquipType
	{
		eCloth = 1,
		eLHWeapon,
		eRHWeapon,
		eDHWeapon,
		eBKWeapon
	}
}
