/*
 * Hands out one shared IResLoadMgr, creating a ResLoadMgr on the first Inst() call and returning
 * that same object afterwards.
 */
namespace CysaVel
{
    /// <summary>
    /// 资源加载器工厂
    /// </summary>
    public class ResLoadMgrFact
    {
        /// <summary>
        /// 内部加载资源管理器实例对象
        /// </summary>
        private static IResLoadMgr inst;
        public static IResLoadMgr Inst()
        {
            if (inst == null)
            {
                inst = new ResLoadMgr();
            }
            return inst;
        }
    }
}
