/*
 * Lazily creates one shared LogicMgr and returns it as ILogic on every call.
 */
namespace CysaVel
{
	// 逻辑工厂类，工厂模式产生一个逻辑管理类。
	public class ILogicFactory
	{
		private static ILogic instance;

		public static ILogic Inst()
		{
			if (instance == null)
			{
				instance = new LogicMgr ();
			}
			return instance;
		}
	}
}
