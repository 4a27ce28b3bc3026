/*
 * Holds tunable scene settings: display limits, server message timing, timeouts and distance
 * thresholds. StartRunning fills the two display limits from the player's screen-people setting in
 * BaseSetDataManager. It then lets the static server values override the message interval and the
 * timeout, but only when they are positive.
 */
using UnityEngine;
using Battle.Engine;
using CysaVel.PB;

namespace Battle
{
    /// <summary>
    /// 场景配置类，记录场景代码可配置项
    /// </summary>
    public class SceneConfigData : MonoBehaviour
    {
        /// <summary>
        /// 角色血量条，显示血量的最大数量
        /// </summary>
        public int playerModelMaxCount = 20;

        /// <summary>
        /// 场景中模型载入上限
        /// </summary>
        public const int PlayerModelMaxCount = 1024;

        /// <summary>
        /// 同时显示模型的最大数量（活着的角色）
        /// </summary>
        public int mmoShowModelMaxCount = 6;

        /// <summary>
        /// MMOModel时同时载入简单模型上限
        /// </summary>
        public int mmoLoadSimpleModelMaxCount;

        /// <summary>
        /// MMOModel时载入的Model保留时间
        /// </summary>
        public float mmoDelayedClearModelListTime;

        /// <summary>
        /// 服务器的消息间隔
        /// </summary>
        public double msgSpace = 0.1f;

        /// <summary>
        /// 服务器的消息间隔
        /// </summary>
        public static double serverMoveMsgSpace=0;

        /// <summary>
        /// 服务器承认移动和技能的超时限
        /// </summary>
        public double skillAndReleaseAndMoveTimeout = 3;

        /// <summary>
        /// 服务器承认移动和技能的超时限
        /// </summary>
        public static double serverMoveAndSkillTimeoutms=0;

        /// <summary>
        /// 世界时间比率
        /// </summary>
        public float worldTimeScale = 1;
        
        /// <summary>
        /// 探测本地玩家的时间间隔
        /// </summary>
        public int detectLocalPlayerTimeSpace=1;

        /// <summary>
        /// 探测本地玩家时，动态加载距离阀值(平方根形式)
        /// </summary>
        public float detectLocalPlayerMainHeroRangeSqrtSpace = 0.025f;

        /// <summary>
        /// 探测本地玩家时，动态可视角度
        /// </summary>
        public float detectLocalPlayerViewCameraAngle = 30;

        /// <summary>
        /// 探测本地玩家时，镜头放宽距离(观察前方X距离，比在背后X距离为放大单位)
        /// </summary>
        public float detectLocalPlayerViewCameraSqrtDistance = 1;

        /// <summary>
        /// 服务器移动的距离阀值(平方根形式)
        /// </summary>
        public float serverMoveRangeSqrtSapce = 0.025f;

        /// <summary>
        /// 直接修改位置，此处设置距离阀值(平方根形式)
        /// </summary>
        public float serverDirectlyChangePosSqrtSpace = 8 * 8;

        /// <summary>
        /// 直接修改速度，此处设置速度阀值(平方根形式)
        /// </summary>
        public float serverDirectlyAcceSpeedSqrtSpace = 5 * 5;

        /// <summary>
        /// 请求玩家数据的等待时间
        /// </summary>
        public int requestPlayerDataWaitTime = 10;
        
        /// <summary>
        /// 加载模型的队列数量
        /// </summary>
        public int mmoLoadHeroMaxCount=1;

        public void Init()
        {
        }

        /// <summary>
        /// Runs after Init has been called and before the limits are read, since it overwrites the
        /// inspector defaults.
        /// </summary>
        public void StartRunning()
        {
            //根据屏幕数量显示模型数量
            switch (BaseSetDataManager.Instance.SrceenPeopleCountStage)
            {
                // Each stage supplies a pair of values: the count of health bars shown and the
                // count of MMO models shown at once.
                case (int)SrceenPeopelSetType.setLow:
                    playerModelMaxCount = BaseSetDataManager.Instance.ScreenPeopleLow;
                    mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelLow;
                    break;
                case (int)SrceenPeopelSetType.setMedium:
                    playerModelMaxCount = BaseSetDataManager.Instance.ScreenPeopleMedium;
                    mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelMedium;
                    break;
                case (int)SrceenPeopelSetType.setHeigh:
                    playerModelMaxCount = BaseSetDataManager.Instance.ScreenPeopleHeigh;
                    mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelHeigh;
                    break;
                // An unknown stage falls back to the low values.
                default:
                    playerModelMaxCount = BaseSetDataManager.Instance.ScreenPeopleLow;
                    mmoShowModelMaxCount = BaseSetDataManager.Instance.MmoShowModelLow;
                    break;
            }

            // The static fields start at 0, so the serialized default stays in use unless a
            // positive server value has been assigned before this call.
            if (serverMoveMsgSpace > 0)
            {
                msgSpace = serverMoveMsgSpace;
            }
            if (serverMoveAndSkillTimeoutms > 0)
            {
                skillAndReleaseAndMoveTimeout = serverMoveAndSkillTimeoutms;
            }
        }
    }
}
