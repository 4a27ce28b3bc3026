/*
 * Gathers static helpers for the battle view. Some act on a GameObject hierarchy: layer, render
 * queue and particle scale. Others cover actor placement and angle math, NPC lookups through the
 * dictionary tables, detection of touches on UI, and measuring text width. The class keeps no
 * state; each method reads Unity input, cameras or singleton managers directly when it is called.
 */
using UnityEngine;
using Battle.Engine;
using CysaVel;
using Battle;
using System.Xml.Serialization;
using CysaVel.UI;

namespace Battle
{
    public class ViewTools
    {
        /// <summary>
        /// The layer number is resolved once from its name and applied to the object. The recursive
        /// calls pass only the name, so the default recursive=true covers the whole subtree; with
        /// recursive false, only the root changes.
        /// </summary>
        public static void SetViewObjLayer(GameObject obj, string layer, bool recursive = true)
        {
            int layerTemp = LayerMask.NameToLayer(layer);
            if (obj != null)
            {
                obj.layer = layerTemp;
                if (recursive)
                {
                    for (int i = 0; i < obj.transform.childCount; i++)
                    {
                        SetViewObjLayer(obj.transform.GetChild(i).gameObject, layer);
                    }
                }
            }

        }

        //更改渲染队列
        public static void ChangeRenderQueue(GameObject go, int newQueue)
        {

            // The true argument includes inactive children. Renderer.materials gives per-renderer
            // instances, so the queue change does not touch shared material assets, and null
            // material slots are skipped.
            Transform[] trans = go.GetComponentsInChildren<Transform>(true);
            foreach (Transform tra in trans)
            {
                if (tra.GetComponent<Renderer>() != null)
                {
                    foreach (Material mat in tra.GetComponent<Renderer>().materials)
                    {
                        if (mat)
                        {
                            mat.renderQueue = newQueue;
                        }
                    }
                }
            }
        }

        /**
         * 设置角色位置
         */
        public static void SetTargetPos(ViewActor actor, Vector3 targetPos)
        {
            Vector3 position = Vector3.zero;
            // The actor moves only when PositionValidate succeeds, and it moves to the position
            // that call returns, not to the raw target. If the check fails, the actor stays where
            // it is.
            if (Battle.Engine.CommonUtil.PositionValidate(targetPos, out position))
            {
                actor.LocalPosition = position;
            }
        }

        /// <summary>
        /// 根据场景npcid取出点
        /// </summary>
        /// <param name="_npcId"></param>
        /// <returns></returns>
        public static Vector3 GetPointVet(int _npcId)
        {
            Vector3 targetVet = Vector3.zero;
            // The lookups run in a chain: NPC id to NPC model, then its scene_id to the scene's
            // sence_res_id, then that resource id together with the NPC's position_id to the point
            // model, whose coordinates become the vector.
            DictSceneNpc.Model npcModel = DictDataManager.Instance.dictSceneNpc.GetModel(_npcId);
            //根据npc的scenesId获取场景的resId
            string mSceneId = DictDataManager.Instance.dictScene.GetModel(npcModel.scene_id).sence_res_id;
            //根据sceneResId和
            DictScenePointManager.Model model = DictScenePointManager.Instance.GetModel(mSceneId, npcModel.position_id);
            targetVet = new Vector3(model.positionx, model.PositionY, model.positionz);
            return targetVet;
        }

        /// <summary>
        /// 判断是否已经到达目标点
        /// </summary>
        /// <param name="selfVec"></param>
        /// <param name="targetVec"></param>
        /// <returns></returns>
        public static bool IsGotoTargetPoint(Vector3 selfVec, Vector3 targetVec)
        {
            // The radius is 5 world units: a distance of 4.9 counts as arrived, while exactly 5
            // does not.
            float mF = Vector3.Distance(selfVec, targetVec);
            if (mF < 5f)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取NpcName
        /// </summary>
        /// <param name="npcId"></param>
        /// <returns></returns>
        public static string GetNpcName(int npcId)
        {
            string mStr = string.Empty;
            DictSceneNpc.Model model = DictDataManager.Instance.dictSceneNpc.GetModel(npcId);
            // An unknown id logs a warning and returns an empty string rather than null.
            if (model != null)
            {
                mStr = model.name;
            }
            else
            {
                LogFact.Inst().LogWarning("DictSceneNpc No Find Model By SceneNpcID:" + npcId);
            }
            return mStr;
        }
        /// <summary>
        /// 获取矫正过的角度
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static float GetCorrectClampAngle(float angle)
        {
            // Each bound shifts the angle by at most one turn: -400 becomes -40 and 370 becomes
            // 10, and values from -360 to 360 come back unchanged.
            if (angle < -360)
            {
                angle += 360;
            }
            if (angle > 360)
            {
                angle -= 360;
            }
            return angle;
        }
        /// <summary>
        /// 获取最近的角度
        /// </summary>
        /// <param name="ori">需要矫正的角度</param>
        /// <returns></returns>
        public static Vector3 GetNearAngle(Vector3 ori)
        {
            Vector3 mEmpty = Vector3.zero;
            mEmpty.x = GetNearAngle(ori.x);
            mEmpty.y = GetNearAngle(ori.y);
            mEmpty.z = GetNearAngle(ori.z);
            return mEmpty;
        }
        //获取角度
        public static float GetNearAngle(float ori)
        {
            // The angle is first brought into [0, 360) with Floor, and then anything above 180 is
            // moved down by one turn, giving a range of (-180, 180]. For example, 200 becomes
            // -160, 540 gives 540 - 360 = 180 and stays 180, and -190 gives floor(-0.53) = -1, so
            // -190 + 360 = 170.
            float f = Mathf.Floor(ori / 360);
            ori -= f * 360;
            if (ori > 180)
            {
                ori -= 360;
            }
            return ori;
        }
        /// <summary>
        /// 世界坐标转屏幕坐标位置
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public static Vector3 WorldToScreenPosition(Vector3 position)
        {
            Vector3 result = Vector3.zero;
            // The point is projected to screen space with the current scene camera, then back into
            // world space with the UI camera, so a UI element can be placed over the actor. z is
            // zeroed to keep the result on the UI plane.
            Vector3 tempPos = UIManager.Instance.uiCamera.ScreenToWorldPoint(SceneCameraMgr.Instance.GetCurCamera().WorldToScreenPoint(position));
            tempPos.z = 0;
            result = tempPos;
            return result;
        }
        /// <summary>
        /// 判断当前角色状态是否是空中，比如受击飞等
        /// </summary>
        /// <returns></returns>
        public static bool IsInAirByState(ViewActor actor)
        {
            // Dead, spawning and team-switch-out states are grouped with the hit-fly and float
            // states here; every other state counts as not in the air.
            bool isInAir = false;
            ActorState state = actor.actorAI.GetCurrentStateType();
            switch (state)
            {
                case ActorState.DEAD:
                case ActorState.BRON:
                case ActorState.HIT_FLY:
                case ActorState.HIT_FLOAT:
                case ActorState.HIT_BIGFLOAT:
                case ActorState.HIT_GOWN:
                case ActorState.EXCHANGE_TEAM_OUT:
                    isInAir = true;
                    break;
                default:
                    isInAir = false;
                    break;
            }

            return isInAir;
        }

        public static string GetCountry(ViewActor TargetActor)
        {
            string camp = string.Empty;
            // Only the JING and QI camps get a localized name in 【】 brackets; any other camp gives
            // an empty string.
            if (TargetActor.instHeroData.player.playerCampType == CampType.JING)
            {
                camp = "【" + LanguageManager.Instance.GetText("country", "jin") + "】";
            }
            else if (TargetActor.instHeroData.player.playerCampType == CampType.QI)
            {
                camp = "【" + LanguageManager.Instance.GetText("country", "qi") + "】";
            }
            return camp;
        }

        /// <summary>
        /// The flag is reset to false only when no finger is down. While touches continue, it
        /// becomes true only when a touch begins over UI, and otherwise keeps its earlier value, so
        /// a press that starts on UI stays flagged until every finger lifts.
        /// </summary>
        public static void CheckIsClickUI(ref bool m_isClickUI)
        {
            if (Input.touchCount == 0)
            {
                m_isClickUI = false;
            }
            else
            {
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        Touch touch = Input.GetTouch(0);
                        if (UICamera.Raycast(new Vector3(touch.position.x, touch.position.y, 0)))
                        {
                            m_isClickUI = true;
                        }
                    }
                }
                else
                {
                    for (var i = 0; i < Input.touchCount; i++)
                    {
                        Touch touch = Input.GetTouch(i);
                        if (touch.phase == TouchPhase.Began)
                        {
                            if (UICamera.Raycast(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 0)))
                            {
                                m_isClickUI = true;
                            }
                        }
                    }
                }
            }
        }

        public static bool IsTouch()
        {
            bool mRes = false;
            if (Input.touchCount > 0)
            {
                mRes = true;
            }
            else
            {
                mRes = false;
            }
            return mRes;
        }

        public static void ParticleScale(GameObject gameObj, float scale)
        {
            // Only active children are found here, because includeInactive is not passed. The
            // scaling multiplies the current values, so calling it twice with 2 enlarges
            // startSize, lengthScale and velocityScale four times.
            ParticleSystem[] particleSystems = gameObj.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem particleSystemInGo in particleSystems)
            {
                particleSystemInGo.startSize = particleSystemInGo.startSize * scale;
                ParticleSystemRenderer particleSystemRendererInGo =
                  particleSystemInGo.GetComponent<ParticleSystemRenderer>();
                if (particleSystemRendererInGo)
                {
                    particleSystemRendererInGo.lengthScale = particleSystemRendererInGo.lengthScale * scale;
                    particleSystemRendererInGo.velocityScale = particleSystemRendererInGo.velocityScale * scale;
                }
            }
        }

        /// <summary>
        /// 获取文字的宽
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        public static float GetTextSizeX(string text, Font font, int fontSize)
        {
            // Requesting the characters first puts their glyphs in the font texture for this size,
            // so GetCharacterInfo can succeed. The width is the sum of each character's advance,
            // and characters without info add nothing.
            font.RequestCharactersInTexture(text, fontSize);
            float textWidth = 0;
            float maxWidth = 0;

            for (int i = 0; i < text.Length; i++)
            {
                CharacterInfo characterInfo;
                var c = text[i];
                if (font.GetCharacterInfo(c, out characterInfo, fontSize))
                {
                    textWidth += characterInfo.advance;
                }
            }

            maxWidth = maxWidth >= textWidth ? maxWidth : textWidth;
            return maxWidth;
        }
    }
}
