/*
 * Lazily created singleton that owns the UI root prefab, its cameras and one child object per
 * UILayerEnum layer. It gives every panel a sortingOrder and depth so that layers and panels draw
 * in a stable order. AddPanel gives a panel the next RootPanel index in its layer and parents it
 * there. UpdateRootPanel turns that index into base values, and UpdateSortValue walks the panel's
 * hierarchy to apply them to nested UIPanels and Renderers. UpdateNewAddObj repeats this for
 * objects attached later. In the editor and in _HG/_YN builds, a per-layer list of added UI
 * objects backs IsHaveLayerPage.
 */
#region
using System.Collections.Generic;
using UnityEngine;
#endregion

namespace CysaVel.UI
{
    public class UIManager
    {
        #region ---- variable! ----
        private static UIManager m_instance;
        private GameObject m_uiRoot;
        private UIRoot m_uiRootRef;
        private Camera m_uiCamera;
        private Camera m_uiUltraBgCamera;
        private Camera m_uiSkillEffectCamera;
        /// <summary>
        /// One object per layer, indexed by (int)UILayerEnum; filled in Init.
        /// </summary>
        private GameObject[] m_layerUIRoot;
        private FakeBg m_fakeBg;
        private bool m_isJoyDrag;
        /// <summary>
        /// Counter shared by the recursive DoUpdateSortValue calls. UpdateSortValue resets it, so
        /// each walk numbers its panels from 0 in depth-first order.
        /// </summary>
        private static int s_panelIndex;
        /// <summary>
        /// Filled only by the object-taking AddPanel overload under its language or editor
        /// condition, and emptied by RemovePanel and Destroy.
        /// </summary>
        private Dictionary<UILayerEnum, List<LayerData>> layerDataList = new Dictionary<UILayerEnum, List<LayerData>>();
        #endregion

        #region Property
        public static UIManager Instance
        {
            get
            {
                // First access builds the whole UI root, its cameras and all layer objects.
                if (m_instance == null)
                {
                    m_instance = new UIManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public Camera uiCamera
        {
            get { return m_uiCamera; }
            set { m_uiCamera = value; }
        }

        public Camera UltraBgCamera
        {
            get { return m_uiUltraBgCamera; }
            set { m_uiUltraBgCamera = value; }
        }

        public Camera UISkillEffectCamera
        {
            get { return m_uiSkillEffectCamera; }
            set { m_uiSkillEffectCamera = value; }
        }

        public FakeBg FakeBgCamera
        {
            get { return m_fakeBg; }
            set { m_fakeBg = value; }
        }

        public GameObject UIRoot
        {
            get { return m_uiRoot; }
        }

        public UIRoot UIRootRef
        {
            get { return m_uiRootRef; }
        }

        public bool IsJoyDrag
        {
            get { return m_isJoyDrag; }
            set { m_isJoyDrag = value; }
        }
        #endregion

        #region Function
        /// <summary>
        /// Release followed by Instance builds a fresh root.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destroy();
            }
            m_instance = null;
        }

        private void Destroy()
        {
            UIPageManager.Release();
            UIAttentionPageManager.Release();
            layerDataList.Clear();
            // Removes the root together with every layer object and panel under it.
            Object.DestroyImmediate(m_uiRoot);
            m_uiRoot = null;
        }

        private void Init()
        {
            // The prefab must contain children named Camera, CameraUIUltraBg, SkillEffectCamera
            // and FakeBgCamera; all but the first start inactive.
            m_uiRoot = UITools.CreatObj("UI/UIRoot");
            m_uiRoot.name = "UI Root";
            Object.DontDestroyOnLoad(m_uiRoot);
            m_uiRootRef = m_uiRoot.GetComponent<UIRoot>();
            AddFunctionComponent();

            GameObject cameraObj = UITools.GetChild(m_uiRoot, "Camera");
            m_uiCamera = cameraObj.GetComponent<Camera>();

            GameObject ultraBgObj = UITools.GetChild(m_uiRoot, "CameraUIUltraBg");
            m_uiUltraBgCamera = ultraBgObj.GetComponent<Camera>();
            m_uiUltraBgCamera.gameObject.SetActive(false);

            GameObject skillEffectObj = UITools.GetChild(m_uiRoot, "SkillEffectCamera");
            m_uiSkillEffectCamera = skillEffectObj.GetComponent<Camera>();
            m_uiSkillEffectCamera.gameObject.SetActive(false);

            GameObject fakeBgObj = UITools.GetChild(m_uiRoot, "FakeBgCamera");
            m_fakeBg = fakeBgObj.GetComponent<FakeBg>();
            m_fakeBg.gameObject.SetActive(false);

            int uiLayer = LayerMask.NameToLayer("UI");
            m_layerUIRoot = new GameObject[(int)UILayerEnum.COUNT];
            // Names and z offsets come from UIDefine arrays indexed by layer, which need at least
            // COUNT entries.
            for (int i = 0; i < (int)UILayerEnum.COUNT; i++)
            {
                GameObject layerObj = new GameObject(UIDefine.UI_LAYER_NAME[i]);
                layerObj.transform.parent = m_uiRoot.transform;
                layerObj.transform.localPosition = new Vector3(0f, 0f, UIDefine.UI_LAYER_Z_BASE[i]);
                layerObj.transform.localScale = Vector3.one;
                layerObj.layer = uiLayer;
                m_layerUIRoot[i] = layerObj;
            }
        }

        /// <summary>
        /// These components live on the root, which is kept across scene loads, so they last as
        /// long as the UI.
        /// </summary>
        private void AddFunctionComponent()
        {
            m_uiRoot.AddComponent<PlatformSDKCallBack>();
            m_uiRoot.AddComponent<ExitListener>();
            m_uiRoot.AddComponent<VoicePlay>();
        }

        public void InitUI()
        {
        }

        /// <summary>
        /// Closes all open pages before destroying the pages kept in memory.
        /// </summary>
        public void DestoryUI()
        {
            UIPageManager.Instance.CloseAllPage();
            UIPageManager.Instance.DestoryMemoryPages();
        }

        /// <summary>
        /// uiObj serves only as an identity token, compared by reference in RemovePanel.
        /// </summary>
        public void AddPanel(object uiObj, UIPanel panel, UILayerEnum layer, bool isExitInLayer = false)
        {
            AddPanel(panel, layer, isExitInLayer);

            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG)
                    || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN)
                    || Application.isEditor)
            {
                if (!layerDataList.ContainsKey(layer))
                {
                    layerDataList.Add(layer, new List<LayerData>());
                }
                LayerData data = new LayerData();
                data.eLayer = layer;
                data.obj = uiObj;
                layerDataList[layer].Add(data);
                Log("AddPanel " + layer.ToString() + " ", uiObj);
            }
        }

        private void Log(string str, object obj = null)
        {
            if (obj != null)
            {
                LogFact.Inst().LogMsg(str + obj.GetType().ToString());
            }
        }

        /// <summary>
        /// Removes only the first entry that is the same reference; an unknown layer or object does
        /// nothing.
        /// </summary>
        public void RemovePanel(object uiObj, UILayerEnum layer)
        {
            if (!layerDataList.ContainsKey(layer))
                return;

            List<LayerData> dataList = layerDataList[layer];
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].obj == uiObj)
                {
                    dataList.RemoveAt(i);
                    Log("RemovePanel " + layer.ToString() + " ", uiObj);
                    break;
                }
            }
        }

        /// <summary>
        /// SCENE, MAIN and PLATFORM all check the PLATFORM list. ATTENTION and GUIDER ask their own
        /// managers, and NETWORK checks its list. Any other layer gives false. The lists fill only
        /// in the editor and _HG/_YN builds, so elsewhere PLATFORM and NETWORK report no page.
        /// </summary>
        public bool IsHaveLayerPage(UILayerEnum layer)
        {
            bool hasPage = false;
            switch (layer)
            {
                case UILayerEnum.SCENE:
                case UILayerEnum.MAIN:
                case UILayerEnum.PLATFORM:
                    if (layerDataList.ContainsKey(UILayerEnum.PLATFORM))
                    {
                        hasPage = layerDataList[UILayerEnum.PLATFORM].Count > 0;
                    }
                    break;
                case UILayerEnum.ATTENTION:
                    hasPage = UIAttentionPageManager.Instance.IsHaveAttentionPages();
                    break;
                case UILayerEnum.GUIDER:
                    hasPage = GuideManager.Instance.IsAnyGuideShowing();
                    break;
                case UILayerEnum.NETWORK:
                    if (layerDataList.ContainsKey(UILayerEnum.NETWORK))
                    {
                        hasPage = layerDataList[UILayerEnum.NETWORK].Count > 0;
                    }
                    break;
            }

            if (hasPage)
            {
                Log("Reject! Layer[" + layer.ToString() + "] NOT EMPTY!", null);
            }
            return hasPage;
        }

        /// <summary>
        /// isExitInLayer marks a panel already under this layer. It is removed from the sibling
        /// list so it does not count itself, and it is not re-parented.
        /// </summary>
        public void AddPanel(UIPanel panel, UILayerEnum layer, bool isExitInLayer = false)
        {
            if (panel == null)
            {
                CysaVel.LogFact.Inst().LogError("Add The Panel Is Null");
                return;
            }

            GameObject layerRoot = GetLayerRoot(layer);
            if (layerRoot == null)
            {
                CysaVel.LogFact.Inst().LogError("Layer Not Exit:" + layer.ToString());
                return;
            }

            int baseDepth = UIDefine.UI_LAYER_DEPTH_BASE[(int)layer];
            int baseOrder = UIDefine.UI_LAYER_ORDER_BASE[(int)layer];
            // Collects the layer root itself and its direct children only, not deeper descendants.
            List<UIPanel> panelList = GetPanelInRoot(layerRoot);

            if (isExitInLayer)
            {
                for (int i = panelList.Count - 1; i >= 0; i--)
                {
                    if (panelList[i] == panel)
                    {
                        panelList.RemoveAt(i);
                        break;
                    }
                }
            }

            // Each collected panel needs a RootPanel, which AddPanel gives every panel it places.
            // After sorting, the last entry holds the highest index.
            panelList.Sort((left, right) => GetRootPanel(left).index - GetRootPanel(right).index);

            // The new index is one past the highest, e.g. an empty layer gives 0 and indices 0, 1,
            // 3 give 4.
            int index = -1;
            if (panelList.Count > 0)
            {
                index = GetRootPanel(panelList[panelList.Count - 1]).index;
            }
            index++;

            bool needReindex = false;
            // At the limit, indices are compacted: the new panel takes Count and the others are
            // renumbered 0..Count-1 in sorted order. So if the limit were 10, panels at 7, 8, 9
            // become 0, 1, 2 and the new one gets 3, staying on top.
            if (index >= UIDefine.CHECK_MAX_ROOT_PANEL_INDEX)
            {
                needReindex = true;
                index = panelList.Count;
            }

            UpdateRootPanel(panel, baseOrder, baseDepth, index);

            if (needReindex)
            {
                for (int i = 0; i < panelList.Count; i++)
                {
                    UpdateRootPanel(panelList[i], baseOrder, baseDepth, i);
                }
            }

            if (!isExitInLayer)
            {
                // Parenting happens after sort values are set; scale and position are reset to the
                // layer origin.
                panel.transform.parent = layerRoot.transform;
                panel.transform.localScale = Vector3.one;
                panel.transform.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// Each index owns a slot ORDER_UI_MAX sort orders and DEPTH_UI_MAX depths wide above the
        /// layer base. For example, base 1000, a width of 100 and index 2 give baseSortOrder 1200.
        /// </summary>
        private void UpdateRootPanel(UIPanel panel, int baseOrder, int baseDepth, int index)
        {
            RootPanel rootPanel = GetRootPanel(panel);
            if (rootPanel == null)
            {
                rootPanel = panel.gameObject.AddComponent<RootPanel>();
            }
            rootPanel.index = index;
            rootPanel.panel = panel;
            rootPanel.baseSortOrder = baseOrder + rootPanel.index * UIDefine.ORDER_UI_MAX;
            rootPanel.baseDepth = baseDepth + rootPanel.index * UIDefine.DEPTH_UI_MAX;
            UpdateSortValue(panel.gameObject, rootPanel.baseSortOrder, rootPanel.baseDepth, null);
        }

        /// <summary>
        /// Reapplies sort values using the stored baseSortOrder but the panel's current depth as
        /// the depth base. Panels never placed by AddPanel have no RootPanel and are only logged.
        /// </summary>
        public void UpdateRootPanel(UIPanel rootPanel)
        {
            if (rootPanel == null)
                return;

            RootPanel root = rootPanel.gameObject.GetComponent<RootPanel>();
            if (root != null)
            {
                UpdateSortValue(rootPanel.gameObject, root.baseSortOrder, rootPanel.depth, null);
            }
            else
            {
                LogFact.Inst().LogError("UpdateRootPanelSortOrder: rootPanel = " + rootPanel.name + " have not SortOrder");
            }
        }

        /// <summary>
        /// Starts the search at the parent, so obj itself is never taken as the RootPanel. Panel
        /// depths are reassigned only when the new subtree contains a UIPanel.
        /// </summary>
        public void UpdateNewAddObj(GameObject obj)
        {
            RootPanel rootPanel = null;
            Transform parent = obj.transform.parent;
            while (parent != null)
            {
                rootPanel = parent.GetComponent<RootPanel>();
                if (rootPanel != null)
                    break;
                parent = parent.parent;
            }

            if (rootPanel == null)
                return;

            if (UpdateNewAddObjSortOrder(obj, rootPanel.baseSortOrder))
            {
                UpdateNewAddObjPanelDepth(obj, rootPanel.baseSortOrder);
            }
        }

        public void UpdateSortValue(GameObject obj, int baseSortOrder, int baseDepth, UIPanel parentPanel)
        {
            s_panelIndex = 0;
            DoUpdateSortValue(obj, baseSortOrder, baseDepth, parentPanel);
        }

        /// <summary>
        /// Each UIPanel met gets a fresh ChildrenPanelList, is added to its parent panel's list,
        /// and becomes the parent for its descendants. A non-panel object passes on its enclosing
        /// panel, so the panel tree is rebuilt on every walk.
        /// </summary>
        private void DoUpdateSortValue(GameObject obj, int baseSortOrder, int baseDepth, UIPanel parentPanel)
        {
            if (obj == null)
                return;

            UIPanel panel = obj.GetComponent<UIPanel>();
            if (panel != null)
            {
                ChildrenPanelList childrenList = ResetPanelList(panel);
                childrenList.m_parentPanel = parentPanel;
                if (parentPanel != null)
                {
                    ChildrenPanelList parentList = parentPanel.GetComponent<ChildrenPanelList>();
                    if (parentList != null)
                    {
                        parentList.m_childrenPanels.Add(panel);
                    }
                }

                // SortOrder keeps the object's own offset from the first walk, so later walks add
                // the base to that offset and not to a shifted value. For example, an offset of 5
                // gives 1205 with base 1200 and 1305 with base 1300, not 1310.
                SortOrder sortOrder = obj.GetComponent<SortOrder>();
                if (sortOrder == null)
                {
                    sortOrder = obj.AddComponent<SortOrder>();
                    sortOrder.orderValue = panel.sortingOrder;
                }
                panel.sortingOrder = sortOrder.orderValue + baseSortOrder;
                // Panels are spaced INNER_PANEL_DEPTH apart in walk order: the first panel found
                // gets baseDepth, the next gets baseDepth plus one step, and so on.
                panel.depth = baseDepth + s_panelIndex * UIDefine.INNER_PANEL_DEPTH;
                s_panelIndex++;
            }
            else
            {
                panel = parentPanel;
                Renderer render = obj.GetComponent<Renderer>();
                if (render != null)
                {
                    SortOrder sortOrder = obj.GetComponent<SortOrder>();
                    if (sortOrder == null)
                    {
                        sortOrder = obj.AddComponent<SortOrder>();
                        // When present, UISortOrderCount replaces the renderer's own sortingOrder
                        // as the stored offset.
                        UISortOrderCount orderCount = obj.GetComponent<UISortOrderCount>();
                        if (orderCount != null)
                        {
                            sortOrder.orderValue = orderCount.sortLayer;
                        }
                        else
                        {
                            sortOrder.orderValue = render.sortingOrder;
                        }
                    }
                    render.sortingOrder = sortOrder.orderValue + baseSortOrder;
                }
            }

            for (int i = 0; i < obj.transform.childCount; i++)
            {
                DoUpdateSortValue(obj.transform.GetChild(i).gameObject, baseSortOrder, baseDepth, panel);
            }
        }

        /// <summary>
        /// Updates renderers like DoUpdateSortValue but leaves panels alone. It returns whether obj
        /// or any descendant has a UIPanel.
        /// </summary>
        private bool UpdateNewAddObjSortOrder(GameObject obj, int baseSortOrder)
        {
            if (obj == null)
                return false;

            bool hasPanel = false;
            UIPanel panel = obj.GetComponent<UIPanel>();
            if (panel != null)
            {
                hasPanel = true;
            }
            else
            {
                Renderer render = obj.GetComponent<Renderer>();
                if (render != null)
                {
                    SortOrder sortOrder = obj.GetComponent<SortOrder>();
                    if (sortOrder == null)
                    {
                        sortOrder = obj.AddComponent<SortOrder>();
                        UISortOrderCount orderCount = obj.GetComponent<UISortOrderCount>();
                        if (orderCount != null)
                        {
                            sortOrder.orderValue = orderCount.sortLayer;
                        }
                        else
                        {
                            sortOrder.orderValue = render.sortingOrder;
                        }
                    }
                    render.sortingOrder = sortOrder.orderValue + baseSortOrder;
                }
            }

            for (int i = 0; i < obj.transform.childCount; i++)
            {
                bool childHasPanel = UpdateNewAddObjSortOrder(obj.transform.GetChild(i).gameObject, baseSortOrder);
                hasPanel = hasPanel || childHasPanel;
            }
            return hasPanel;
        }

        /// <summary>
        /// Puts the new subtree's panels after the nearest ancestor panel's counted children, e.g.
        /// parent depth 100, step 10 and two counted panels give 100 + 10*3 = 130. That ancestor
        /// must carry a ChildrenPanelList from an earlier walk.
        /// </summary>
        public void UpdateNewAddObjPanelDepth(GameObject panel, int baseSortOrder)
        {
            UIPanel parentPanel = null;
            Transform parent = panel.transform.parent;
            while (parent != null)
            {
                parentPanel = parent.GetComponent<UIPanel>();
                if (parentPanel != null)
                    break;
                parent = parent.parent;
            }

            if (parentPanel == null)
                return;

            ChildrenPanelList childrenList = parentPanel.GetComponent<ChildrenPanelList>();
            int panelCount = childrenList.PanelSumCount;
            int depth = parentPanel.depth + UIDefine.INNER_PANEL_DEPTH * (panelCount + 1);
            UpdateSortValue(panel, baseSortOrder, depth, parentPanel);
        }

        public GameObject GetLayerRoot(UILayerEnum layer)
        {
            // Values outside 0..COUNT-1 give null, which AddPanel logs as an error.
            if ((int)layer >= 0 && (int)layer < (int)UILayerEnum.COUNT)
            {
                return m_layerUIRoot[(int)layer];
            }
            return null;
        }

        public void SetLayerVisible(UILayerEnum layer, bool visible)
        {
            // No range check here, so layer must be a real layer below COUNT.
            m_layerUIRoot[(int)layer].SetActive(visible);
        }

        public void SetAllLayerVisible(bool visible)
        {
            // Does nothing until Init has built the layer array.
            if (m_layerUIRoot == null)
                return;

            for (int i = 0; i < m_layerUIRoot.Length; i++)
            {
                m_layerUIRoot[i].SetActive(visible);
            }
        }

        private List<UIPanel> GetPanelInRoot(GameObject obj)
        {
            List<UIPanel> panelList = new List<UIPanel>();
            if (obj == null)
                return panelList;

            UIPanel selfPanel = obj.GetComponent<UIPanel>();
            if (selfPanel != null)
            {
                panelList.Add(selfPanel);
            }

            for (int i = 0; i < obj.transform.childCount; i++)
            {
                UIPanel childPanel = obj.transform.GetChild(i).GetComponent<UIPanel>();
                if (childPanel != null)
                {
                    panelList.Add(childPanel);
                }
            }
            return panelList;
        }

        private RootPanel GetRootPanel(UIPanel panel)
        {
            if (panel == null)
                return null;
            return panel.gameObject.GetComponent<RootPanel>();
        }

        private ChildrenPanelList ResetPanelList(UIPanel panel)
        {
            if (panel == null)
                return null;

            ChildrenPanelList childrenList = panel.gameObject.GetComponent<ChildrenPanelList>();
            if (childrenList != null)
            {
                // The old list is destroyed at once, so the new component starts empty and holds
                // only the children found in the current walk.
                Object.DestroyImmediate(childrenList);
            }
            childrenList = panel.gameObject.AddComponent<ChildrenPanelList>();
            return childrenList;
        }

        /// <summary>
        /// Opening the scene camera removes the fake background; closing it creates one.
        /// </summary>
        public void SetSceneCameraState(bool bOpen)
        {
            if (bOpen)
            {
                m_fakeBg.RemoveBg();
            }
            else
            {
                m_fakeBg.CreateBg();
            }
        }
        #endregion

        /// <summary>
        /// One record per object added through the object-taking AddPanel.
        /// </summary>
        private class LayerData
        {
            public UILayerEnum eLayer;
            public object obj;
        }
    }
}
