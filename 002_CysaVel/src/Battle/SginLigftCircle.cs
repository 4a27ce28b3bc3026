/*
 * Circle effect held under this component's GameObject, with one look for the actor's own player
 * (mainType) and another for other teammates (otherType). Init and SetSginLigftEffect load the
 * effect prefab for the current type from DictCommonEffect, replacing any previous one and
 * starting hidden. For mainType only, OrderUpdate asks the battle-type interface whether to point
 * at a next target and where. When the answer is yes and the actor is on the ground, alive and
 * shown, and the battle view is not exiting, the circle is shown and turned toward that target.
 * SetSignEffectShow makes all visibility depend on the interface's IsShowSginLigftCircle.
 */
using UnityEngine;

namespace Battle
{
    //九宫UI
    public class SginLigftCircle : MonoBehaviour
    {
        //九宫状态类型
        public enum SginLigftType
        {
            mainType,//自己
            otherType//其它队友
        }

        public SginLigftType sginLigftType
        {
            get
            {
                return m_sginLigftType;
            }
            set
            {
                m_sginLigftType = value;
            }
        }

        /// <summary>
        /// Set by Init. OrderUpdate, SetSignEffectShow and GroundCheckShow read it, so Init must
        /// run before any of them.
        /// </summary>
        private ViewActor viewActor;

        /// <summary>
        /// Pooled effect instance; LoadRes replaces it and DestroyObj returns it to the pool.
        /// </summary>
        private GameObject m_effectObj;
         
        /// <summary>
        /// Target written by UpdateMainPlayerSginLigftCircle on each update; only its direction
        /// around the y axis is used.
        /// </summary>
        private Vector3 m_targetVec= Vector3.zero;

        /// <summary>
        /// Out flag from the same call; true means the circle should point at m_targetVec.
        /// </summary>
        private bool m_isGoNextOrder;

        /// <summary>
        /// The default is otherType, which OrderUpdate leaves alone.
        /// </summary>
        private SginLigftType m_sginLigftType = SginLigftType.otherType;

        public SginLigftCircle()
        { }

        public void Init(ViewActor actor,SginLigftType siginLigftType)
        {
            viewActor = actor;
            m_sginLigftType = siginLigftType;
            LoadRes();
        }

        /// <summary>
        /// Reloads only when the type changes, so repeated calls with the same type keep the
        /// current effect.
        /// </summary>
        public void SetSginLigftEffect(SginLigftType siginLigftType)
        {
            if (m_sginLigftType != siginLigftType)
            {
                m_sginLigftType = siginLigftType;
                LoadRes();
            }
        }

        private void LoadRes()
        {
            string _res = string.Empty;
            // Any value other than mainType uses the same entry as otherType.
            switch (m_sginLigftType)
            {
                case SginLigftType.mainType:
                    DictCommonEffect.Model _effectModel = DictDataManager.Instance.dictCommonEffect.GetModel(5);
                    _res += _effectModel.resValue;
                    break;
                case SginLigftType.otherType:
                    DictCommonEffect.Model _effectModel1 = DictDataManager.Instance.dictCommonEffect.GetModel(4);
                    _res += _effectModel1.resValue;
                    break;
                default:
                    DictCommonEffect.Model _effectModel2 = DictDataManager.Instance.dictCommonEffect.GetModel(4);
                    _res += _effectModel2.resValue;
                    break;
            }

            // The old effect goes back to the pool before a new one is taken, so only one is held
            // at a time.
            if(m_effectObj != null)
            {
                DestroyObj();
            }
            m_effectObj = GameObjectPoolManager.Instance.GetGameObjectDirect(_res, true);
            if (m_effectObj != null)
            {
                m_effectObj.transform.parent = gameObject.transform;
                m_effectObj.transform.localPosition = Vector3.zero;
                m_effectObj.transform.localEulerAngles = Vector3.zero;
                m_effectObj.transform.localScale = Vector3.one;

                // Deactivates this component's GameObject, which also hides the child effect.
                SetSignEffectShow(false);
            }
        }

        private void DestroyObj()
        {
            GameObjectPoolManager.Instance.Unspawn(m_effectObj);
            m_effectObj = null;
        }

        public void OrderUpdate()
        {
            switch (m_sginLigftType)
            {
                case SginLigftType.mainType:
                    // The interface receives the circle's world position and writes both out
                    // values.
                    viewActor.manager.viewBattleTypeInterface.UpdateMainPlayerSginLigftCircle(transform.position, out m_isGoNextOrder, out m_targetVec);
                    if (m_isGoNextOrder && !ViewTools.IsInAirByState(viewActor) && !viewActor.IsDead && viewActor.IsShow && SceneManager.Instance.m_battleView.fsmController.GetCurrentStateType() != ViewState.Exit   )
                    {
                        SetSignEffectShow(true);
                        // Zeroing the rotation before LookAt, then keeping only the yaw, leaves
                        // the circle flat: even a target 2 units higher gives a rotation of (0, y,
                        // 0).
                        transform.transform.localEulerAngles = Vector3.zero;
                        transform.LookAt(m_targetVec);
                        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
                    }
                    else
                    {
                        SetSignEffectShow(false);
                    }
                    break;
                case SginLigftType.otherType:
                    break;
            }
        }

        /// <summary>
        /// True only when a current attack target and a player controller both exist and this actor
        /// matches one of them by guid; otherwise false.
        /// </summary>
        public bool GroundCheckShow()
        {
            bool result = true;
            if (SceneManager.Instance.m_battleView.attackEnemyActor != null && SceneManager.Instance.m_battleView.PlayerObjCtrl != null)
            {
                if (SceneManager.Instance.m_battleView.attackEnemyActor.instHeroData.guid == viewActor.instHeroData.guid || SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.guid == viewActor.instHeroData.guid)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public void SetSignEffectShow(bool isShow)
        {
            // When the interface disallows circles, the object is deactivated whatever isShow
            // says. Otherwise the activeSelf check skips redundant SetActive calls.
            if (viewActor.manager.viewBattleTypeInterface.IsShowSginLigftCircle())
            {
                if (gameObject.activeSelf != isShow)
                {
                    gameObject.SetActive(isShow);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns the effect to the pool; this component's own GameObject is left in place.
        /// </summary>
        public void Destroy()
        {
            DestroyObj();
        }
    }
}
