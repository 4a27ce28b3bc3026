/*
 * Static fields filled by Show, DirectShow or ServerCallRealShow choose the config row from
 * dictPopWindow that the next page instance will display; RealShow or ServerCallRealShow then
 * opens the page. DoOpen runs Init, which reads those static values to pick the button layout and
 * load the background texture. BtnGoNow closes the page and routes to a target page by pop type.
 * Close unloads the resource and, for SERVER pops with queued ids, opens the next one before
 * destroying this object, so server pops appear one after another.
 */
using System;
using System.Collections.Generic;
using UE = UnityEngine;

namespace CysaVel.UI
{
    public class UIPopWindowPage : UIPage
    {
        /// <summary>
        /// Values are cast from the config's showType, and Init and BtnGoNow branch on them; any
        /// other number falls to their default branches.
        /// </summary>
        public enum UIPopType
        {
            NONE = 0,
            TOMORROW = 1,
            VIP = 2,
            FIRST = 3,
            SERVER = 4,
        }

        #region text field
        public UE.GameObject objBtnKnow;
        public UE.GameObject objBtnGoNow;

        public UILabel lableGoNow;
        public UILabel lableKnow;

        public UE.GameObject objBtnClose;

        public UITexture texBg;

        /// <summary>
        /// -1 means no pending show; Show and DirectShow set it and RealShow consumes it. These
        /// static fields outlive each page instance and carry the choice into the next Init.
        /// </summary>
        static int m_copyId = -1;
        static UIPopType m_popType = UIPopType.NONE;
        static string m_resPath = string.Empty;
        static int m_vipLevel = 0;
        #endregion

        /// <summary>
        /// Config ids queued by ServerCallShow; each Close of a SERVER pop dequeues and opens one
        /// more.
        /// </summary>
        static Queue<int> m_showQueue = new Queue<int>();

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }
        public override void DoClose()
        {
            base.DoClose();
        }
        public override void Close()
        {
            base.Close();
            // The unload must run before ServerCallRealShow, which overwrites m_resPath with the
            // next row's path; in the other order, the next popup's path would be unloaded instead
            // of this one's.
            AssetLoad.ResourceManager.Instance.UnloadResource(m_resPath);
            UE.Resources.UnloadUnusedAssets();
            if (m_popType == UIPopType.SERVER && m_showQueue.Count != 0)
            {
                ServerCallRealShow();
            }
            Release();
           
        }

        /// <summary>
        /// true shows only the Know button; false hides it and shows the Close and GoNow buttons.
        /// </summary>
        void SetBtnKnowShow(bool isShow)
        {
            objBtnKnow.SetActive(isShow);
            objBtnClose.SetActive(!isShow);
            objBtnGoNow.SetActive(!isShow);
        }

        public void BtnClose()
        {
            Close();
        }

        public void BtnKnow()
        {
            Close();
        }

        public void BtnALLClose()
        {
            if(m_popType == UIPopType.SERVER)
            {
                // Emptying the queue first means Close finds nothing queued and opens no further
                // popup; for non-SERVER pops this button does nothing.
                m_showQueue.Clear();
                Close();
            }
        }

        public void BtnGoNow()
        {
            // Close only rewrites m_popType for SERVER pops with a non-empty queue, so for the
            // types handled below the switch still sees the type this page opened with; Destroy in
            // Release is deferred to the end of the frame, so this code keeps running.
            Close();
            switch(m_popType)
            {
                case UIPopType.TOMORROW:
                    OnLoginGiftBtnClick();
                    break;
                case UIPopType.VIP:
                    // A vipLevel of 0 in the config opens the VIP page with its default view; any
                    // other value opens it at that level.
                    if(m_vipLevel!= 0)
                    {
                        UIVipPage.CreatePage(m_vipLevel);
                    }
                    else
                    {
                        UIVipPage.CreatePage();
                    }
                    break;
                case UIPopType.FIRST:
                    UIPaymentPage.CreatePage();
                    break;
                case UIPopType.NONE:
                default:
                    LogFact.Inst().LogError("UIPopWindowPage UIPopType type is Error!");
                    return;
            }

        }

        public void OnLoginGiftBtnClick()
        {
            ActivityManager.Instance.DailySignPage(OpenDailySignPage);
        }

        /// <summary>
        /// Callback for DailySignPage: errorCode 0 means success, and extraObj then carries the
        /// DailySignInfo whose list and login days fill the opened page.
        /// </summary>
        public void OpenDailySignPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.DailySignInfo res = extraObj as ActivityManager.DailySignInfo;
                DailySignPage page = UIPageManager.Instance.OpenPage("DailySign/DailySign", string.Empty, true) as DailySignPage;
                page.doList(res.m_listInfo, res.loginDays);
            }
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Init()
        {
            lableGoNow.text = LanguageManager.Instance.GetText("activity", "goNow");
            lableKnow.text = LanguageManager.Instance.GetText("common", "zhidaole");
            // FIRST closes this popup at once and opens UIFirstChargePage in its place. NONE and
            // unknown types log and return before any texture is loaded.
            switch (m_popType)
            {
                case UIPopType.TOMORROW:
                case UIPopType.VIP:
                    SetBtnKnowShow(false);
                    break;
                case UIPopType.FIRST:
                    Close();
                    UIFirstChargePage page = UIPageManager.Instance.OpenPage("FirstCharge/UIFirstChargePage") as UIFirstChargePage;
                    break;
                case UIPopType.SERVER:
                    SetBtnKnowShow(true);
                    break;
                case UIPopType.NONE:
                default:
                    LogFact.Inst().LogError(string.Format("配表错了，请检查。Current pop type: {0} is error", m_popType.ToString()));
                    return;
            }

            // Resources.Load takes the config path; a missing asset or a non-Texture asset logs an
            // error and leaves texBg as it was.
            UE.Object obj = UE.Resources.Load(m_resPath);
            if (obj != null)
            {
                if (obj is UE.Texture)
                {
                    texBg.mainTexture = obj as UE.Texture;
                }
                else
                {
                    LogFact.Inst().LogError(string.Format("配表错了，请检查。Current resource path: {0} is error", m_resPath));
                }
            }
            else
            {
                LogFact.Inst().LogError(string.Format("配表错了，请检查。Current resource path: {0} is error", m_resPath));
            }
        }

        private void Release()
        {
            // Destroys this page's GameObject. Unity defers the destruction to the end of the
            // frame.
            UE.Object.Destroy(gameObject);
        }

        /// <summary>
        /// 设置弹出的
        /// </summary>
        /// <param name="copyId"></param>
        public static void Show(int copyId)
        {
            // Linear scan where the first row with a matching copyId wins. With no match, the
            // previous static values, including m_copyId, stay. Nothing opens here; RealShow does
            // that.
            foreach(KeyValuePair<int,DictPopWindow.Model> it in DictDataManager.Instance.dictPopWindow.Dict)
            {
                if(it.Value.copyId == copyId)
                {
                    m_copyId = copyId;
                    m_popType = (UIPopType)it.Value.showType;
                    m_resPath = it.Value.resPath;
                    m_vipLevel = it.Value.vipLevel;
                    break;
                }
            }
        }

        /// <summary>
        /// 界面显示
        /// </summary>
        public static void RealShow()
        {
            if (m_copyId != -1)
            {
                // m_copyId is reset before opening, so a second RealShow without a new Show or
                // DirectShow opens nothing.
                m_copyId = -1;
                UIPageManager.Instance.OpenPage("PopWindow/UIPopWindowPage");
            }
        }

        /// <summary>
        /// 直接弹出界面(无条件)
        /// </summary>
        /// <param name="resName"></param>
        public static void DirectShow(string resName)
        {
            foreach (KeyValuePair<int, DictPopWindow.Model> it in DictDataManager.Instance.dictPopWindow.Dict)
            {
                // Substring match on resPath; the first matching row in dictionary iteration order
                // wins, and setting m_copyId lets RealShow open it at once.
                if (it.Value.resPath.Contains(resName))
                {
                    m_copyId = it.Value.copyId;
                    m_popType = (UIPopType)it.Value.showType;
                    m_vipLevel = it.Value.vipLevel;
                    m_resPath = it.Value.resPath;
                    RealShow();
                    break;
                }
            }
        }

        /// <summary>
        /// 直接弹出界面(无条件)
        /// </summary>
        /// <param name="resName"></param>
        public static void DirectShow(string resName, int vipLevel)
        {
            foreach (KeyValuePair<int, DictPopWindow.Model> it in DictDataManager.Instance.dictPopWindow.Dict)
            {
                // Needs both a resPath containing resName and an exact vipLevel match; with no
                // such row, nothing opens.
                if (it.Value.resPath.Contains(resName) && it.Value.vipLevel == vipLevel)
                {
                    m_copyId = it.Value.copyId;
                    m_popType = (UIPopType)it.Value.showType;
                    m_vipLevel = it.Value.vipLevel;
                    m_resPath = it.Value.resPath;
                    RealShow();
                    break;
                }
            }
        }


        #region 服务器弹出
        public static void ServerCallShow(List<int> idlist)
        {
            // Replaces any earlier queue with idlist in its given order; it opens nothing until
            // ServerCallRealShow is called.
            if(m_showQueue != null)
            {
                m_showQueue.Clear();
                for (int i = 0; i != idlist.Count; i++)
                {
                    m_showQueue.Enqueue(idlist[i]);
                }
            }
        }

        public static void ServerCallRealShow()
        {
            if(m_showQueue.Count != 0)
            {
                // Matches on the row's id field, not on copyId or the dictionary key. m_copyId and
                // m_vipLevel are left unchanged. If no row matches, nothing opens, and the rest of
                // the queue waits for the next call.
                int id = m_showQueue.Dequeue();
                foreach (KeyValuePair<int, DictPopWindow.Model> it in DictDataManager.Instance.dictPopWindow.Dict)
                {
                    if (it.Value.id == id)
                    {                        
                        m_popType = (UIPopType)it.Value.showType;
                        m_resPath = it.Value.resPath;
                        UIPageManager.Instance.OpenPage("PopWindow/UIPopWindowPage");
                    }
                }
            }
        }
        #endregion
    }
}
