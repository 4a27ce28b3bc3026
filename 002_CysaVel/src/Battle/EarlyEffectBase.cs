/*
 * Builds the skill warning marker shown under an actor. The base class holds one pooled marker
 * object and the id of the timer that removes it. The static factory picks the subclass from the
 * actor's hero logic type. EarlyEffectData carries the marker's shape, angle, offset, scale and
 * lifetime into CreateEarlyEffect. UnloadEarlyEffect undoes that work.
 */
using Battle;
using CysaVel;
using Battle.Engine;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 技能预警
    /// </summary>
    public class EarlyEffectBase : ViewBase
    {
        public GameObject m_EarlyEffectObj = null;
        public int m_continueTimeId = 0;

        public virtual void CreateEarlyEffect(EarlyEffectData earlyEffectData)
        {

        }

        /// <summary>
        /// The string parameter lets this method be passed straight to TimerFactory as the removal
        /// callback in PlayerEarlyEffect. When no marker exists, nothing happens, and
        /// m_continueTimeId is left unchanged.
        /// </summary>
        public virtual void UnloadEarlyEffect(string str = "")
        {
            if (m_EarlyEffectObj != null)
            {
                // The timer is stopped and removed before the object is unspawned, so the pending
                // callback cannot fire again on a later marker.
                TimerFactory.GetInstance().Stop(m_continueTimeId);
                TimerFactory.GetInstance().Remove(m_continueTimeId);

                GameObjectPoolManager.Instance.Unspawn(m_EarlyEffectObj);
                m_EarlyEffectObj = null;
            }
        }

        /// <summary>
        /// Only HeroLogicType.PLAYER gets PlayerEarlyEffect. Every other logic type gets
        /// NoneEarlyEffect, whose CreateEarlyEffect does nothing.
        /// </summary>
        public static EarlyEffectBase GetModelBaseByHeroLogicType(ViewActor actor)
        {
            HeroLogicType heroLogicType = (HeroLogicType)actor.instHeroData.modelData.heroLogicType;
            switch (heroLogicType)
            {
                case HeroLogicType.PLAYER:return new PlayerEarlyEffect();
            }

           return new NoneEarlyEffect();
        }
    }

    public class NoneEarlyEffect : EarlyEffectBase
    {

    }
    public class EarlyEffectData
    {
        public ReleaseRangeType m_releaseRangeType;    //技能子类型
        public int m_dushu;                     // 预警度数
        /// <summary>
        /// The scale fields default to 1, so a marker keeps its prefab size unless the data sets
        /// them.
        /// </summary>
        public float m_radiusScaleVal = 1;            // 半径比例
        public float m_effectRangeOffsetDistance;  // 效果范围偏移距离
        public float m_effectRangeOffsetAngle;     // 效果范围偏移角度
        public float m_time;                       // 持续时间
        public float m_wideScaleVal = 1;     // 预警宽度缩放 
        public float m_lengthScaleVal = 1;   // 预警长度缩放      

    }
}
