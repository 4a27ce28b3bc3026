/*
 * Opens, closes or adjusts UI pages from an action's vals, depending on sub_type. The enable value
 * is trimmed and compared with "1": a match means on and anything else means off. An empty enable
 * is the one case that returns false; every other path returns true, even when a page or part is
 * missing. ShowPage opens or closes a whole page through UIPageManager, and ShowPagePart toggles
 * one child object of a page UIPageManager already holds.
 */
using CysaVel.UI;

namespace Battle.Engine
{
    public class EngineExeShowUIPage : EngineExeAction
    {

        public EngineExeShowUIPage()
        {

        }

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            string strEnable = vals["enable"];//启动或者关闭 1 或 0
            if (string.IsNullOrEmpty(strEnable))
            {
                CysaVel.LogFact.Inst().LogWarning("error! invalid param: enable=null in action EngineExeShowUIPage");
                return false;
            }

            switch (sub_type)
            {
                case "wide_screen":
                    ShowPage(strEnable.Trim() == "1", "UIWideScreen");

                    break;

                case "black_screen":
                    // speed defaults to 1 when the value is empty and is passed to the page as its
                    // playSpeed.
                    float speed = 1f;
                    if (!string.IsNullOrEmpty(vals["speed"]))
                    {
                        speed = float.Parse(vals["speed"]);
                    }
                    UIBlackScreen blackScreen = UIPageManager.Instance.OpenPage("UIBlackScreen") as UIBlackScreen;

                    if (null != blackScreen)
                    {
                        blackScreen.playSpeed = speed;
                        // An enable of 1 calls FadeOut on the black screen page; any other value
                        // calls FadeIn.
                        if (strEnable.Trim() == "1")
                        {
                            blackScreen.FadeOut();
                        }
                        else
                        {
                            blackScreen.FadeIn();
                        }
                    }

                    break;

                case "hide_all_page":
                    bool bshow = strEnable.Trim() == "1";
                    UIPage blackUI = ShowPage(bshow, "UIHideAllPage");

                    break;

                case "show_page":
                    string strPageName = vals["pageName"];
                    string strOppion = string.Empty;
                    // TryGetValue leaves null when oppion is absent, so it is turned back into an
                    // empty string before being passed as page data.
                    vals.TryGetValue("oppion", out strOppion);
                    if (string.IsNullOrEmpty(strOppion))
                    {
                        strOppion = string.Empty;
                    }
                    ShowPage(strEnable.Trim() == "1", strPageName, strOppion);

                    break;

                case "show_page_part":
                    string strPageName2 = vals["pageName"];
                    string strPartPath = vals["partPath"];

                    ShowPagePart(strEnable.Trim() == "1", strPageName2, strPartPath);

                    break;

                
                case "skip_btn":
                    // The skip page opens whatever enable says and is then given the owning unit
                    // and the stepId from vals.
                    UISkipPage ui = ShowPage(true, "UISkipPage") as UISkipPage;
                    ui.ExeUnit = this.engineStep.owner.unit;
                    int stepId = int.Parse(vals["stepId"]);
                    ui.SetStepId(stepId);
                    
                    break;

                default:
                    CysaVel.LogFact.Inst().LogWarning("error! invalid 'sub_type='" + sub_type + " in action EngineExeShowUIPage");
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// 显示页面
        /// </summary>
        /// <param name="show"></param>
        /// <param name="pageName"></param>
        private UIPage ShowPage(bool show, string pageName , string data = "")
        {
            // Returns the opened page when showing and null when closing, so a caller can only
            // configure a page it has just opened.
            UIPage ui = null; 
            if (show)
            {
                ui = UIPageManager.Instance.OpenPage(pageName, data);
            }
            else
            {
                UIPage page = UIPageManager.Instance.GetPage(pageName);
                UIPageManager.Instance.ClosePage(page);
            }
            return ui;
        }

        /// <summary>
        /// 显示页面部件
        /// </summary>
        /// <param name="show"></param>
        /// <param name="pageName"></param>
        /// <param name="pathName"></param>
        private void ShowPagePart(bool show, string pageName, string pathName)
        {
            //加载ui
            UIPage page = UIPageManager.Instance.GetPage(pageName);

            if (page == null)
            {
                E_Debug.Error("无此页面：" + pageName);
                return;
            }

            // pathName is looked up under the page's transform, so it is a child path relative to
            // the page root.
            var t = page.transform.FindChild(pathName);

            if (t == null)
            {
                E_Debug.Error("无此页面：" + pageName + " 部件:" + pathName);
                return;
            }

            t.gameObject.SetActive(show);
        }
    }
}
