/*
 * Shows the effect objects that mark a scene's safe areas and pops a tip when the main hero enters
 * or leaves one. The constructor reads the current MMO scene's safe-area rows and scene resource
 * id, then subscribes to the hero safe-state change event. LoadSafeAreaEffect places one pooled
 * effect per row, scaled and rotated to the area's shape and tagged with a SafeArea component.
 * OnEnterSafe turns each state change into a localized message chosen by area camp and the
 * player's country, delaying or dropping the first one. Release unsubscribes, cancels the pending
 * timer and returns every placed effect to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;

//安全区
namespace CysaVel
{
    /// <summary>
    /// 角色内  安全区 父级类，
    /// </summary>
    public class SafeArea : MonoBehaviour
    {
        /// <summary>
        /// Shape code from the table row's areaType, set by Init; SetEffect treats 0 as circular
        /// and 1 as rectangular.
        /// </summary>
        Battle.Engine.AreaType m_areaType;

        public void Init(Battle.Engine.AreaType areaType)
        {
            this.m_areaType = areaType;
        }

        public void OrderUpdate(double deltaTime)
        {

        }
    }

    public class SafeAreaManager
    {
        private int m_curEnterSafeAreaId;
        /// <summary>
        /// SafeArea components placed by this manager, each held once; Destroy returns their
        /// objects to the pool.
        /// </summary>
        private List<SafeArea> m_safeObjList = new List<SafeArea>();
        private Dictionary<int, Vector3> m_safeAreaPoint = new Dictionary<int, Vector3>();
        /// <summary>
        /// Scene resource id used with each row's position_id to look up the area's point; it stays
        /// empty outside MMO battles.
        /// </summary>
        private string m_curSceneRes = string.Empty;
        /// <summary>
        /// Safe-area rows for the current scene. It stays empty outside MMO battles, so
        /// LoadSafeAreaEffect then places nothing.
        /// </summary>
        private List<DictSceneSafeArea.Model> m_curSceneSafeList = new List<DictSceneSafeArea.Model>();
        /// <summary>
        /// 保证进入场景（含重连场景刷新）时，不需要提示，
        /// </summary>
        private bool m_isFristSageArea = true;
        /// <summary>
        /// Id of the delayed first-tip timer, or -1 when none was created.
        /// </summary>
        private int m_timeId = -1;

        public SafeAreaManager()
        {

            // Only MMO battles load safe-area data, while the event registration below happens for
            // every battle type.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO)
            {
                int mapId = SceneManager.Instance.GetCurMmoSceneData().sence_id;
                //获取当前场景的安全区列表
                m_curSceneSafeList = DictDataManager.Instance.dictSceneSafeArea.GetModelBySceneId(mapId);
                //获取当前场景资源
                m_curSceneRes = DictDataManager.Instance.dictScene.GetModel(mapId).sence_res_id;

            }
            RegisterSceneEvents();
        }

        /// <summary>
        /// 加载当前场景的所有位置的安全区
        /// </summary>
        public void LoadSafeAreaEffect()
        {
            //安全区
            if (m_curSceneSafeList != null && m_curSceneSafeList.Count > 0)
            {
                for (int i = 0; i < m_curSceneSafeList.Count; i++)
                {
                    DictSceneSafeArea.Model safeModel = m_curSceneSafeList[i];
                    // Each row's centre, height and Y rotation come from the scene point table,
                    // keyed by scene resource and the row's position_id.
                    DictScenePointManager.Model point = DictScenePointManager.Instance.GetModel(m_curSceneRes, safeModel.position_id);
                    Vector3 center = new Vector3(point.positionx, point.PositionY, point.positionz);
                    float eluery = point.eluery;
                    if (Debug.logger.logEnabled)
                        LogFact.Inst().LogMsg("LoadSafeAreaEffect. m_curSceneRes=" + m_curSceneRes + "  point=" + point.ToString());
                    SetEffect(safeModel, center, eluery);
                }
            }
        }

        /// <summary>
        /// Places copies of the row's effect around a circle of the row's radius, stepping a
        /// twelfth of a full turn (30°) from angle 0. For example, radius 10 at centre (0,0,0)
        /// gives (10,0,0), then (8.66,0,5), then (5,0,8.66). Copies are unscaled and unrotated and
        /// are registered the same way as SetEffect's objects.
        /// </summary>
        private void SetArcEffect(DictSceneSafeArea.Model _model, Vector3 _center)
        {
            //获取圆的二维弧度值
            float farc = 2f * Mathf.PI;

            //每一步为30度的弧度值
            float f1arc = farc / 12f;

            //获取圆的半径
            float fr = (float)_model.radiu;

            //圆心
            Vector3 vcountPos = Vector3.zero;

            List<Vector3> vlist = new List<Vector3>();

            //一圈
            for (float farg = 0; farg < farc; farg += f1arc)
            {
                float fx = fr * Mathf.Cos(farg);
                float fz = fr * Mathf.Sin(farg);

                vcountPos = new Vector3(fx, 0, fz);
                vlist.Add(vcountPos + _center);
            }

            if (vlist != null && vlist.Count > 0)
            {
                for (int arg = 0; arg < vlist.Count; arg++)
                {
                    string res = "Effect/" + _model.effect_Res;
                    GameObject obj = GameObjectPoolManager.Instance.GetGameObjectDirect(res, true);
                    obj.transform.parent = SceneManager.Instance.m_battleView.safeAreaRoot.transform;
                    obj.transform.localPosition = vlist[arg];
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localEulerAngles = Vector3.zero;
                    SafeArea _reSafeScript = obj.GetComponent<SafeArea>();
                    if (_reSafeScript == null)
                    {
                        _reSafeScript = obj.AddComponent<SafeArea>();
                    }
                    _reSafeScript.Init((AreaType)_model.areaType);
                    if (m_safeObjList.Contains(_reSafeScript) == false)
                    {
                        m_safeObjList.Add(_reSafeScript);
                    }
                }
            }
        }

        private void SetEffect(DictSceneSafeArea.Model _model, Vector3 _center, float eluery)
        {
            // Rows without an effect resource log an error and place nothing.
            if (string.IsNullOrEmpty(_model.effect_Res))
            {
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError(" 场景区域特效为null, 场景id=" + _model.sence_id + "  势力(1晋,2齐,3梁,0,中立，4，完全和平)="
                        + _model.campType + ",该特效策划李华配置，可能不需要显示，请注意！");
                return;
            }
            string res = "Effect/" + _model.effect_Res;
            // If the pool returns null, the row is skipped without a log.
            GameObject obj = GameObjectPoolManager.Instance.GetGameObjectDirect(res, true);
            if (obj != null)
            {
                obj.transform.parent = SceneManager.Instance.m_battleView.safeAreaRoot.transform;
                obj.transform.localPosition = _center;

                // For areaType 0, X and Z are scaled to the diameter, so radiu 5 gives (10,1,10).
                // For areaType 1, X is scaled to length and Z to width. Any other value keeps the
                // pooled object's scale.
                if (_model.areaType == 0)
                {
                    obj.transform.localScale = new Vector3((float)_model.radiu * 2, 1, (float)_model.radiu * 2);
                }
                else if (_model.areaType == 1)
                {
                    obj.transform.localScale = new Vector3((float)_model.length, 1, (float)_model.width);
                }

                // Only the Y rotation is replaced, by the point's eluery, and X and Z keep the
                // pooled object's values.
                obj.transform.localEulerAngles = new Vector3(obj.transform.localEulerAngles.x, eluery, obj.transform.localEulerAngles.z);

                // Pooled objects may already carry a SafeArea, so an existing one is reused before
                // adding another; the Contains check keeps the list free of duplicates.
                SafeArea _safeScript = obj.GetComponent<SafeArea>();
                if (_safeScript == null)
                {
                    _safeScript = obj.AddComponent<SafeArea>();
                }
                _safeScript.Init((AreaType)_model.areaType);
                if (m_safeObjList.Contains(_safeScript) == false)
                {
                    m_safeObjList.Add(_safeScript);
                }
            }
        }

        public void OrderUpdate(double deltaTime)
        {

        }

        /// <summary>
        /// 设置进入\离开 安全区 Tips提示
        /// </summary>
        /// <param name="isEnterArea"></param>
        /// <param name="_model"></param>
        private void SetSageAreaTips(bool isEnterArea, DictSceneSafeArea.Model _model)
        {
            // A null row, such as an unknown safe id, shows nothing.
            if (_model == null)
                return;
            if (isEnterArea)//如果进入---trur
            {
                // On entering camp 1 (晋), Jin players get jinrubenguo and Qi players get
                // jinrudiguo. Camp 2 (齐) swaps the two keys, and camp 0 gives both countries
                // jinruzhongli. Other camps, and players of any other country, get no message.
                switch (_model.campType)
                {
                    case 1://晋
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinrubenguo"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinrudiguo"));
                        }
                        break;
                    case 2://齐
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinrudiguo"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinrubenguo"));
                        }
                        break;
                    case 0:
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinruzhongli"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "jinruzhongli"));
                        }
                        break;
                    default:
                        break;
                }
            }
            else//如果离开---false
            {
                // Leaving follows the same camp and country table with likaibenguo, likaidiguo and
                // likaizhongli.
                switch (_model.campType)
                {
                    case 1://晋
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaibenguo"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaidiguo"));
                        }
                        break;
                    case 2://齐
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaidiguo"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaibenguo"));
                        }
                        break;
                    case 0:
                        if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaizhongli"));
                        }
                        else if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                        {
                            CysaVel.UI.BoxManager.intance.CreatScenePopMsgBox(LanguageManager.Instance.GetText("safeArea", "likaizhongli"));
                        }
                        break;
                    default:
                        break;
                }
            }

        }
        #region 监听

        private void RegisterSceneEvents()
        {
            // Destroy unregisters this same handler for the same event type.
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToSceneMainHeroSafeStateChange, this.OnEnterSafe);
        }
        private void UnRegisterSceneEvents()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToSceneMainHeroSafeStateChange, this.OnEnterSafe);
        }


        /// <summary>
        /// 是否进入安全区
        /// </summary>
        /// <param name="obj">Battle_LogicToSceneMainHeroSafeStateChange</param>
        private void OnEnterSafe(object obj)
        {
            // The message carries enterOrLeave (true for entering) and sceneSafeID, used to fetch
            // the table row.
            Battle_LogicToSceneMainHeroSafeStateChange msg = obj as Battle_LogicToSceneMainHeroSafeStateChange;
            //若进入安全区，则提示
            if (m_isFristSageArea)
            {
                // Special handling for the first event after construction or Destroy. When
                // SceneManager.currentTimer is 0, the tip waits for a timer of 1000, and the timer
                // removes itself once it fires. Otherwise this first event shows no tip at all.
                m_isFristSageArea = false;
                if (SceneManager.Instance.currentTimer == 0)
                {
                    m_timeId = TimerFactory.GetInstance().CreateAndStart(1000, (string s) =>
                    {
                        SetSageAreaTips(msg.enterOrLeave, DictDataManager.Instance.dictSceneSafeArea.GetModel(msg.sceneSafeID));
                        if (m_timeId != -1)
                        {
                            // m_timeId keeps its value after this removal.
                            TimerFactory.GetInstance().Remove(m_timeId);
                        }
                    }, false, true, true);
                }
                return;
            }
            // Every event after the first shows its tip immediately.
            SetSageAreaTips(msg.enterOrLeave, DictDataManager.Instance.dictSceneSafeArea.GetModel(msg.sceneSafeID));

        }
        #endregion

        #region Destroy
        /// <summary>
        /// Teardown entry point; all the work happens in Destroy.
        /// </summary>
        public void Release()
        {
            Destroy();
        }

        private void Destroy()
        {
            // Unregisters the event, re-arms first-event handling, cancels any pending tip timer,
            // then unspawns every placed effect object and empties the list.
            UnRegisterSceneEvents();
            m_isFristSageArea = true;
            if (m_timeId != -1)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
            }
            if (m_safeObjList != null && m_safeObjList.Count > 0)
            {
                foreach (var item in m_safeObjList)
                {
                    GameObjectPoolManager.Instance.Unspawn(item.gameObject);
                }
                m_safeObjList.Clear();
            }
        }
        #endregion
    }
}
