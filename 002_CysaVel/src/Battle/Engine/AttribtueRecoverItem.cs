using CysaVel.PB;

namespace Battle.Engine
{
    /// <summary>
    /// 属性恢复物品(包括加血、加蓝)
    /// </summary>
    public class AttribtueRecoverItem
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        protected int goodFunID;
        /// <summary>
        /// 物品GUID
        /// </summary>
        public long guid { get; protected set; }

        /// <summary>
        /// 物品模型数据
        /// </summary>
        public DictSceneItemAttribtueFun.Model modelData
        {
            // Looked up again from the dictionary on each read using goodFunID, so the result
            // follows the current dictionary data.
            get
            {
                return DictDataManager.Instance.dictSceneItemAttribtueFun.GetModel(goodFunID);
            }
        }

        protected TimeEnentHandler coolDownEvent;

        public AttribtueRecoverItem()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(int goodID)
        {

        }
        /// <summary>
        /// 准备、就绪
        /// </summary>
        public void Ready()
        {

        }
        /// <summary>
        /// 重置物品冷却时间
        /// </summary>
        protected void ResetCoolDown()
        {

        }
     
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            
        }
        /// <summary>
        /// 获取剩余购买时间
        /// </summary>
        public double GetCDTimer()
        {
            // Always returns 0, meaning no remaining time is reported.
            return 0;
        }
    }
}
