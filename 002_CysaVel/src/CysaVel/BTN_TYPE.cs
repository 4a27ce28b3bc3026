/*
 * Button layout choice: ONE_BTN is 0 and the default, TWO_BTN is 1.
 */
namespace CysaVel
{
	public enum BTN_TYPE
	{
		ONE_BTN,
		TWO_BTN
	}
}
