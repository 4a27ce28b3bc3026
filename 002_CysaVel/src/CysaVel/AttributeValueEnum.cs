/*
 * Absolute, Percent and Blend are 0 to 2, Unkown is -1 and Count is 3.
 */
namespace CysaVel
{
	public enum AttributeValueEnum
	{
		Unkown = -1,
		Absolute,
		Percent,
		Blend,
		Count
	}
}
