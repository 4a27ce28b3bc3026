/*
 * Precomputes an arced spawn path from two configured scene points of the actor's copy-enemy data,
 * its entry point and its birth point. Horizontal motion is a constant x/z speed covering the
 * distance over the rise plus fall time, and height comes from a three-key AnimationCurve that
 * rises above the birth point and lands on it. All values keep their zero defaults when there is
 * no copy-enemy data or either point is missing.
 */
using CysaVel;
using Battle.Engine;
using UnityEngine;

namespace Battle
{
    public class BronCurveData
    {
        public Vector3 enterPointVec = Vector3.zero;

        public Vector3 bormPointVec = Vector3.zero;

        public Vector3 enterForward = Vector3.zero;

        public Vector3 bormForward = Vector3.zero;

       

        public float maxHeight = 0;
        public float startBronUpTime = 0;
        public float bronUpTime = 0;

        public float startBronDownTime = 0;
        public float bronDownTime = 0;

        public AnimationCurve bronAnimCurve = new AnimationCurve();

        public float speedX = 0;
        public float speedZ = 0;

       



        public BronCurveData()
        {

        }


        public void Init(DictHeroBorn.Model _bornDictModel, ViewActor m_viewActor)
        {
            int sceneID = SceneManager.Instance.m_roomData.sceneID; //场景ID
            string sceneResId = DictDataManager.Instance.dictScene.GetModel(sceneID).sence_res_id;//场景资源ID

            if (m_viewActor.instHeroData.copyEnemyData != null)
            {
                //配置中的生怪点
                DictScenePointManager.Model enter_model = DictScenePointManager.Instance.GetModel(sceneResId, m_viewActor.instHeroData.copyEnemyData.enter_positon_id);

                //配置中的出生点
                DictScenePointManager.Model born_model = DictScenePointManager.Instance.GetModel(sceneResId, m_viewActor.instHeroData.copyEnemyData.position_id);

                if (enter_model != null && born_model != null)
                {
                    maxHeight = _bornDictModel.up_height;
                    bronUpTime = _bornDictModel.up_time;
                    startBronUpTime = SceneManager.Instance.time;
                    bronDownTime = _bornDictModel.down_time;

                    enterPointVec = new Vector3(enter_model.positionx, enter_model.PositionY, enter_model.positionz);
                    bormPointVec = new Vector3(born_model.positionx, born_model.PositionY, born_model.positionz);

                    enterForward = CommonUtil.Rotation(Vector3.forward, enter_model.eluery);
                    bormForward = CommonUtil.Rotation(Vector3.forward, born_model.eluery);

                    // The x distance is spread over the whole flight, e.g. enter x 0, born x 10,
                    // up 0.5 and down 1.5 give speedX 5, so x reaches 10 when the curve ends at 2.
                    speedX = (float)((born_model.positionx - enter_model.positionx) / (_bornDictModel.up_time + _bornDictModel.down_time));
                    speedZ = (float)((born_model.positionz - enter_model.positionz) / (_bornDictModel.up_time + _bornDictModel.down_time));

                    bronAnimCurve = CreateCurve();
                }
                else
                {
                    // When either point lookup fails, only an error is logged and every field
                    // keeps its default.
                    if (Debug.logger.logEnabled)
                    {
                        LogFact.Inst().LogError("严重错误！m_viewActor.instHeroData.copyEnemyData  is null！");
                    }
                }
            }
        }



        private AnimationCurve CreateCurve()
        {
            Keyframe[] keyFrames = new Keyframe[3];

            // Keys: entry height at time 0, born height plus maxHeight at bronUpTime, born height
            // at bronUpTime plus bronDownTime; with born y 0, maxHeight 3, up 0.5 and down 1.5 the
            // peak is y 3 at 0.5 and landing comes at 2.
            keyFrames[0] = new Keyframe(0, enterPointVec.y);
            keyFrames[1] = new Keyframe(bronUpTime, bormPointVec.y + maxHeight);
            keyFrames[2] = new Keyframe(bronUpTime + bronDownTime, bormPointVec.y);

            AnimationCurve resultGround = new AnimationCurve(keyFrames);

            return resultGround;
        }
    }
}
