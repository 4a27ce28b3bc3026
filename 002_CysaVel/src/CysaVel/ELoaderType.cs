/*
 * Loader kinds are numbered 0 to 4, with eNone as the default zero value.
 */
namespace CysaVel
{
	public enum ELoaderType
	{
		eNone,
		eLoadScene,
		eLoadSceneAdd,
		eLoadComResAsync,
		eLoadComResSync
	}
}
