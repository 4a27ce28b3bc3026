/*
 * A MonoBehaviour base for UI pages that carries each page through load, open, show/hide, being
 * covered, and close. It also keeps per-page state as a "key=value&" option string that is parsed
 * into a dictionary and written back to UIPageManager whenever a value is set. Child controls are
 * created from resource paths and kept under those paths, so page lifecycle events can be passed
 * on to them. Open and close can play short scale and alpha tweens on the objects in m_scales and
 * m_masks. When a close animation is used, destruction is delayed until those tweens have run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections;

namespace CysaVel.UI
{
    public class UIPage : MonoBehaviour
    {
        /// <summary>
        /// When true, DoLoad adds a mask child behind the page and records it in m_masks so the
        /// open and close tweens fade it.
        /// </summary>
        public bool m_autoBlackMask = false;             // 自动阻挡底层的panel
        public bool m_isNeedOpenAni = false;
        public bool m_isNeedCloseAni = false;
        public List<GameObject> m_masks = new List<GameObject>();
        public List<GameObject> m_scales = new List<GameObject>();

        public Void_Void m_backBtnCallback;
        public Void_Void m_closeBtnCallback;

        public PageTypeEnum m_pageType;
        public bool m_alwaysInMemery;
        public bool m_bottomPage;
        public enum EResoType
        {
            eAutoFit = 0,
            eFitHight = 1,  //固定高度
            eFitWidth = 2,  //固定宽度
        }
        
        public enum PageTypeEnum
        {
            NONE = -1,
            FULL_SCREEN = (0),
            COVER_SCREEN=(1),
            COUNT=(2),
        }

        public enum HideSceneEnum
        {
            Default = -1,
            Hide =  0,              //隐藏背景场景
            Ignore = 1,             //忽略,不隐藏 
            COUNT = 2,
        }

        public enum PageCloseCode
        {
            CloseAllow = 0,
            CloseDeny = 1,
            CloseApp  = 2,          //关闭app
        }

        /// <summary>
        /// Parsed form of m_optionString; ParseOptString rebuilds it and SaveOptString serializes
        /// it back.
        /// </summary>
        protected Dictionary<string, string> m_options = new Dictionary<string, string>();
        private readonly string m_optionsSpliteStr = "&";

        protected string m_optionString;
        protected bool m_isOpen;
        public bool m_coverPageOpen;
        public HideSceneEnum m_hideSceneType = HideSceneEnum.Default;              //自动隐藏背景场景

        public PageCloseCode ClosePermission;

        /// <summary>
        /// Stays false while an open animation is pending, because the PageIsDone setter combines
        /// the assigned value with m_SelfOpenAniIsOver.
        /// </summary>
        public bool m_pageIsDone = true;            //UI界面是否加载完成
        private bool m_SelfOpenAniIsOver = true;        //页面自己动画是否结束了
        public bool m_isOutOpen = true;
        /// <summary>
        /// Resolves a Default hide type from the page type. FULL_SCREEN becomes Hide; every other
        /// page type, NONE included, becomes Ignore. A value set explicitly in the inspector is
        /// kept.
        /// </summary>
        void Awake()
        {
            if (m_hideSceneType == HideSceneEnum.Default)
            {
                if (m_pageType == PageTypeEnum.FULL_SCREEN)
                {
                    m_hideSceneType = HideSceneEnum.Hide;
                }
                else
                {
                    m_hideSceneType = HideSceneEnum.Ignore;
                }
            }
        }

        public bool PageIsDone 
        {
            get{ return m_pageIsDone; }
            // Setting true while the open animation still runs stores false. OpenAniIsOver only
            // clears the animation flag, so a caller has to assign PageIsDone again after the
            // tween to see true.
            set{ m_pageIsDone = value && m_SelfOpenAniIsOver; }
        }

        public bool IsNeedOpenAni
        {
            get { return m_isNeedOpenAni; }
            // Enabling the open animation marks it as not yet finished; disabling it marks it
            // finished, so PageIsDone can become true at once.
            set { m_isNeedOpenAni = value;m_SelfOpenAniIsOver = !m_isNeedOpenAni; }
        }

        public bool IsNeedCloseAni
        {
            get { return m_isNeedCloseAni; }
            set { m_isNeedCloseAni = value;}
        }

        public PageTypeEnum PageType
        {
            get { return m_pageType; }
        }

        public HideSceneEnum HideSceneType
        {
            get { return m_hideSceneType; }
        }

        public UIPanel Panel
        {
            get
            {
                // Looked up on each access, so this is null when the GameObject has no UIPanel.
                return GetComponent<UIPanel>();
            }
        }

        public string Name
        {
            get
            {
                return gameObject.name;
            }

            protected set
            {
                gameObject.name = value;
            }
        }

        /// <summary>
        /// 每次退弹前，会调用此方法来塞入本界面的状态数据
        /// </summary>
        public string OptionString
        {
            get
            {
                return m_optionString;
            }
            // Assigning through the setter reparses at once, so m_options always matches the
            // string last set here.
            set
            {
                m_optionString = value;
                ParseOptString();
            }
        }

        /// <summary>
        /// The string is split on '&amp;', and each piece containing '=' becomes one entry; pieces
        /// without '=' are skipped. For example, "a=1&amp;b=2&amp;" yields a→1 and b→2, and the
        /// trailing empty piece is ignored. Only the text between the first and second '=' is kept,
        /// and a repeated key keeps its last value.
        /// </summary>
        protected void ParseOptString()
        {
            m_options.Clear();

            string[] ssArr = Regex.Split(m_optionString, m_optionsSpliteStr, RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            foreach (string item in ssArr)
            {
                if (item.Contains("="))
                {
                    string[] arr = item.Split('=');
                    if (m_options.ContainsKey(arr[0]))
                    {
                        m_options[arr[0]] = arr[1];
                    }
                    else
                    {
                        m_options.Add(arr[0], arr[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the key is absent, so callers cannot tell a missing key
        /// from an empty value.
        /// </summary>
        public virtual string GetOptionValue(string key)
        {
            string v = string.Empty;
            if (m_options.ContainsKey(key))
            {
                v = m_options[key];
            }

            return v;
        }

        public bool GetBoolOptionValue(string key, bool defaultVal = false)
        {
            string v = GetOptionValue(key);

            bool b = defaultVal;

            // A missing key gives an empty string, which fails to parse, so defaultVal is
            // returned. Boolean.TryParse accepts "true" or "false" in any letter case.
            if (!Boolean.TryParse(v, out b))//if can't parse ,b equal to defaultVal
            {
                b = defaultVal;
            }

            return b;
        }

        public virtual void SetOptionValue(string key, string value)
        {
            if (!m_options.ContainsKey(key))
            {
                m_options.Add(key, value);
            }
            else
            {
                m_options[key] = value;
            }

            // Every set rewrites the whole string and pushes it to the manager, so a page that is
            // later restored gets the latest state.
            SaveOptString();
        }

        public void SetBoolOptionValue(string key,bool val)
        {
            SetOptionValue(key, val == false ? "false" : "true");
        }

        protected void SaveOptString()
        {
            // Rebuilds from the dictionary with a trailing separator, for example "a=1&b=2&". The
            // field is written directly, so no reparse takes place.
            m_optionString = string.Empty;
            foreach (KeyValuePair<string, string> kpv in m_options)
            {
                m_optionString += kpv.Key + "=" + kpv.Value + m_optionsSpliteStr;
            }

            UIPageManager.Instance.SavePageOption(this, OptionString);
        }
        
        /// <summary>
        /// 此页面是否做为一直存在于内存的页面
        /// </summary>
        public bool IsAlwaysInMemery()
        {
            return m_alwaysInMemery;
        }

        public bool IsBottomPage()
        {
            return m_bottomPage;
        }

        public bool IsOpen()
        {
            return m_isOpen;
        }
        
        /// <summary>
        /// Counterpart to DoMemeryClose for pages kept in memory: the page is scaled back in
        /// instead of being recreated, then the subclass hook runs.
        /// </summary>
        public virtual void MemeryOpen()
        {
            MoveInToSceen();
            DoMemeryOpen();
        }
        
        protected virtual void DoMemeryOpen() { }

        public virtual void DoMemeryClose()
        {
            MoveOutFromSceen();
        }

        public virtual void Show()
        {
            this.gameObject.SetActive(true);
            DoShow();
        }

        public virtual void Hide()
        {
            this.gameObject.SetActive(false);
            DoHide();
        }

        public virtual bool IsShow()
        {
            return this.gameObject.activeSelf;
        }

        protected virtual void DoOpen()
        {

        }

        protected virtual void DoReopen()
        {

        }

        UIObstructBox m_obj;
        public virtual void DoClose()
        {
            // The loading page plays the black fade-out (argument 0) when it closes, if
            // isNeedBlackEffect allows it.
            if (Name == "Loading/UILoadingPage" && isNeedBlackEffect)//这里判断为了兼容问题，不得已而为之
            {
                BoxManager.intance.CreatBlackAniPage(0);            //创建黑幕Page0消失动画
            }

            // Child controls are closed before the page goes away; null entries registered without
            // a controller are skipped. Clearing the dictionary afterwards lets the same resource
            // keys be added again.
            foreach (var item in uiChildCtrls.Values)
            {
                if (item == null)
                {
                    continue;
                }
                item.Close();
            }
            uiChildCtrls.Clear();

            m_isOpen = false;
            if (m_isNeedCloseAni)
            {
                // The object is reactivated so the close tweens and the delayed destroy coroutine
                // can run even if the page was hidden.
                gameObject.SetActive(true);
                ToDoClose();
            }
            else 
            {
                Destroy(gameObject);
            }    
        }
        public bool isNeedBlackEffect = true;
        protected virtual void DoShow()
        {
            // The black fade animation (argument 1) plays only when all four hold: the manager
            // asks for it, the page is FULL_SCREEN, the manager's name check passes, and
            // m_isOutOpen is true.
            if (UIPageManager.Instance.IsNeedOpenBlackAni() && m_pageType == PageTypeEnum.FULL_SCREEN && UIPageManager.Instance.NoNeedAniPage(this.Name) == true&&m_isOutOpen == true)
            {
                BoxManager.intance.CreatBlackAniPage(1);                //创建黑幕page消失动画
            }
        }

        protected virtual void DoHide()
        {

        }

        public virtual void DoLoad()
        {
            if (m_autoBlackMask)
            {
                // The mask sits at depth -500 under this page so it renders behind the page's own
                // widgets.
                GameObject go = UITools.CreatObj("UI/UICom/Mask");
                UITools.SetDepth(go, -500);
                UITools.AddChild(go,this.gameObject);

                m_masks.Add(go);
            }
        }

        public virtual void Open(string options)
        {
            m_isOpen = true;

            // Options are parsed before DoOpen, so subclasses can read them through GetOptionValue
            // inside their DoOpen.
            OptionString = options;

            DoOpen();

            if (m_isNeedOpenAni)
            {
                ToDoOpenAni();
            }

            SEvt_UI_Page_Open evt = new SEvt_UI_Page_Open();
            evt.pageName = Name;
            SceneEventManager.SendEvent(evt);
        }

        public virtual void Close()
        {
            // The actual teardown is left to UIPageManager; the close event is sent after that
            // call returns.
            UIPageManager.Instance.ClosePage(this);
            
            SEvt_UI_Page_Close evt = new SEvt_UI_Page_Close();
            evt.page = this;
            SceneEventManager.SendEvent(evt);
        }

        public virtual void ClosePagesRetainBottom()
        {
            UIPageManager.Instance.ClosePagesRetainBottom();
        }

        public virtual void Reopen(string options)
        {
            // Same sequence as Open minus the animation and event: reparse options, run the
            // subclass hook, then activate the page through Show, which also runs DoShow.
            OptionString = options;
            DoReopen();

            Show();
        }

        //当前页面被顶号时调用
        public virtual void OnCoverPageOpen(UIPage coverPage)
        {
            // Pauses every registered child controller, broadcasts the cover event, and then sets
            // m_coverPageOpen. OnCoverPageRemove undoes each of these steps.
            foreach (var item in uiChildCtrls.Values)
            {
                if (item == null)
                {
                    continue;
                }
                item.OnPause();
            }

            SEvt_UI_CoverPage_Open evt = new SEvt_UI_CoverPage_Open();
            evt.page = this;
            evt.coverPage = coverPage;
            SceneEventManager.SendEvent(evt);

            m_coverPageOpen = true;
        }

        //当前页面顶号的界面被移除时调用
        public virtual void OnCoverPageRemove(UIPage coverPage)
        {
            foreach (var item in uiChildCtrls.Values)
            {
                if (item == null)
                {
                    continue;
                }
                item.OnResume();
            }

            SEvt_UI_CoverPage_Close evt = new SEvt_UI_CoverPage_Close();
            evt.page = this;
            evt.coverPage = coverPage;
            SceneEventManager.SendEvent(evt);

            m_coverPageOpen = false;
        }

        ///////////////-----------------子控件功能

        protected Dictionary<string, UIBaseCtrl> uiChildCtrls = new Dictionary<string, UIBaseCtrl>();
        /// <summary>
        /// The resource path is the dictionary key, so adding the same path twice before DoClose
        /// clears the dictionary throws from Dictionary.Add. A null uiCtrl still reserves the key;
        /// GetUICtrlByKay then returns null for it.
        /// </summary>
        protected void AddCtrlChild(string res, GameObject parentGo, UIBaseCtrl uiCtrl = null)
        {
            GameObject go = UITools.CreatObj(res);
            UITools.AddChild(go, parentGo);

            uiChildCtrls.Add(res, uiCtrl);
            if (uiCtrl != null)
            {
                uiCtrl.ownerPage = this;
                uiCtrl.ctrlObj = go;
            }
        }

        /// <summary>
        /// Registration happens only in the load callback, so GetUICtrlByKay returns null for this
        /// path until loading finishes. finCB receives the controller, not the created GameObject.
        /// </summary>
        protected void AddCtrlChildAsync(string res, GameObject parentGo, UIBaseCtrl uiCtrl, Void_Object finCB = null)
        {
            Void_Object onLoaded = delegate (object obj) 
            {
                GameObject go = obj as GameObject;
                UITools.AddChild(go, parentGo);
                uiChildCtrls.Add(res, uiCtrl);
                if (uiCtrl != null)
                {
                    uiCtrl.ownerPage = this;
                    uiCtrl.ctrlObj = go;
                }

                if (finCB != null)
                {
                    finCB(uiCtrl);
                }
            };

            UITools.CreateObjAsync(res, onLoaded);
        }

        public UIBaseCtrl GetUICtrlByKay(string name)
        {
            if(uiChildCtrls.ContainsKey(name))
            {
                return uiChildCtrls[name];
            }
            return null;
        }

        /// <summary>
        /// Hides the page by scaling it to zero while it stays active, which keeps a
        /// memory-resident page alive without drawing it.
        /// </summary>
        public void MoveOutFromSceen()
        {
            if (null == gameObject)
            {
                return;
            }

            gameObject.isStatic = true;
            gameObject.transform.localScale = Vector3.zero;
        }

        public void MoveInToSceen()
        {
            if (null == gameObject)
            {
                return;
            }
            // Reactivates first, because a page moved out earlier may also have been deactivated
            // by Hide.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            gameObject.transform.localScale = Vector3.one;
            gameObject.isStatic = false;            
        }
        #region 动画
        private void ToDoOpenAni()
        {
            for (int i = 0; i < m_scales.Count; i++)
            {
                // Each object starts at 0.8 scale and grows to full size over 0.2 s while its
                // alpha goes from 0 to 1.
                m_scales[i].gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

                TweenScale ts = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.SCALE) as TweenScale;
                ts.from = m_scales[i].transform.localScale;
                ts.to = Vector3.one;
                ts.duration = 0.2f;
                ts.PlayForward();
                // Each scale tween reports completion; since every tween lasts 0.2 s, the first
                // one to finish marks the open animation as over.
                ts.AddOnFinished(OpenAniIsOver);             // 主界面动画完成后才会开第二个，第三个界面的动画
                m_scales[i].gameObject.AddComponent<UISprite>();
                TweenAlpha ta = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                ta.from = 0f;
                ta.to = 1f;
                ta.duration = 0.2f;
                ta.PlayForward();

            }
            for (int i = 0; i < m_masks.Count; i++)
            {
                TweenAlpha ta = UITools.AddTweenAni(m_masks[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                ta.from = 0f;
                // Masks fade in only to 0.6 alpha, so the layer underneath stays partly visible.
                ta.to = 0.6f;
                ta.duration = 0.2f;
                ta.PlayForward();
            }
        }

        private void OpenAniIsOver()
        {
            m_SelfOpenAniIsOver = true;
        }

        /// <summary>
        /// Reverses the open animation: objects shrink from their current scale to 0.8 while fading
        /// out, and masks fade from their current alpha to 0, all over 0.2 s.
        /// </summary>
        private void ToDoClose()
        {
            for (int i = 0; i < m_scales.Count; i++)
            {
                TweenScale ts = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.SCALE) as TweenScale;
                ts.from = m_scales[i].transform.localScale;
                ts.to = new Vector3(0.8f, 0.8f, 0.8f);
                ts.duration = 0.2f;
                ts.PlayForward();
                TweenAlpha ta = UITools.AddTweenAni(m_scales[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                ta.from = 1f;
                ta.to = 0f;
                ta.duration = 0.2f;
                ta.PlayForward();
            }
            for (int i = 0; i < m_masks.Count; i++)
            {
                TweenAlpha ta = UITools.AddTweenAni(m_masks[i].gameObject, UITools.TweenerType.ALPHA) as TweenAlpha;
                ta.from = m_masks[i].GetComponent<UISprite>().alpha;
                ta.to = 0f;
                ta.duration = 0.2f;
                ta.PlayForward();
            }
            ToDoAniClose();
            m_scales.Clear(); m_scales = null;
            m_masks.Clear(); m_masks = null;
            m_obj = BoxManager.intance.CreatNorObstructBox(this.gameObject);        // 动画放完在销毁
        }

        private void ToDoAniClose()
        {
            StartCoroutine("ToDoDestroy");
        }

        private IEnumerator ToDoDestroy()
        {
            // The wait matches the 0.2 s tween duration, so the object is destroyed only after the
            // close animation has played.
            yield return new WaitForSeconds(0.2f);
            m_obj.SetBoxStage(false);
            Destroy(gameObject);
        }
        #endregion
    }
}
