/*
 * Switches the scene camera for a scripted step in four stages. InitData reads the target type
 * from sub_type along with that type's arguments. GetTargetGoActor resolves the actor the camera
 * track should use. CamTrackAnimManager starts the track. ChangeCameraTypeByTargetType then picks
 * the plugin camera for track types or the common camera for the two normal-battle types. This
 * order is required because the later stages read the targetType and roleId that InitData sets.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExeChangeCamera : EngineExeAction {
        /// <summary>
        /// The numeric values match the sub_type codes. Values 0–3 and 5 drive a camera track;
        /// values 4 and 6 return to the battle camera.
        /// </summary>
        public enum ETargetType {
            eMainRole = 0,
            eTargetRole = 1,
            eScenePos = 2,
            eSpecRole = 3,
            eChangeNormal = 4,           // 战斗开始时，变为战斗正常镜头
            eSceneAndRole = 5,           // 场景和角色一起动
            eChangeNormalFixed = 6,
        }

        public ETargetType targetType;
        public int camTrackId;              //镜头动画ID（主角、目标、场景）
        public int roleId;                  //角色ID（指定角色）

        private PI_CamPath track;
        private CPEPlayerPathFollow pathFollow;
        private DictCamTrack.Model trackData;

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            InitData();
            ViewActor targetGoActor = GetTargetGoActor();
            CamTrackAnimManager.Instance.ChangeTrackCamera(targetType, camTrackId, targetGoActor);
            ChangeCameraTypeByTargetType();
            return true;
        }

        private void InitData() {
            // A number outside the enum still casts successfully. It then falls to the default
            // branches, which select the BattlePVE state and keep the camera type.
            targetType = (ETargetType)Convert.ToInt(sub_type);
            switch (targetType) {
                case ETargetType.eMainRole: {
                        camTrackId = int.Parse(vals["camTrackId"]);
                        break;
                    }
                case ETargetType.eTargetRole: {
                        camTrackId = int.Parse(vals["camTrackId"]);
                        break;
                    }
                case ETargetType.eScenePos: {
                        camTrackId = int.Parse(vals["camTrackId"]);
                        break;
                    }
                case ETargetType.eSpecRole: {
                        camTrackId = int.Parse(vals["camTrackId"]);
                        roleId = int.Parse(vals["roleId"]);
                        break;
                    }
                case ETargetType.eSceneAndRole: {
                        camTrackId = int.Parse(vals["camTrackId"]);
                        break;
                    }
                // This switches state inside InitData, before ChangeTrackCamera is called with a
                // null target.
                case ETargetType.eChangeNormal: {
                        SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattlePVE);
                        break;
                    }
                // Places the fixed battle camera at the player's current world position, using the
                // Euler angles and DistanceZ from the arguments. isLerp is true only for the value
                // 1; for example, 0 or 2 snap the camera instead of smoothing it.
                case ETargetType.eChangeNormalFixed: {
                        SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattlePVEFixed);
                        var curPos = SceneManager.Instance.m_battleView.PlayerObjCtrl.transform.position;
                        var euler = new Vector3(float.Parse(vals["EulerX"]), float.Parse(vals["EulerY"]), float.Parse(vals["EulerZ"]));
                        var dis = float.Parse(vals["DistanceZ"]);
                        bool isLerp = int.Parse(vals["isLerp"]) == 1;
                        SceneCameraMgr.Instance.sceneCamera.BattleTargetPos(curPos, euler, dis, isLerp);
                        break;
                    }
                default: {
                        SceneCameraMgr.Instance.sceneCamera.camerBase.SwitchState(CameraState.BattlePVE);
                        break;
                    }
            }
        }

        private void ChangeCameraTypeByTargetType() {
            switch (targetType) {
                case ETargetType.eMainRole:
                case ETargetType.eTargetRole:
                case ETargetType.eScenePos:
                case ETargetType.eSpecRole:
                case ETargetType.eSceneAndRole: {
                    SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Plugin);
                    break;
                }
                case ETargetType.eChangeNormal:
                case ETargetType.eChangeNormalFixed: {
                    SceneCameraMgr.Instance.ChangeCameraType(SceneCameraMgr.CameraType.Camera_Common);
                    break;
                }
                // An unknown type only logs a warning; the camera type stays as it was.
                default: {
                    LogFact.Inst().LogWarning("error! unknow targetType =" + targetType);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns null for scene-position and normal types, so ChangeTrackCamera receives no actor
        /// for them.
        /// </summary>
        private ViewActor GetTargetGoActor() {
            ViewActor ret = null;
            switch (targetType) {
                case ETargetType.eMainRole:
                case ETargetType.eSceneAndRole: {
                    ret = SceneManager.Instance.m_battleView.PlayerObjCtrl;
                    break;
                }
                case ETargetType.eTargetRole: {
                    ret = SceneManager.Instance.m_battleView.attackEnemyActor;
                    break;
                }
                case ETargetType.eSpecRole: {
                    EngineHero hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(roleId);
                    // A missing enemy is logged and yields a null target; unlike GetViewActor,
                    // nothing is thrown.
                    if (hero == null) {
                        LogFact.Inst().LogError("error! GetPVEEnmeyByCopyEnemyId() Is Null roleId:" + roleId);
                        return null;
                    }
                    ret = SceneManager.Instance.m_battleView.GetSceneObjCtrl(hero.guid);
                    break;
                }
                case ETargetType.eScenePos:
                case ETargetType.eChangeNormal:
                case ETargetType.eChangeNormalFixed: {
                    ret = null;
                    break;
                }
                default: {
                    LogFact.Inst().LogWarning("error! ExeAct_PlayCam.Init failed! unknown param =" + targetType);
                    break;
                }
            }
            return ret;
        }
    }
}
