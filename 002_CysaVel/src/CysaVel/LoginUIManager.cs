/*
 * Lazily built singleton that opens login-related pages through UIPageManager. It keeps references
 * to the loading, login and queue pages so later calls can update, reuse or close them. Release
 * runs Destory and clears the instance, so the next Instance access creates and initializes a
 * fresh manager with no cached pages. CreateSelectActor stores the enter and back callbacks for
 * the role-selection step, exposes them read-only through two properties, and drops the login page
 * reference.
 */
using CysaVel.UI;

namespace CysaVel
{
    /// <summary>
    /// 登录界面管理类
    /// </summary>
    public class LoginUIManager
    {
        static LoginUIManager m_instance;
        /// <summary>
        /// Creates the instance and runs Init on first access; after Release, the next access
        /// builds a new one.
        /// </summary>
        public static LoginUIManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LoginUIManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// When no instance exists, only the null assignment runs.
        /// </summary>
        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        void Init()
        {
        }

        void Destory()
        {
        }

        //加载界面
        UILoginLoadingPage m_loadingPage = null;
        /// <summary>
        /// Opens a new page on every call and overwrites any cached reference.
        /// </summary>
        public UILoginLoadingPage CreateLoginLoadingPage()
        {
            m_loadingPage = (UILoginLoadingPage)UIPageManager.Instance.OpenPage("Login/UILoginLoadingPage", string.Empty, true);
            return m_loadingPage;
        }

        /// <summary>
        /// Pushes the task's progress and description to the cached loading page, if there is one.
        /// On the End task the reference is dropped, so later tasks update nothing until
        /// CreateLoginLoadingPage runs again.
        /// </summary>
        public void SetTaskBegin(LoginLoadingTask.TaskEnum task)
        {
            string desc = LoginLoadingTask.Desc(task);
            int process = LoginLoadingTask.Process(task);
            if (m_loadingPage != null)
            {
                m_loadingPage.SetPercentTask(process, desc);
            }
            //结束后回收掉loadingpage
            if (task == LoginLoadingTask.TaskEnum.End)
            {
                m_loadingPage = null;
            }
        }

        
        //平台公告
        public void ShowPlatformNotice(Void_Void callBack = null)
        {
            // When IsShowPlatformNotice is false, nothing opens and callBack is never invoked
            // here.
            if (LoginManager.Instance.IsShowPlatformNotice)
            {
                AnnouncePage.OpenLoginNotice(callBack);
            }
        }

        //登录界面
        UILoginPage m_loginPage = null;
        public UILoginPage CreateLoginPage()
        {
            m_loginPage = (UILoginPage)UIPageManager.Instance.OpenPage("Login/UILoginPage", string.Empty, true);
            return m_loginPage;
        }
        /// <summary>
        /// Returns the cached login page and opens one only when none is cached; CreateSelectActor
        /// clears that cache.
        /// </summary>
        public UILoginPage GetLoginPage()
        {
            if (m_loginPage == null)
            {
                m_loginPage = CreateLoginPage();
            }
            return m_loginPage;
        }

        //登录排队界面
        UILoginSortPage m_loginSortPage = null;
        /// <summary>
        /// The queue page is opened only while none is cached, but InitData runs on every call, so
        /// repeated calls refresh the same page with the new info.
        /// </summary>
        public UILoginSortPage CreateLoginSortPage(SortLoginInfo info)
        {
            if (m_loginSortPage == null)
            {
                m_loginSortPage = (UILoginSortPage)UIPageManager.Instance.OpenPage("Login/UILoginSortPage", string.Empty, true);
            }
            m_loginSortPage.InitData(info);
            return m_loginSortPage;
        }

        /// <summary>
        /// Closes and forgets the queue page, so a later CreateLoginSortPage opens a fresh one.
        /// </summary>
        public void RemoveLoginSortPage()
        {
            if (m_loginSortPage != null)
            {
                m_loginSortPage.Close();
            }
            m_loginSortPage = null;
        }

        //mask
        public void OpenLoginMaskPage()
        {
            // The mask page is not cached, so this manager has no call that closes it.
            UIPageManager.Instance.OpenPage("Login/UILoginMaskPage", string.Empty, true);
        }


        //回调
        UILoginChoseRole.EnterGameCallBack m_choseRoleEnterCallBack = null;
        Void_Void m_choseRoleBackCallBack = null;
        /// <summary>
        /// The callbacks are stored before the stage change, so they are already readable through
        /// the properties below when it happens. The login page reference is then cleared, so
        /// GetLoginPage will open a new page.
        /// </summary>
        public void CreateSelectActor(UILoginChoseRole.EnterGameCallBack enterCallBack, Void_Void backCallBack)
        {
            m_choseRoleEnterCallBack = enterCallBack;
            m_choseRoleBackCallBack = backCallBack;
            //创建创角行为
            StageMgr.Inst().ChangeStage(EStageType.eStageChoseRole, true);


            m_loginPage = null;
        }

        /// <summary>
        /// Both properties return whatever CreateSelectActor last stored, and null before it is
        /// first called.
        /// </summary>
        public UILoginChoseRole.EnterGameCallBack ChoseRoleEnterGameCallBack
        {
            get
            {
                return m_choseRoleEnterCallBack;
            }
        }

        public Void_Void ChoseRoleBackCallBack
        {
            get
            {
                return m_choseRoleBackCallBack;
            }
        }
    }
}
