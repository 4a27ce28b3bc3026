/*
 * Delegate type for callbacks that take no parameters and return a bool.
 */
namespace CysaVel
{
	public delegate bool Bool_Void();
}
