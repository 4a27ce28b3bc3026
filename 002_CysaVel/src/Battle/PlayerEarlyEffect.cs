/*
 * Builds the player's skill warning marker. It picks a pooled effect by release range type and
 * hangs it at the actor's feet hang point. Then it shifts the marker by an offset angle and
 * distance, scales it by shape, and can schedule its own removal.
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
    public class PlayerEarlyEffect : EarlyEffectBase
    {
        public override void LoadModel()
        {
     
        }

        public override void CreateEarlyEffect(EarlyEffectData earlyEffectData)
        {
            // Any previous marker and its timer are removed first, so an actor shows at most one
            // marker.
            UnloadEarlyEffect();
            string pathName = string.Empty;
            switch (earlyEffectData.m_releaseRangeType)
            {
                case ReleaseRangeType.Circle:
                    // The circle prefab path ends with the warning degrees, so m_dushu 90 selects
                    // ".../yujing_shan90".
                    pathName = "Effect/gongyong_texiao/yujing_shan" + earlyEffectData.m_dushu;
                    break;
                case ReleaseRangeType.Square:
                    DictCommonEffect.Model commonEffectModel = DictDataManager.Instance.dictCommonEffect.GetModel((int)DictCommonEffectEnum.SquareEarly);
                    pathName = commonEffectModel.resValue;
                    break;
            }
         
            m_EarlyEffectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(pathName);
            m_EarlyEffectObj.transform.parent = actor.actorModel.GetMonoTrans(HangPointType.FEET_EXCURSION);
            m_EarlyEffectObj.transform.localPosition = new Vector3(0, 0.1f, 0);
            m_EarlyEffectObj.transform.localRotation = Quaternion.identity;

            // The hang point's world rotation is turned by the offset angle around Y, and the
            // marker moves along that forward direction. For example, angle 90 with distance 2
            // places it 2 units to the hang point's right.
            Quaternion offsetRotation = m_EarlyEffectObj.transform.rotation * Quaternion.Euler(0, earlyEffectData.m_effectRangeOffsetAngle, 0);
            m_EarlyEffectObj.transform.position = m_EarlyEffectObj.transform.position + offsetRotation * Vector3.forward * earlyEffectData.m_effectRangeOffsetDistance;

            if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Circle)
            {
                // A circle scales X and Z by the same radius factor. A square uses width on X and
                // length on Z. Y always stays 1.
                m_EarlyEffectObj.transform.localScale = new Vector3(earlyEffectData.m_radiusScaleVal, 1, earlyEffectData.m_radiusScaleVal);
            }
            else if (earlyEffectData.m_releaseRangeType == ReleaseRangeType.Square)
            {
                m_EarlyEffectObj.transform.localScale = new Vector3(earlyEffectData.m_wideScaleVal, 1, earlyEffectData.m_lengthScaleVal);
            }
            else
            {
                m_EarlyEffectObj.transform.localScale = Vector3.one;
            }

            // With m_time 1.5, a 1500 ms timer calls UnloadEarlyEffect. A zero or negative time
            // leaves the marker until something else unloads it, and m_continueTimeId then keeps
            // its previous value.
            if (earlyEffectData.m_time > 0)
            {
                int continueSkillTime = (int)(earlyEffectData.m_time * 1000);
                m_continueTimeId = TimerFactory.GetInstance().CreateAndStart(continueSkillTime, UnloadEarlyEffect);
            }
        
        }

        public override void DestroyModel()
        {
            UnloadEarlyEffect();
        }
    }

}
