/*
 * Internal states of the help-fight level page: level up or star change.
 */
namespace CysaVel.UI
{
	internal enum EUIHELPFIGHTLEVELSTATE
	{
		LEVELUP,
		STARCHANGE
	}
}
