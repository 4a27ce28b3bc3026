/*
 * Shows a notice web page inside a UI panel: after login the URL comes from the server notice
 * address, before login from the platform address. A static opener builds the panel from a prefab
 * and calls Show, which adds a random cache-busting parameter to the URL. ShowWebView then turns
 * the panel's anchor widgets into pixel margins for a web view. When the panel is destroyed, the
 * web view closes, any stored callback runs, and with flag 1 either the get-back page opens or
 * pending popups are released. Under the _HG language type no panel opens, and the flag drives the
 * same follow-up pages directly.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class AnnouncePage : UIPanel 
    {
        /// <summary>
        /// Anchor widgets whose world Y positions, together with m_bg's width, set the web view's
        /// margins in ShowWebView.
        /// </summary>
        public UIWidget m_top;
        public UIWidget m_btm;
        public UIWidget m_left;
        public UIWidget m_right;
        public UISprite m_bg;

        /// <summary>
        /// Static, so ShowWebView opens whatever URL the most recent Show call built, cache buster
        /// included.
        /// </summary>
        private static string noticeUrl = string.Empty;
       
        private WSAShow m_wsa;

        /// <summary>
        /// Invoked once from OnDestroy; only the login-notice path sets it.
        /// </summary>
        private Void_Void m_callBack;

        /// <summary>
        /// Copied from OpenNotice's flag and read only in OnDestroy; 1 means the get-back page or
        /// pending popups follow when the panel goes away.
        /// </summary>
        private int m_openGetBackOnClose;

        private bool isout = false;

        /// <summary>
        /// With _HG the panel is skipped. Flag 1 with GetBackFlag 1 opens the get-back page, flag 1
        /// alone releases pending popups and checks gift pages, and any other flag does nothing.
        /// Elsewhere, automatic opens need IsUnlock and manual opens need IsUnlockAttention on the
        /// notice module.
        /// </summary>
        public static void OpenNotice(int flag, bool auto = false)
        {
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
            {
                //韩国公告
                if (flag == 1 && UserManager.Instance.GetBackFlag == 1)
                {
                    OpenGetBackPage();
                }
                else if (flag == 1)
                {
                    UIPopWindowPage.ServerCallRealShow();
                    CheckHanGuoGiftPage();
                }

                return;
            }

            if (auto)
            {
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.NOTICE))
                {
                    return;
                }
            }
            else
            {
                if (!ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.NOTICE))
                {
                    return;
                }
            }

            string path = "UI/Pages/UIBox/AnnouncePage";
            AnnouncePage notice = UITools.CreatObj(path).GetComponent<AnnouncePage>();
            string url = NetManager.Instance.serverNoticUrl;
            notice.Show(url);
            // Assigning this after Show still works because the value is read only when the panel
            // is destroyed.
            notice.m_openGetBackOnClose = flag; 
            PlatformSDK.Instance.XinMaAds(true);
            UIManager.Instance.AddPanel(notice, notice, UILayerEnum.PLATFORM);
        }

        // 登录前公告
        public static void OpenLoginNotice(Void_Void callBack)
        {
            string path = "UI/Pages/UIBox/AnnouncePage";
            AnnouncePage notice = UITools.CreatObj(path).GetComponent<AnnouncePage>();
            string url = LoginManager.Instance.PlatformNoticUrlPath;
            notice.Show(url, callBack, true);
            UIManager.Instance.AddPanel(notice, notice, UILayerEnum.PLATFORM);
        }

        void Start()
        {
        }

        void Update()
        {
            // Escape goes through Close, so OnDestroy still runs the callback and the follow-up
            // pages.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Close();
            }
        }

        public void Show(string str_url, Void_Void callBack = null, bool isout = false)
        {
            // Next(1, 10000) yields 1 to 9999, appended after '&', so str_url needs to carry a
            // query string already; for example "...?id=5" becomes "...?id=5&date=4821".
            System.Random r = new System.Random();
            int cacheBuster = r.Next(1, 10000);
            noticeUrl = str_url + "&date=" + cacheBuster.ToString();
            m_callBack = callBack;

            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("url =" + noticeUrl);
            }

            this.isout = isout;
            ShowWebView();
        }

        void ShowWebView()
        {
            Vector2 screen_top = UITools.GetScreenPosition(m_top);
            Vector2 screen_btm = UITools.GetScreenPosition(m_btm);
            Vector2 screen_left = UITools.GetScreenPosition(m_left);
            Vector2 screen_right = UITools.GetScreenPosition(m_right);

            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg(string.Format("UISpite Pos = {0}, {1}, {2}, {3}", m_top.transform.position, m_btm.transform.position, m_left.transform.position, m_right.transform.position));
                LogFact.Inst().LogMsg(string.Format("Screen Pos = {0}, {1}, {2}, {3}", screen_top, screen_btm, screen_left, screen_right));
            }

            int screen_with = (int)GameApp.m_screenWidth;
            int screen_height = (int)GameApp.m_screenHeight;

            UIRoot uiroot =  UIManager.Instance.UIRoot.GetComponent<UIRoot>();
            UIScreen uiscreen = GameObject.FindObjectOfType<UIScreen>();
            int with =  uiroot.manualWidth;
            // Narrower screens use a fixed design width of 1150 instead of UIRoot.manualWidth, and
            // a different offset in the left margin below.
            if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
            {
                with = 1150;
            }

            // Margins are in screen pixels: the anchors' combined distance from the centre line is
            // scaled by screen_height / activeHeight, and the rest is split between top and
            // bottom. With height 1080, activeHeight 720 and |top.y| + |btm.y| = 500, top = (1080
            // - 504 * 1.5) / 2 = 162 and bottom = (1080 - 750) / 2 = 165.
            int top = (int)(screen_height - (System.Math.Abs(m_top.transform.position.y) + System.Math.Abs(m_btm.transform.position.y) + 4) * screen_height / uiroot.activeHeight) / 2;
            int bottom = (int)(screen_height - (System.Math.Abs(m_top.transform.position.y) + System.Math.Abs(m_btm.transform.position.y)) * screen_height / uiroot.activeHeight) / 2;
            // Half of the design width that m_bg does not cover, plus an offset, scaled to screen
            // pixels. With width 1280, bg 1000 and screen 1920: (280 + 45) / 2 / 1280 * 1920 =
            // 243.75, truncated to 243; right mirrors it.
            int left = (int)(((float)with - m_bg.localSize.x + 45) / 2f / (float)with * screen_with);
            if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
            {
                left = (int)(((float)with - m_bg.localSize.x + 71) / 2f / (float)with * screen_with);
            }
            int right = left;

            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg(string.Format("Screen = {0}, {1}", screen_with, screen_height));
                LogFact.Inst().LogMsg(string.Format("Rect = {0}, {1}, {2}, {3}", top, bottom, left, right));
            }

            // Argument order here is top, left, bottom, right.
            WebViewManager.OpenWebview(noticeUrl, top, left, bottom, right, 1);
        }

        void OnDestroy()
        {
            // The web view is closed before the callback and the follow-up pages run.
            WebViewManager.CloseWebview(string.Empty);

            if (m_callBack != null)
            {
                m_callBack();
            }

            // Same branching as the _HG path of OpenNotice, without the gift check.
            if (m_openGetBackOnClose == 1 && UserManager.Instance.GetBackFlag == 1)
            {
                OpenGetBackPage();
            }
            else if (m_openGetBackOnClose == 1)
            {
                UIPopWindowPage.ServerCallRealShow();
            }
        }

        // 检测并打开韩国礼包页面
        private static void CheckHanGuoGiftPage()
        {
            PaymentManager.Instance.GetGiftPaymentInfo(CheckHanGuoGiftPageCallBack, null);
        }

        private static void CheckHanGuoGiftPageCallBack(int errorCode, object extraObj, object customObj)
        {
            // On success, each list entry with show set opens one page chosen by giftType; types
            // other than 1 and 2 are ignored, so several gift pages can open in turn. HGShowForum
            // runs whether or not the request succeeded.
            if (errorCode == 0)
            {
                PB.SCGetPaymentWindowInfo info = extraObj as PB.SCGetPaymentWindowInfo;
                if (info.show)
                {
                    for (int i = 0; i < info.paymentWindowInfoList.Count; i++)
                    {
                        if (info.paymentWindowInfoList[i].show)
                        {
                            switch (info.paymentWindowInfoList[i].giftType)  
                            {
                                case 1:
                                    UIHanGuoGiftPage page = UIPageManager.Instance.OpenPage("HanGuoGiftPage/UIHanGuoGiftPage", string.Empty, true) as UIHanGuoGiftPage;
                                    page.Init(info.guide, info.paymentWindowInfoList[i]);
                                    break;
                                case 2:
                                    UIHanGuoGiftPage2 page2 = UIPageManager.Instance.OpenPage("HanGuoGiftPage/UIHanGuoGiftPage2", string.Empty, true) as UIHanGuoGiftPage2;
                                    page2.Init(info.guide, info.paymentWindowInfoList[i]);
                                    break;
                            }
                        }
                    }
                }
            }

            PlatformSDK.Instance.HGShowForum();
        }
       

        public static void OpenGetBackPage()
        {
            GetBackManager.Instance().OpenGetBackPage(OpenPageCallBack);
        }
        
        public static void OpenPageCallBack(int errorCode, object extraObj, object customObj)
        {
            // ServerCallRealShow runs only after a successful fetch; on an error neither the page
            // nor the popup release follows.
            if (errorCode == 0)
            {
                GetBackManager.GetBackListInfo info = extraObj as GetBackManager.GetBackListInfo;
                UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPage", string.Empty, true);
                page.GetComponent<GetBackPage>().SetListInfo(info.m_listInfo);

                UIPopWindowPage.ServerCallRealShow();
            }
        }
        
        /// <summary>
        /// Destroying the object triggers OnDestroy, which handles the web view, the callback and
        /// the follow-up pages.
        /// </summary>
        public void Close()
        {
            UIManager.Instance.RemovePanel(this, UILayerEnum.PLATFORM);
            GameObject.Destroy(gameObject);
        }
    }
}
