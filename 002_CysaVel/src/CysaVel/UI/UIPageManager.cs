/*
 * Keeps a lazily created singleton that loads UI page prefabs and caches them in two name-keyed
 * dictionaries: pages that stay in memory across closes, and ordinary pages that are dropped when
 * closed. Open pages are tracked in a list used as a stack of PageStackData records, with the top
 * at the end. OpenPage pushes a record and, for a full-screen page, closes the open pages beneath
 * it. ClosePage removes a record and, when a full-screen page leaves, reopens the pages below it
 * up to and including the next full-screen one. After most stack changes HandleSceneCamera rescans
 * the stack to switch the scene camera and scene layer root, and BackUpStack/RestoreStack let the
 * stack be rebuilt later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CysaVel.UI
{
    public class UIPageManager 
    {
        /// <summary>
        /// Created on the first Instance read and cleared by Release, so the next read builds a
        /// fresh manager.
        /// </summary>
        private static UIPageManager m_instance;

        /// <summary>
        /// Pages whose IsAlwaysInMemery is true. Closing them only calls DoMemeryClose, so they
        /// stay here until DestoryMemoryPages.
        /// </summary>
        private Dictionary<string, UIPage> m_memoryPages = new Dictionary<string, UIPage>();
        /// <summary>
        /// Ordinary loaded pages keyed by page name. DoClosePage removes a page's entry, so the
        /// next LoadPage instantiates the prefab again.
        /// </summary>
        private Dictionary<string, UIPage> m_pageDictonary = new Dictionary<string, UIPage>();

        /// <summary>
        /// Bottom record at index 0, top at the end. Records are matched to loaded pages only by
        /// pageName through GetPage.
        /// </summary>
        private List<PageStackData> m_pageStack = new List<PageStackData>();
        /// <summary>
        /// Null until BackUpStack is first called.
        /// </summary>
        private List<PageStackData> m_backupStack;

        public static readonly string m_spliteStr = "##";
        private readonly string m_samePageSuffix = "@@";
        public static UIPageManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UIPageManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public UIPageManager()
        {
        }

        public static void Release()
        {
            if (m_instance!=null)
            {
                // Destroy closes the stacked pages, closes all memory pages and cancels a pending
                // unload timer before the instance is dropped.
                m_instance.Destroy();
            }
            m_instance = null;
        }

        private void Init()
        {

        }

        private void Destroy()
        {  
            // Stacked memory pages only get DoMemeryClose here; DestoryMemoryPages then calls
            // DoClose on every memory page.
            CloseAllPage();
            DestoryMemoryPages();
            // A value of -1 means no unload timer is pending.
            if (m_resourceUnloadTimer >= 0)
            {
                TimerFactory.GetInstance().Remove(m_resourceUnloadTimer);
                m_resourceUnloadTimer = -1;
            }
        }

        private void PreloadAlwaysInMemoryPage()
        {
        }


        //关闭所有页面，并清临存页面堆栈
        public void CloseAllPage()
        {
            // Closes from the top down. Records whose page is not loaded, or whose page is already
            // closed, are skipped.
            for (int i = m_pageStack.Count - 1; i >= 0; i--)
            {
                UIPage close_page = GetPageFromKey(m_pageStack[i]);
                if (close_page != null)
                {
                    if (close_page.IsOpen()) DoClosePage(close_page);
                }
            }
            // Memory pages stay cached in m_memoryPages; only the stack and the ordinary-page
            // dictionary are emptied.
            m_pageStack.Clear();
            m_pageDictonary.Clear();
            // With an empty stack this turns the scene camera on and shows the scene root.
            HandleSceneCamera();
        }


        //销毁常驻页面
        public void DestoryMemoryPages()
        {
            foreach (UIPage page in m_memoryPages.Values)
            {
                // Destroyed Unity objects compare equal to null, so such entries are logged and
                // skipped instead of being closed.
                if (page == null)
                {
                    if (Debug.logger.logEnabled)
                    {
                        LogFact.Inst().LogError("memory page be destory in error mode");
                    }
                    continue;
                }

                page.DoClose();
            }

            // After clearing, a later LoadPage for a memory page instantiates it again.
            m_memoryPages.Clear();
        }

        public void BackUpStack()
        {
            // Shallow copy: the records are shared, but later pushes and pops on m_pageStack do
            // not change the backup.
            m_backupStack = new List<PageStackData>(m_pageStack);
        }

        public void RestoreStack()
        {
            // The backup is kept, so the same stack can be restored more than once.
            if (m_backupStack != null)
            {
                m_pageStack = new List<PageStackData>(m_backupStack);
                // OpenStackPages takes the top entries off and OpenPage pushes them back, so the
                // restored stack ends with the same records, now reopened.
                OpenStackPages();
            }
            else
            {
                m_pageStack = new List<PageStackData>();
            }
            

            HandleSceneCamera();
        }


        /// <summary>
        /// Takes entries off from the top down to and including the nearest FULL_SCREEN entry (or
        /// all entries if there is none), then reopens them bottom first. For example [A full, B
        /// full, C cover, D cover] removes D, C, B, then opens B, C, D.
        /// </summary>
        private void OpenStackPages()
        {
            //堆栈中的页面从下往上打开
            Stack<PageStackData> tempPopStack = new Stack<PageStackData>();
            for (int i = m_pageStack.Count - 1; i >= 0; i--)
            {
                PageStackData key = m_pageStack[i];
                tempPopStack.Push(key);
                m_pageStack.RemoveAt(i);

                UIPage.PageTypeEnum type = key.type;
                if (type == UIPage.PageTypeEnum.FULL_SCREEN)
                {
                    break;
                }
            }

            while (tempPopStack.Count > 0)
            {
                PageStackData popKey = tempPopStack.Pop();
                // Passes false, which OpenPage stores in the page's m_isOutOpen.
                OpenPage(popKey.pageName, popKey.pageOption, false);
            }
        }

        /// <summary>
        /// Same as OpenStackPages, but starts below index and reinserts each page at its former
        /// position, so entries at and above index keep their order. For example [A full, B cover,
        /// D] with index 2 removes B and A, then reinserts A at 0 and B at 1.
        /// </summary>
        private void OpenStackPages(int index)
        {
            Stack<PageStackData> tempPopStack = new Stack<PageStackData>();
            for (int i = index - 1; i >= 0; i--)
            {
                PageStackData key = m_pageStack[i];
                tempPopStack.Push(key);
            
                m_pageStack.RemoveAt(i);
                UIPage.PageTypeEnum type = key.type;
                if (type == UIPage.PageTypeEnum.FULL_SCREEN)
                {
                    break;
                }
            }

            // The lowest removed position: index minus the number of entries taken off. In the
            // example above, 2 - 2 = 0.
            int tempIndex = index - tempPopStack.Count;
            while (tempPopStack.Count > 0)
            {
                PageStackData popKey = tempPopStack.Pop();
                OpenPageForInnerStack(popKey.pageName, popKey.pageOption, tempIndex);
                tempIndex++;
            }
        }


        public UIPage CurPage
        {
            get
            {
                // Null when the stack is empty or the top record's name is not loaded.
                return GetPageFromKey(StackTopKey());
            }
        }

        public UIPage LoadPage(string pageName)
        {
            // An empty name returns null without logging.
            if (pageName.Length == 0)
            {
                return null;
            }

            // A page already cached in either dictionary is returned as is, without calling DoLoad
            // again.
            UIPage page = GetPage(pageName);
            if (page != null)
            {
                return page;
            }

            string path = "UI/Pages/" + GetPrefabName(pageName);
            UnityEngine.Object obj = UITools.CreatObj(path);
            if (obj != null)
            {
                // The object gets the full name, suffix included, so it matches the dictionary key
                // under which it is cached.
                obj.name = pageName;
                ((GameObject)obj).transform.localScale = Vector3.one;
                
                page = ((GameObject)obj).GetComponent<UIPage>();
                if (page == null)
                {
                    LogFact.Inst().LogError("Page " + pageName + " Not Add UIPage Script");
                    return null;
                }
                page.DoLoad();

                // Memory pages and ordinary pages go to separate dictionaries; this choice decides
                // how DoClosePage treats the page later.
                if (page.IsAlwaysInMemery())
                {
                    AddMemeryPage(pageName, page);
                } 
                else
                {
                    AddPage(pageName, page);
                }
            } else 
            {
                CysaVel.LogFact.Inst().LogError("Cannot find the page " + pageName);
            }

            // Null when the prefab could not be created.
            return page;
        }

        
        private string GetPrefabName(string pageName)
        {
            // Regex.Split always returns at least one element, so the text before the first "@@"
            // is returned. "Bag@@1" gives "Bag", and "Bag" stays "Bag".
            string[] strs = Regex.Split(pageName, m_samePageSuffix, RegexOptions.IgnoreCase);
            if (strs.Length > 0)
            {
                return strs[0];
            }
            return pageName;
        }

        
        public UIPage GetPage(string pageName)
        {
            UIPage page = null;

            // Ordinary pages are checked first and memory pages second, so a name found in both
            // resolves to the memory page.
            if (m_pageDictonary.ContainsKey(pageName))
            {
                page = m_pageDictonary[pageName];
            }

            if (m_memoryPages.ContainsKey(pageName))
            {
                page = m_memoryPages[pageName];
            }

            return page;
        }

        public UIPage GetPageFromKey(PageStackData pageKey)
        {
            if (pageKey == null)
            {
                return null;
            }

            return GetPage(pageKey.pageName);
        }

        public T GetPage<T>() where T : UIPage
        {
            T ret = null;
            // Returns the first page carrying a component of type T, searching memory pages first.
            // Within each dictionary the order is the dictionary's enumeration order. Returns null
            // when no page matches.
            foreach (UIPage p in m_memoryPages.Values)
            {
                ret = p.gameObject.GetComponent<T>();
                if (ret != null)
                {
                    return ret;
                }
                
            }

            foreach (UIPage p in m_pageDictonary.Values)
            {
                ret = p.gameObject.GetComponent<T>();
                if (ret != null)
                {
                    return ret;
                }
                
            }
            return ret;
        }

        /// <summary>
        /// 打开指定界面
        /// </summary>
        /// <param name="pageName"></param>
        /// <param name="option"></param>
        /// <param name="isOut"></param>
        public UIPage OpenPage(string pageName, string option = "", bool isOut = true)
        {
            UIPage curPage = CurPage;
            //重打开该界面
            if (curPage != null && curPage.Name == pageName)
            {
                curPage.Reopen(option);
                return curPage;
            }

            UIPage page = LoadPage(pageName);
            if (page == null)
            {
                return null ;
            }

            // On an empty stack no page is closed or notified; the new page is just pushed.
            if (curPage != null)
            {
                //关闭比自己低覆盖级别的界面
                switch (page.PageType)
                {
                    case UIPage.PageTypeEnum.FULL_SCREEN:
                        // Closes open pages from the top down, skipping names that are not loaded,
                        // and stops at the first page that is not open. Their records stay on the
                        // stack so ClosePage can reopen them later.
                        for (int i = m_pageStack.Count - 1; i >= 0;i--)
                        {
                            PageStackData key = m_pageStack[i];

                            UIPage p = GetPageFromKey(key);
                            if (p == null) continue;

                            if (p.IsOpen())
                            {
                                DoClosePage(p);
                            }
                            else
                            {
                                break;
                            }
                        }
                        break;
                    case UIPage.PageTypeEnum.COVER_SCREEN:
                        // A cover page leaves the current page open and only notifies it.
                        curPage.OnCoverPageOpen(page);
                        break;
                    default:
                        break;
                }
            }

            // The record captures the option, type and hide mode at open time; these are what the
            // stack uses when reopening.
            StackPush(new PageStackData(pageName, option, page.PageType, page.HideSceneType));
            // Set before DoOpenPage so the page can read it while opening.
            page.m_isOutOpen = isOut;
            DoOpenPage(page, option);
            HandleSceneCamera();

            return page;
        }

        /// <summary>
        /// Like OpenPage, but inserts the record at index instead of the top, closes nothing below
        /// a full-screen page and does not refresh the scene camera; ClosePage refreshes it
        /// afterwards.
        /// </summary>
        private UIPage OpenPageForInnerStack(string pageName, string option, int index )
        {

            UIPage page = LoadPage(pageName);
            if (page == null)
            {
                return null;
            }

            UIPage mTopPage = null;
            switch (page.PageType)
            {
                case UIPage.PageTypeEnum.FULL_SCREEN:
                    break;
                case UIPage.PageTypeEnum.COVER_SCREEN:
                    // Because OpenStackPages(int) reinserts bottom first, index - 1 holds the page
                    // directly beneath, which is the one notified.
                    PageStackData key = StackIndex(index - 1);
                    if (key != null)
                    {
                        mTopPage = GetPageFromKey(key);
                    }
                    

                    if (mTopPage != null)
                    {
                        mTopPage.OnCoverPageOpen(page);
                    }
                    break;
                default:
                    break;
            }

            StackPushIndex(new PageStackData(pageName, option, page.PageType, page.HideSceneType), index);
            DoOpenPage(page, option);

            return page;
        }


        private void DoOpenPage(UIPage page, string option)
        {
            // An already open page, such as a memory page kept alive, gets MemeryOpen and its
            // panel re-added with true, except when it is a bottom page. Any other page is opened
            // with the option, added with false, then shown.
            if (page.IsOpen())
            {
                page.MemeryOpen();
                if (!page.IsBottomPage())
                {
                    UIManager.Instance.AddPanel(page.Panel, UILayerEnum.MAIN, true);
                }
            }
            else
            {
                page.Open(option);
                UIManager.Instance.AddPanel(page.Panel, UILayerEnum.MAIN, false);
                page.Show();
            }

            // This one page has its z position set to 1000 after every open, keeping its x and y.
            if (page.name == "Home/UIHomePage")
            {
                page.transform.localPosition = new Vector3(page.transform.localPosition.x, page.transform.localPosition.y, 1000f);
            }
        }

        private void DoClosePage(UIPage page)
        {
            // Memory pages only get DoMemeryClose and remain cached and loaded.
            if (page.IsAlwaysInMemery())
            {
                page.DoMemeryClose();
            } else
            {
                page.Hide();
                // Removed from the dictionary before DoClose, so the next LoadPage makes a new
                // instance.
                RemovePage(page.Name);
                page.DoClose();
                // The resource path uses the page's Name, suffix included, and is unloaded only if
                // the resource manager holds it.
                string path = "UI/Pages/" + page.Name; 
                if (AssetLoad.ResourceManager.Instance.GetResource(path))
                {
                    AssetLoad.ResourceManager.Instance.UnloadResource(path);
                }
            }
        }

        public UIPage.PageCloseCode CloseCurPage()
        {
            // 如果说当前有弹框界面，则屏蔽返回按钮
            if (!CanCloseCurPage())
            {
                // CloseDeny is also returned when the stack is empty, and nothing is closed.
                return UIPage.PageCloseCode.CloseDeny;
            }

            // Read before acting, because ClosePage changes CurPage.
            UIPage.PageCloseCode ret = CurPage.ClosePermission;

            Debug.LogError("Page [" + CurPage.GetType().ToString() + "] Permission Is " + CurPage.ClosePermission.ToString());

            switch (CurPage.ClosePermission)
            {
                case UIPage.PageCloseCode.CloseAllow:
                    // A back-button callback replaces the default close; the page is not closed
                    // here when one is set. CloseApp and CloseDeny only return their code.
                    if (CurPage.m_backBtnCallback != null) {
                        CurPage.m_backBtnCallback();
                    } else {
                        ClosePage(CurPage);
                    }
                    break;
                case UIPage.PageCloseCode.CloseApp:
                    break;
                case UIPage.PageCloseCode.CloseDeny:
                    break;
                default:
                    break;
            }

            return ret;
        }

        // 是否可以关闭当前页面
        private bool CanCloseCurPage()
        {
            // False when the stack is empty or any page exists in the GUIDER, ATTENTION, NETWORK
            // or PLATFORM layer.
            if (null == CurPage) return false;

            bool result = true;
            result = result && ! UIManager.Instance.IsHaveLayerPage(UILayerEnum.GUIDER);
            result = result && ! UIManager.Instance.IsHaveLayerPage(UILayerEnum.ATTENTION);
            result = result && ! UIManager.Instance.IsHaveLayerPage(UILayerEnum.NETWORK);
            result = result && ! UIManager.Instance.IsHaveLayerPage(UILayerEnum.PLATFORM);

            return result;
        }


        /// <summary>
        /// 关闭界面，只有可以关闭的指定页面
        /// </summary>
        /// <param name="page"></param>
        public void ClosePage(UIPage page)
        {
            if (page == null) return;
            string curName = page.name;
            // Three cases: the page is on top; it is an ordinary page lower in the stack; or
            // neither, which is only logged.
            if ( CurPage == page)
            {
                // Popping first makes CurPage the page beneath, which is the one notified or
                // reopened.
                StackPop();

                switch (page.PageType)
                {
                    case UIPage.PageTypeEnum.COVER_SCREEN:
                        UIPage other = CurPage;
                        if (other != null)
                        {
                            other.OnCoverPageRemove(page);
                        }
                        break;
                    case UIPage.PageTypeEnum.FULL_SCREEN:
                        // For example [A full, B cover, C full]: closing C pops it, OpenStackPages
                        // reopens A then B, and C is closed last.
                        OpenStackPages();
                        break;
                    default:
                        break;
                }
                
                DoClosePage(page);
            } else if (m_pageDictonary.ContainsKey(page.Name))
            {
                PageStackData key = new PageStackData(page.name, page.OptionString, page.PageType, page.HideSceneType);
                // StackRemove matches only by name, so the option and type in this key have no
                // effect on which record is removed.
                int removeIndex = StackRemove(key);
                if (removeIndex == -1)
                {
                    CysaVel.LogFact.Inst().LogError("删除的页面，堆栈中不存在 :" + page.Name);
                    return;
                }

                //按页面级别顺序打开
                if (removeIndex > 0)
                {
                    switch (page.PageType)
                    {
                        case UIPage.PageTypeEnum.COVER_SCREEN:
                            // After removal, this index holds the record that was directly above
                            // the closed page, and that page gets the notification.
                            PageStackData indexKey = StackIndex(removeIndex);
                            UIPage other = GetPageFromKey(indexKey);
                            if (other != null)
                            {
                                other.OnCoverPageRemove(page);
                            }
                            break;
                        case UIPage.PageTypeEnum.FULL_SCREEN:
                            // Reopens the entries below the removed position back into their
                            // places.
                            OpenStackPages(removeIndex);
                            break;
                        default:
                            break;
                    }
                }

                DoClosePage(page);
            } else
            {
                CysaVel.LogFact.Inst().LogError("不能关闭非复活的页面 :" + page.Name);
            }
            HandleSceneCamera();
            // The delayed unload is considered only when exactly one record remains.
            if (m_pageStack.Count == 1)
            {
                ResourceUnloadUnUsed(page);
            }
        }

        /// <summary>
        /// 关闭界面，保留最下面一个界面不关闭
        /// </summary>
        public void ClosePagesRetainBottom()
        {
            // An empty stack still proceeds: key is null and everything is closed.
            if (m_pageStack.Count == 1)
            {
                return;
            }

            // Saved before CloseAllPage clears the stack. The bottom page is closed too and then
            // reopened with its stored option, so a non-memory bottom page is loaded fresh.
            PageStackData key = StackBottomKey();
            CloseAllPage();

            if (key != null)
            {
                OpenPage(key.pageName, key.pageOption);
            }
            HandleSceneCamera();
        }


        public void SavePageOption(UIPage page, string option)
        {
            if (page == null)
            {
                return;
            }
            // Only the top page is handled; for any other page the call does nothing.
            if (CurPage == page)
            {
                PageStackData key = StackTopKey();
                // The top record is replaced so a later reopen from the stack uses the new option;
                // type and hide mode are re-read from the page.
                PageStackData newKey = new PageStackData(key.pageName, option, page.PageType, page.HideSceneType);
                StackPop();
                StackPush(newKey);
            }
        }

        private string GetPageKey(string pageName, string pageOption, UIPage.PageTypeEnum type)
        {
            // Joins the name, option and integer type value with "##".
            return pageName + m_spliteStr +
                    pageOption + m_spliteStr +
                    (int)type;
        }

        private void AddPage(string pageName, UIPage page)
        {
            // A duplicate is logged and then overwritten.
            if (m_pageDictonary.ContainsKey(pageName))
            {
                CysaVel.LogFact.Inst().LogError(pageName + "has already exist");
                
            }
            m_pageDictonary[pageName] = page;
        }

        private void RemovePage(string pageName)
        {
            // A missing name is logged; Remove then does nothing.
            if (!m_pageDictonary.ContainsKey(pageName))
            {
                CysaVel.LogFact.Inst().LogError(pageName + "has not exist");
                
            }
            m_pageDictonary.Remove(pageName);
        }

        private void AddMemeryPage(string pageName, UIPage page)
        {
            // A duplicate is logged and then overwritten.
            if (m_memoryPages.ContainsKey(pageName))
            {
                CysaVel.LogFact.Inst().LogError(pageName + "has already exist");
                
            }
            m_memoryPages[pageName] = page;
        }

        private void RemoveMemeryPage(string pageName)
        {
            // A missing name is logged; Remove then does nothing.
            if (!m_memoryPages.ContainsKey(pageName))
            {
                CysaVel.LogFact.Inst().LogError(pageName + "has not exist");
            }
            m_memoryPages.Remove(pageName);
        }

        //堆栈获取当前页面key
        private PageStackData StackTopKey()
        {
            PageStackData key = null;
            // Null on an empty stack.
            if (m_pageStack.Count > 0)
            {
                key = m_pageStack[m_pageStack.Count - 1];
            }

            return key;
        }

        //堆栈获取最下面一个页面key
        private PageStackData StackBottomKey()
        {
            PageStackData key = null;
            if (m_pageStack.Count > 0)
            {
                // Null on an empty stack.
                key = m_pageStack[0];
            }

            return key;
        }

        //弹出堆栈顶部一个页面key
        private PageStackData StackPop()
        {
            // Null on an empty stack.
            if (m_pageStack.Count > 0)
            {
                PageStackData key = m_pageStack[m_pageStack.Count - 1];
                m_pageStack.RemoveAt(m_pageStack.Count - 1);
                return key;
            }

            return null;
        }

        //弹出当前页面进入新页面后，隐藏影响界面.
        public bool IsNeedOpenBlackAni()
        {
            if (m_pageStack.Count > 1)
            {
                // Checks the record just below the top, so at least two records are needed.
                PageStackData key = m_pageStack[m_pageStack.Count - 2];
                if (key == null) return false;

                if(IsNeedAniPage(key.pageName))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public bool IsNeedAniPage(string name)
        {
            // Exact, case-sensitive match against four page names.
            if (name == "Home/UIHomePage"
                || name == "Home/UICountryBattlePage"
                || name == "UIExpBattlePage"
                || name == "BattleUI/UIArenaBattlePgae")
            {
                return true;
            }
            return false;
        }

        public bool NoNeedAniPage(string name)
        {
            // False only for these six exact names and true for everything else. This set also
            // includes "UIBattlePage" and "Episode/UIDialogPage".
            if (name == "Home/UIHomePage"
                || name == "UIBattlePage"  
                || name == "Home/UICountryBattlePage"
                || name == "UIExpBattlePage"
                || name == "BattleUI/UIArenaBattlePgae"
                || name == "Episode/UIDialogPage"
                )
            {
                return false;
            }
            return true;
        }

        //堆栈压入页面
        private void StackPush(PageStackData key)
        {
            // Appending to the end makes this record the new top.
            m_pageStack.Add(key);
        }

        private void StackPushIndex(PageStackData key, int index)
        {
            // Shifts entries at and above index up by one. An index outside 0..Count throws
            // ArgumentOutOfRangeException.
            m_pageStack.Insert(index, key);
        }

        //堆栈删除页面
        private int StackRemove(PageStackData key)
        {
            // Searches from the top, removes the first record with a matching name and returns its
            // former index. For [A, B, A], removing A returns 2. Returns -1 when no record
            // matches.
            for (int i = m_pageStack.Count - 1; i >= 0; i--)
            {
                if (key.pageName == m_pageStack[i].pageName)
                {
                    m_pageStack.RemoveAt(i);
                    return i;
                }
            }
            return -1;
        }

        //获取堆栈中处于index的页面key，主要用于重界面
        private PageStackData StackIndex(int index)
        {
            // Out-of-range indexes, including -1, give null instead of throwing.
            if (index >= 0 && index < m_pageStack.Count)
            {
                return m_pageStack[index];
            }

            return null;
        }

        //Dialog 中使用，判断是否暂时 隐藏界面
        public void HideOpenningPage(string exclusivePage = "")
        {
            // Only the GameObjects are deactivated; the stack and each page's open state stay the
            // same.
            foreach (PageStackData key in m_pageStack)
            {
                UIPage page = GetPageFromKey(key);
                if (page == null)
                {
                    continue;
                }

                // The match is against the GameObject name, which LoadPage set to the full page
                // name.
                if (page.gameObject.name == exclusivePage)
                {
                    continue;
                }

                if (page.IsOpen())
                {
                    page.gameObject.SetActive(false);
                }
            }
            // Deactivated pages no longer count in HandleSceneCamera, which checks activeSelf.
            HandleSceneCamera();
        }

        //Dialog 中使用，判断是否暂时 显示界面
        public void ShowOpenningPage()
        {
            // Reactivates every open stacked page, including any page excluded by
            // HideOpenningPage.
            foreach (PageStackData key in m_pageStack)
            {
                UIPage page = GetPageFromKey(key);
                if (page == null)
                {
                    continue;
                }

                if (page.IsOpen())
                {
                    page.gameObject.SetActive(true);
                }
            }

            HandleSceneCamera();
        }

        //根据当前页面显示情况关闭或者打开屏幕Camear
        public void HandleSceneCamera()
        {
            bool isOpenCamera = false;
            // The whole stack is scanned, not just the top page, so a hiding page anywhere below
            // still hides the scene.
            foreach (PageStackData key in m_pageStack)
            {
                UIPage page = GetPageFromKey(key);
                if (page == null)
                {
                    continue;
                }

                // The scene is hidden behind the fake background while any open, active page in
                // the stack hides it; otherwise the scene camera and root are shown.
                if (page.IsOpen() && page.gameObject.activeSelf == true)
                {
                    if (page.HideSceneType == UIPage.HideSceneEnum.Hide)
                    {
                        isOpenCamera = true;
                        break;
                    }
                    
                }
            }
            // The camera is off when some open, active page hides the scene.
            UIManager.Instance.SetSceneCameraState(!isOpenCamera);
            HideSceneRoot(isOpenCamera);
        }

        public void HideSceneRoot(bool isHide)
        {
            // The scene layer root is active exactly when isHide is false.
            UIManager.Instance.GetLayerRoot(UILayerEnum.SCENE).gameObject.SetActive(!isHide);
        }

        /// <summary>
        /// Snapshot of one stack entry; type and hideSceneType are copied from the page when it is
        /// pushed.
        /// </summary>
        public class PageStackData
        {
            public string pageName;
            public string pageOption;
            public UIPage.PageTypeEnum type;
            public UIPage.HideSceneEnum hideSceneType;
            public PageStackData(string pageName, string pageOption, UIPage.PageTypeEnum type, UIPage.HideSceneEnum hideSceneType)
            {
                this.pageName = pageName;
                this.pageOption = pageOption;
                this.type = type;
                this.hideSceneType = hideSceneType;
            }

            public override string ToString()
            {
                // Joins the name, option and the integer values of type and hide mode with "##".
                return pageName + UIPageManager.m_spliteStr +
                       pageOption + UIPageManager.m_spliteStr +
                       (int)type + UIPageManager.m_spliteStr +
                       (int)hideSceneType;
            }
        }

        /// <summary>
        /// 页面关闭后，unload没有引用的资源
        /// </summary>
        /// <param name="page"></param>
        private string[] whiteNameList = new string[]
        {
            "UIDialogPage",
            "AllPeopleDrop/UIAllPeopleDropPage",
            "UltraSkill/UIUltraSkillBgPage",
            "UltraSkill/UIUltraSkillScreen",
        };

        /// <summary>
        /// Holds the pending timer id so Destroy can remove it.
        /// </summary>
        private int m_resourceUnloadTimer = -1;
        public void ResourceUnloadUnUsed(UIPage page)
        {
            if (null == page) {
                return;
            }

            string pageName = page.Name;
            for (int i = 0; i < whiteNameList.Length; ++i) {
                // Substring match, so for example "Episode/UIDialogPage" is skipped because it
                // contains "UIDialogPage".
                if (pageName.Contains(whiteNameList[i])) {
                    return;
                }
            }
            // Only closing a full-screen page schedules the unload.
            if (page.PageType != UIPage.PageTypeEnum.FULL_SCREEN) return;

            // Each call stores the new timer's id in m_resourceUnloadTimer.
            m_resourceUnloadTimer = TimerFactory.GetInstance().CreateAndStart(300, (string str) =>
            {
                m_resourceUnloadTimer = -1;
                // Checked again when the timer fires, because the stack may have changed since the
                // timer was scheduled.
                if (m_pageStack.Count == 1)
                {
                    AssetLoad.ResourceManager.Instance.UnloadUnusedAndGC(true);
                }
            }, false, false, true);
        }
    }
}
