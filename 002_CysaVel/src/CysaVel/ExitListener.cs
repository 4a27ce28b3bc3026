/*
 * Handles the Escape key, which Android reports for the back button, by closing the top UI page or
 * by offering to quit the app. Update takes one of two paths. In the editor, or when the language
 * type is _HG or _YN, a key release (or forceEscapeKey) asks UIPageManager to close the current
 * page, and it reaches OnExitKey only when that call returns CloseApp. Otherwise the key goes
 * straight to OnExitKey. OnExitKey and CreateExitDialog share m_exitPage to tell whether an exit
 * dialog is already open.
 */
#region
using UnityEngine;
#endregion

namespace CysaVel
{
    /// <summary>
    /// 退出监听
    /// </summary>
    public class ExitListener : MonoBehaviour
    {
        /// <summary>
        /// Non-null while the exit dialog is shown. The next exit key press then destroys the
        /// dialog instead of opening a second one.
        /// </summary>
        private UI.UIExitDialog m_exitPage = null;
        #region Function
        private void Start()
        {

        }

        /// <summary>
        /// When set, the next Update on the page-closing path acts as if Escape was released, then
        /// clears the flag.
        /// </summary>
        private bool forceEscapeKey;
        private void Update()
        {
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG)
                    || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN)
                    || Application.isEditor)
            {
                if(Input.GetKeyUp(KeyCode.Escape) || forceEscapeKey)
                {
                    forceEscapeKey = false;
                    // Closes one page per key release; the returned code reports when nothing
                    // remains to close.
                    CysaVel.UI.UIPage.PageCloseCode _tmpCode = CysaVel.UI.UIPageManager.Instance.CloseCurPage();
                    if(_tmpCode == CysaVel.UI.UIPage.PageCloseCode.CloseApp)
                    {
                        this.OnExitKey();
                    }
                }
            }
            else
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    this.OnExitKey();
                }
            }
        }

        void OnExitKey()
        {
            // A press while the dialog is open dismisses it without quitting.
            if (m_exitPage != null) {
                GameObject.DestroyImmediate (m_exitPage.gameObject);
                m_exitPage = null;
                return;
            }

            // Until the platform SDK reports a successful init, the key does nothing.
            if (!PlatformSDK.Instance.IsInitSuc)
                return;

            // Three outcomes. The SDK shows its own exit dialog; or ours is shown and confirming
            // exits through the SDK; or ours is shown and confirming calls Application.Quit.
            if (PlatformSDK.Instance.IsSupported("exit"))
            {
                if (PlatformSDK.Instance.IsHasExitDialog())
                {
                    PlatformSDK.Instance.SubmitData_Exit();
                    PlatformSDK.Instance.Exit();
                }
                else
                {
                    CreateExitDialog(true);
                }
            }
            else
            {
                CreateExitDialog(false);
            }
        }

        /// <summary>
        /// sdkExit chooses how a confirmed dialog exits. If the prefab or its UIExitDialog
        /// component is missing, the method returns without showing anything.
        /// </summary>
        public void CreateExitDialog (bool sdkExit) {
            Debug.Log("CreateExitDialog:" + sdkExit);
            string _tmp_path = "UI/Pages/UIBox/UIExitDialog";
            GameObject _tmp_obj = UITools.CreatObj (_tmp_path);
            if (_tmp_obj == null)
                return;
            _tmp_obj.name = "exitDialog";
            this.m_exitPage = _tmp_obj.GetComponent<CysaVel.UI.UIExitDialog>();
            if (this.m_exitPage == null)
                return;
            UIPanel _tmp_panel = _tmp_obj.GetComponent<UIPanel>();
            // Placing the dialog on the NETWORK layer also records it in the list that
            // UIManager.IsHaveLayerPage checks for that layer.
            CysaVel.UI.UIManager.Instance.AddPanel (this.m_exitPage, _tmp_panel, CysaVel.UI.UILayerEnum.NETWORK);

            string _tmpTitle = LanguageManager.Instance.GetText("login", "exitGame");
            string _tmpCancel = LanguageManager.Instance.GetText("login", "stayGame");
            string _tmpDone = LanguageManager.Instance.GetText("login", "exitGame");
            string _tmpContent = LanguageManager.Instance.GetText("login", "exitGameDesc");

            // The callback clears m_exitPage before acting, so a later key press builds a fresh
            // dialog. done is true only when the player confirms.
            this.m_exitPage.Init(_tmpTitle, _tmpCancel, _tmpDone, _tmpContent, (done) => {
                this.m_exitPage = null;
                if (done) {
                    if (sdkExit)
                    {
                        PlatformSDK.Instance.SubmitData_Exit();
                        PlatformSDK.Instance.Exit();
                    }
                    else
                    {
                        DoExitApplication();
                    }
                }
            }, false);
        }

        /// <summary>
        /// Static, so it can be called without a listener instance. Application.Quit is ignored in
        /// the editor.
        /// </summary>
        public static void DoExitApplication()
        {
            Debug.Log("DoExitApplication");
            Application.Quit();
        }
        #endregion
    }
}
