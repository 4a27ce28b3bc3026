/*
 * Keeps one shadow object per hero, keyed by the hero's guid, and swaps it when the shadow setting
 * changes. CreateShadow asynchronously loads either a dynamic shadow prefab or a mesh shadow with
 * stand and ride children from the object pool and parents it under the actor. On completion it
 * replaces any existing entry for that hero with a new ShadowNode. ShadowNode holds the loaded
 * objects and handles show/hide, stand/ride switching and returning them to the pool. A
 * ShadowByConfig scene event rebuilds every shadow whose type differs from the requested one, and
 * Release unsubscribes and destroys all nodes.
 */
using System.Collections.Generic;
using Battle;
using UnityEngine;

namespace CysaVel
{
    public class ShadowManager
    {
        //影子节点列表
        Dictionary<long, ShadowNode> m_shadowNodeList = new Dictionary<long,ShadowNode>();

        #region 构造销毁
        /// <summary>
        /// Registration happens on construction; Release undoes it.
        /// </summary>
        public ShadowManager()
        {
            RegisterShadowEvents();
        }

        public void Release()
        {
            UnRegisterShadowEvents();
            Destroy();
        }

        /// <summary>
        /// Destroys every node, skipping null entries, and then empties the map.
        /// </summary>
        void Destroy()
        {
            foreach(ShadowNode node in m_shadowNodeList.Values)
            {
                if (node != null)
                    node.Destroy();
            }
            m_shadowNodeList.Clear();
        }

        public void DestroyActorShadow(ViewActor actor)
        {
            // The key is actor.instHeroData.guid, the same key every other method uses; an actor
            // without an entry is left alone.
            if (m_shadowNodeList.ContainsKey(actor.instHeroData.guid))
            {
                if (m_shadowNodeList[actor.instHeroData.guid] != null)
                    m_shadowNodeList[actor.instHeroData.guid].Destroy();

                m_shadowNodeList.Remove(actor.instHeroData.guid);
            }
        }
        #endregion

        #region 事件监听
        /// <summary>
        /// 事件注册
        /// </summary>
        private void RegisterShadowEvents()
        {
            SceneEventManager.Register(SceneEvent.Type.ShadowConfig, OnShadowConfig);
        }

        /// <summary>
        /// 事件反注册
        /// </summary>
        private void UnRegisterShadowEvents()
        {
            SceneEventManager.UnRegister(SceneEvent.Type.ShadowConfig, OnShadowConfig);
        }

        /// <summary>
        /// Each node whose type differs from the requested one is destroyed, marked None, and
        /// recreation starts for its actor. Recreation is asynchronous, so the entry holds the None
        /// node until the load callback replaces it. If the actor's model is not loaded,
        /// CreateShadow returns early and the entry stays None.
        /// </summary>
        void OnShadowConfig(SceneEvent aEvt)
        {
            ShadowByConfig cfgEvt = aEvt as ShadowByConfig;

            foreach(ShadowNode node in m_shadowNodeList.Values)
            {
                //如果已经设置的不是当前的设置，则销毁该影子
                if (node.m_shadowType != cfgEvt.shadowType)
                {
                    node.Destroy();
                    node.m_shadowType = ShadowType.None;
                    CreateShadow(node.m_actorCtrl, cfgEvt.shadowType);
                }
            }
        }
        #endregion

        public void OrderUpdate(double deltaTime)
        {

        }

        #region 影子创建
        /// <summary>
        /// 创建影子
        /// </summary>
        public void CreateShadow(ViewActor actor, ShadowType shadowType)
        {
            // A null actor or an unloaded model gets no shadow, and ShadowType.None creates
            // nothing and leaves any existing shadow in place.
            if (actor == null)
            {
                return;
            }

            if (!actor.LoadModelComplete())
            {
                return;
            }

            switch (shadowType)
            {
                case ShadowType.None:
                    break;
                case ShadowType.Dynamic:
                    // The callback first removes any existing shadow for this hero through the
                    // actor's manager's ShadowManager, then stores the new node. AddDynamicShadow
                    // passes a node even when the prefab fails to load, so a node without an
                    // object can be stored.
                    AddDynamicShadow(actor, delegate(object obj)
                    {
                        if (actor == null)       //如果在创建过程中玩家已经消失，则需要直接销毁该影子
                        {
                            return;
                        }
                        actor.manager.m_ShadowManager.DestroyActorShadow(actor);
                        if (obj != null)
                        {
                            m_shadowNodeList[actor.instHeroData.guid] = obj as ShadowNode;

                        }

                        PlayerModel pm = actor.actorModel as PlayerModel;
                        if (pm != null)
                        {
                            pm.RefreshShadowModelShowOrHide();
                        }

                    });
                    break;
                case ShadowType.Mesh:
                    // This callback runs only after a successful load. The stored node is set to
                    // Ride when the hero is riding and to Stand otherwise, and simple models
                    // always get Stand. ChangeShadowState finds the node just stored.
                    CreateMeshShadow(actor, 
                        delegate(object obj)
                        {
                            if (actor == null)       //如果在创建过程中玩家已经消失，则需要直接销毁该影子
                            {
                                return;
                            }
                            actor.manager.m_ShadowManager.DestroyActorShadow(actor);
                            if (obj != null)
                            {
                                m_shadowNodeList[actor.instHeroData.guid] = obj as ShadowNode;
                            }

                            ShadowState state = actor.instHeroData.heroRideManager.IsRide ? ShadowState.Ride : ShadowState.Stand;

                            if (actor.IsSimpleModel) //如果是简易模型，直接成站立
                            {
                                state = ShadowState.Stand;
                            }

                            this.ChangeShadowState(actor, state);

                            PlayerModel pm = actor.actorModel as PlayerModel;
                            if (pm != null)
                            {
                                pm.RefreshShadowModelShowOrHide();
                            }
                        });
                    break;
            }
        }

        /// <summary>
        /// 获取动态影子预制
        /// </summary>
        public void AddDynamicShadow(ViewActor actor, Void_Object finCB)
        {
            if (actor == null)
            {
                return;
            }
            // Fixed pool path of the dynamic shadow prefab.
            string path = "Scenes/UtilPrefabs/ActorShadow/ActorShadow";

            GameObjectPoolManager.Instance.GetGameObjectAsync(path,
            delegate(Object obj)
            {
                // The node is created before the result is checked, so the callback gets a
                // non-null node with its type unset when loading fails.
                ShadowNode shadownode = new ShadowNode();
                GameObject model = obj as GameObject;
                if (model != null)
                {
                    // If the actor is null when loading finishes, the object goes back to the pool
                    // and the callback is not called.
                    if (null == actor)
                    {
                        GameObjectPoolManager.Instance.Unspawn(model);
                        return;
                    }
                    shadownode.m_shadowType = ShadowType.Dynamic;
                    shadownode.m_actorCtrl = actor;
                    shadownode.m_dynamicShadowObj = model;
                    // Sits at the actor's origin with zero rotation and unit scale and starts
                    // inactive; HideOrShow reveals it later.
                    model.transform.parent = actor.transform;
                    model.transform.localPosition = new Vector3(0, 0, 0);
                    model.transform.localEulerAngles = new Vector3(0, 0, 0);
                    model.transform.localScale = Vector3.one;
                    model.SetActive(false);
                }
                else
                {
                    LogFact.Inst().LogError("Load DynamicShadow Failed! path:" + path);
                }

                if (finCB != null)
                    finCB(shadownode);
            }
            );
        }

        /// <summary>
        /// 获取网格影子预制
        /// </summary>
        void CreateMeshShadow(ViewActor actor, Void_Object finCB)
        {
            string path = "Models/MeshShadow";

            GameObjectPoolManager.Instance.GetGameObjectAsync(path,
            delegate(Object obj)
            {
                GameObject model = obj as GameObject;
                // A failed load only logs and never calls the callback, so any existing shadow for
                // the actor stays.
                if (model == null)
                {
                    LogFact.Inst().LogError("Load MeshShadow Failed! path:" + path);
                    return;
                }

                if (null == actor)
                {
                    GameObjectPoolManager.Instance.Unspawn(model);
                    return;
                }

                model.transform.parent = actor.transform;
                model.transform.localPosition = new Vector3(0, 0, 0);
                model.transform.localEulerAngles = new Vector3(0, 0, 0);
                model.transform.localScale = Vector3.one;
                model.gameObject.SetActive(false);

                ShadowNode shadownode = new ShadowNode();
                shadownode.m_shadowType = ShadowType.Mesh;
                shadownode.m_actorCtrl = actor;
                shadownode.m_shadowObj = model;

                // StandShadow starts active and RideShadow inactive. If either child is missing,
                // ChangeState will not toggle them.
                Transform objStand = model.transform.FindChild("StandShadow");
                if (objStand != null)
                {
                    shadownode.m_StandObj = objStand.gameObject;
                    shadownode.m_StandObj.SetActive(true);
                }

                Transform objRide = model.transform.FindChild("RideShadow");
                if (objRide != null)
                {
                    shadownode.m_RideObj = objRide.gameObject;
                    shadownode.m_RideObj.SetActive(false);
                }

                if (finCB != null)
                    finCB(shadownode);
            }
            );
        }
        #endregion

        #region 影子显示与状态切换
        /// <summary>
        /// 影子显示或隐藏
        /// </summary>
        public void ShadowHideOrShow(ViewActor actor, bool isShow, bool showDynamic = false)
        {
            // Does nothing for actors without a stored node; isShow drives mesh shadows and
            // showDynamic drives dynamic ones.
            if (m_shadowNodeList.ContainsKey(actor.instHeroData.guid) && m_shadowNodeList[actor.instHeroData.guid] != null)
            {
                m_shadowNodeList[actor.instHeroData.guid].HideOrShow(isShow, showDynamic);
            }
        }

        /// <summary>
        /// 切换影子的状态（站立、战马）
        /// </summary>
        public void ChangeShadowState(ViewActor actor, ShadowState state)
        {
            // Does nothing for actors without a stored node.
            if (m_shadowNodeList.ContainsKey(actor.instHeroData.guid) && m_shadowNodeList[actor.instHeroData.guid] != null)
            {
                m_shadowNodeList[actor.instHeroData.guid].ChangeState(state);
            }
        }
        #endregion
    }

    #region ShadowNode影子节点类
    public class ShadowNode
    {
        #region Members

        /// <summary>
        /// Selects the branch taken in HideOrShow and Destroy.
        /// </summary>
        public Battle.ShadowType m_shadowType;
        /// <summary>
        /// Last state passed to ChangeState; it is only recorded.
        /// </summary>
        public Battle.ShadowState m_ShadowState;
        /// <summary>
        /// Actor the shadow belongs to, used by OnShadowConfig to recreate the shadow.
        /// </summary>
        public Battle.ViewActor m_actorCtrl;
        /// <summary>
        /// Stand and ride children of a mesh shadow; both must be set for ChangeState to toggle
        /// them.
        /// </summary>
        public GameObject m_StandObj;
        public GameObject m_RideObj;

        /// <summary>
        /// m_shadowObj根据m_shadowType不同而类型不同。
        /// 当m_shadowType = ShadowType.Mesh时，为GameObject
        /// </summary>
        public object m_shadowObj;
        /// <summary>
        /// Shadow object used only when m_shadowType is Dynamic.
        /// </summary>
        public GameObject m_dynamicShadowObj;

        #endregion
        /// <summary>
        /// Dynamic shadows follow showDynamic only and ignore isShow, mesh shadows follow isShow,
        /// None does nothing, and any other value logs a warning.
        /// </summary>
        public void HideOrShow(bool isShow, bool showDynamic)
        {
            switch(m_shadowType)
            {
                case Battle.ShadowType.None:
                    break;
                case Battle.ShadowType.Dynamic:
                    if (m_dynamicShadowObj != null)
                        m_dynamicShadowObj.SetActive(showDynamic);
                    break;
                case Battle.ShadowType.Mesh:
                    GameObject obj = m_shadowObj as GameObject;
                    if (obj != null)
                    {
                        obj.SetActive(isShow);
                    }
                    break;
                default:
                    LogFact.Inst().LogWarning("error! Fail to run ShadowManager.HideOrShow(), unknown ShadowType=" + m_shadowType);
                    break;
            }
        }

        /// <summary>
        /// The state is always recorded, but objects switch only for a mesh shadow with both
        /// children. Ride shows the ride child, and any other state shows the stand child.
        /// </summary>
        public void ChangeState(Battle.ShadowState state)
        {
            m_ShadowState = state;

            //目前只支持站立与战马的阴影切换
            if (m_shadowType == ShadowType.Mesh && m_StandObj != null && m_RideObj != null)
            {
                if (state == Battle.ShadowState.Ride)
                {
                    m_StandObj.SetActive(false);
                    m_RideObj.SetActive(true);
                }
                else
                {
                    m_StandObj.SetActive(true);
                    m_RideObj.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns the object to the pool, destroys it immediately and clears the reference, so a
        /// repeated call does nothing. The type is not reset here; OnShadowConfig sets it to None
        /// after calling this.
        /// </summary>
        public void Destroy()
        {
            switch (m_shadowType)
            {
                case Battle.ShadowType.None:
                    break;
                case Battle.ShadowType.Dynamic:
                    if (m_dynamicShadowObj != null)
                    {
                        GameObjectPoolManager.Instance.Unspawn(m_dynamicShadowObj);
                        UnityEngine.Object.DestroyImmediate(m_dynamicShadowObj);
                        m_dynamicShadowObj = null;
                    }
                    break;
                case Battle.ShadowType.Mesh:
                    if (m_shadowObj != null)
                    {
                        GameObject obj = m_shadowObj as GameObject;
                        GameObjectPoolManager.Instance.Unspawn(obj);
                        UnityEngine.Object.DestroyImmediate(obj);
                        m_shadowObj = null;
                    }
                    break;
            }
        }
    }
    #endregion

    #region 事件定义
    /// <summary>
    /// Built with Type.ShadowConfig so OnShadowConfig receives it; shadowType is the type every
    /// existing shadow is rebuilt to match.
    /// </summary>
    public class ShadowByConfig : SceneEvent
    {
        public ShadowType shadowType;

        public ShadowByConfig() : base(Type.ShadowConfig)
        {
        }
    }
    #endregion
}
