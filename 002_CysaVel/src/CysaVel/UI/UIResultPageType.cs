/*
 * Result page kinds, NONE 0 to KuafuTianti 5.
 */
namespace CysaVel.UI
{
	public enum UIResultPageType
	{
		NONE,
		FUBEN,
		ARENA,
		MULTIFUBEN,
		BIOGRAPHY,
		KuafuTianti
	}
}
