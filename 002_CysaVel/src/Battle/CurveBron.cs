/*
 * Curve spawn: SetEnmeyBronDataByType builds the BronCurveData from the spawn row and actor and
 * must run before SetWaitPos or UpdateBronPosByType, which both read it. SetWaitPos parks the
 * actor at the entry point and direction, and each update moves it along the arc until the flight
 * time is over, then pins it to the birth point.
 */
using CysaVel;
using UnityEngine;

namespace Battle
{
    public class CurveBron : BronBase
    {

        private BronCurveData m_bronCurveData;

        public CurveBron()
        {

        }


        public BronCurveData bronCurveData
        {
            get { return m_bronCurveData; }
        }




        //根据生怪方式不同，加载怪物数据*
        public override void SetEnmeyBronDataByType()
        {
            //是否曲线生怪*
            m_bronCurveData = new BronCurveData();
            m_bronCurveData.Init(aiBronState.m_bornDictModel, aiBronState.m_viewActor);
        }



        //设置单位生成前的待命位置*
        public override void SetWaitPos()
        {
            aiBronState.m_viewActor.LocalPosition = m_bronCurveData.enterPointVec;
            aiBronState.m_viewActor.Forward = m_bronCurveData.enterForward;
        }



        //播放生怪动画*
        public override void PlayEnmeyBronAniByType()
        {
            //播动画生
            aiBronState.m_viewActor.actorModel.Play(aiBronState.m_bornDictModel.born_anim_name, WrapMode.Once, true, 0);

        }


        //更新怪物生成的位置*
        public override void UpdateBronPosByType()
        {
            // Elapsed time is counted from the spawn-animation start stored on the AI state, not
            // from the time BronCurveData recorded.
            float aniTime = SceneManager.Instance.time - aiBronState.m_startPlayBronAniTime;

            //** 曲线生怪*
            if (aniTime < m_bronCurveData.bronUpTime + m_bronCurveData.bronDownTime)
            {
                //Y值的变化由动画曲线控制**********0825*
                float tempHeight = 0;
                tempHeight = m_bronCurveData.bronAnimCurve.Evaluate(aniTime);

                // X and z move linearly from the entry point, e.g. aniTime 1 with speedX 5 from x
                // 0 gives x 5; y is the curve value at that time.
                Vector3 newPos = new Vector3(m_bronCurveData.enterPointVec.x + aniTime * m_bronCurveData.speedX, tempHeight, m_bronCurveData.enterPointVec.z + aniTime * m_bronCurveData.speedZ);

                aiBronState.m_viewActor.LocalPosition = newPos;
            }
            else
            {
                // After the flight, every call puts the actor on the birth point, syncs its target
                // position there and turns it to the birth direction.
                aiBronState.m_viewActor.LocalPosition = m_bronCurveData.bormPointVec;

                if (aiBronState.m_viewActor.Trans != null)
                {
                    ViewTools.SetTargetPos(aiBronState.m_viewActor, aiBronState.m_viewActor.LocalPosition);
                }

                aiBronState.m_viewActor.Forward = m_bronCurveData.bormForward;
            }
        }



    }
}
