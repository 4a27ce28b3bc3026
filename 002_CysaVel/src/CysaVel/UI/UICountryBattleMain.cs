/*
 * Builds the country main screen: the royal notice, the king and official cells, the vote and
 * sign-up buttons and the links to the task, war, log, rule and management pages. The screen is
 * filled from CountryManager.Instance.CurCountryInfo, so country info has to be fetched before
 * InitScreenShow runs. OpenCountryMainPage fetches it first and opens the page with needSever=0,
 * which tells DoOpen to skip a second fetch. If the page is opened without that option, DoOpen
 * requests the info itself, and the response comes back through the same static
 * OpenCountryCallBack. Most buttons send a CountryManager request, and a callback opens the next
 * page only when the error code is 0.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;
    using CysaVel.PB;

    public class UICountryBattleMain : UIPage
    {
        public UILabel m_huangBangContent;
        public UILabel m_huangBangTitle;
        public UILabel m_editLb;
        public UIWidget m_kingWg;
        public UISprite m_countryNameSp;
        public UIScrollView m_scrollViewe;
        public UIGrid m_grid;
        /// <summary>
        /// Read from the "initIndex" open option; the value 2 makes DoOpen also start the country
        /// task flow.
        /// </summary>
        private int m_initIndex;
        public UIRedTip m_signTip;
        public UIRedTip m_voteTip;
        public UILabel m_Task;
        public UILabel m_CountryBattle;
        public UILabel m_Log;
        public UIButton m_BottomBtn;
        public UILabel m_manageLb;
        public UIButton m_voteBtn;
        public UIButton m_signUpBtn;
        public UILabel m_voteTitle;
        /// <summary>
        /// Declared here, but nothing in this class reads or assigns it.
        /// </summary>
        private static LogicDelegate OpenCountryDelegate;
        /// <summary>
        /// Parent object that CreateTopBar attaches the page top bar to.
        /// </summary>
        public GameObject widget;
        public UIWidget m_TopWg;
        /// <summary>
        /// True means DoOpen fetches country info before showing anything; false means the cached
        /// CurCountryInfo is shown straight away.
        /// </summary>
        private bool m_NeedServer;
        /// <summary>
        /// Snapshot of CountryManager.Instance.CurCountryInfo, taken in InitScreenShow and again in
        /// InitText, and read by the title, official and button code.
        /// </summary>
        private CountryInfo m_CountryInfo;

        public UICountryBattleMain()
        {
        }

        /// <summary>
        /// Static so it can be passed as a callback before any page instance exists; it acts only
        /// when errorCode is 0 and the returned CountryInfo is not null, and otherwise opens
        /// nothing.
        /// </summary>
        public static void OpenCountryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                CountryInfo countryInfo = (CountryInfo) extraObj;
                if (countryInfo != null)
                {
                    // needSever=0 stops the opened page from sending a second country request in
                    // DoOpen.
                    UIPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UICountryBattleMain", "needSever=0", true);
                    if (iPage != null)
                    {
                        UICountryBattleMain main = iPage as UICountryBattleMain;
                        if (main != null)
                        {
                            // Fills the screen on whatever page OpenPage returned, so a page that
                            // requested the data itself is filled here too.
                            main.InitScreenShow();
                        }
                    }
                }
            }
        }

        public static void OpenCountryMainPage()
        {
            CountryManager.Instance.GetCountryInfo(new LogicDelegate(UICountryBattleMain.OpenCountryCallBack), null);
        }

        /// <summary>
        /// Option values must be integer text, because int.Parse throws FormatException on anything
        /// else.
        /// </summary>
        protected override void DoOpen()
        {
            base.DoOpen();
            // Defaults to fetching from the server when the caller passes no needSever option.
            this.m_NeedServer = true;
            if (base.m_options.ContainsKey("needSever"))
            {
                // Only the exact value 1 keeps the fetch on; 0 or any other integer turns it off.
                this.m_NeedServer = int.Parse(base.m_options["needSever"]) == 1;
            }
            if (base.m_options.ContainsKey("initIndex"))
            {
                this.m_initIndex = int.Parse(base.m_options["initIndex"]);
            }
            if (this.m_initIndex == 2)
            {
                // Starts the task request before the main screen is built, so the task page opens
                // from that request's own callback.
                OnClickTask();
            }
            this.Init();
            // Writes needSever back to 1 after it has been read, so the 0 set by
            // OpenCountryCallBack is not what the option holds afterwards.
            base.SetOptionValue("needSever", "1");
        }

        private void CreateTopBar()
        {
            List<TopBar.TopType> topTypes;
            GameObject targetObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = targetObj.GetComponent<PageTopBar>();
            // The top bar gets two callbacks, one that closes this page and one that closes pages
            // but keeps the bottom bar.
            pageTopBar.Init("guojia_img_01", this, new Void_Void(this.Close), new Void_Void(this.ClosePagesRetainBottom), null);
            UITools.AddChild(targetObj, this.widget);
            // Anchoring runs after AddChild because it anchors to the parent, which only exists
            // once the bar is attached to widget.
            pageTopBar.SetAnchorByParent();
            GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            (topTypes = new List<TopBar.TopType>()).Add(TopBar.TopType.MONEY);
            topTypes.Add(TopBar.TopType.RUBY);
            topBarObj.GetComponent<TopBar>().Init(topTypes, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topBarObj, pageTopBar.m_topbarRoot);
        }

        private void Init()
        {
            this.CreateTopBar();
            this.InitCountryInfo();
        }

        /// <summary>
        /// Either waits for the server, which ends in OpenCountryCallBack, or shows cached data at
        /// once through InitScreenShow.
        /// </summary>
        private void InitCountryInfo()
        {
            if (this.m_NeedServer)
            {
                this.RequestCountry();
            }
            else
            {
                this.InitScreenShow();
            }
        }

        private void InitCountryTitle()
        {
            // Only Jin and Qi change the sprite; for any other country type, the sprite set in the
            // prefab stays as it is.
            switch (this.m_CountryInfo.CountryType)
            {
                case DictCountryEnum.Jin:
                    this.m_countryNameSp.spriteName = "guojia_img_02";
                    return;

                case DictCountryEnum.Qi:
                    this.m_countryNameSp.spriteName = "guojia_img_03";
                    return;
            }
        }

        /// <summary>
        /// Public so ReFreshOfficalCellData can rebuild the cells; the grid and king slot are
        /// emptied first, so repeated calls do not stack cells.
        /// </summary>
        public void InitOffical()
        {
            UITools.CleanParentChlid(this.m_grid.gameObject);
            UITools.CleanParentChlid(this.m_kingWg.gameObject);
            GameObject kingCellObj = UITools.CreatObj("UI/Pages/CountryBattle/UIOfficialBtnCell");
            if (kingCellObj)
            {
                UIOfficialBtnCell kingCell = kingCellObj.GetComponent<UIOfficialBtnCell>();
                // Jin gets the JINWANG cell; every other country type, not only Qi, falls through
                // to QIWANG.
                if (this.m_CountryInfo.CountryType == DictCountryEnum.Jin)
                {
                    kingCell.Init(DictCountryTitleEnum.JINWANG);
                }
                else
                {
                    kingCell.Init(DictCountryTitleEnum.QIWANG);
                }
            }
            UITools.AddChildAutoDepth(kingCellObj, this.m_kingWg);
            // Builds four cells, cast from the enum values 1 to 4; each gets a UIDragScrollView so
            // dragging a cell scrolls the list.
            for (int i = 1; i <= 4; i++)
            {
                GameObject cellObj = UITools.CreatObj("UI/Pages/CountryBattle/UIOfficialBtnCell");
                if (cellObj)
                {
                    UIOfficialBtnCell cell = cellObj.GetComponent<UIOfficialBtnCell>();
                    cell.Init((DictCountryTitleEnum) i);
                }
                cellObj.AddComponent<UIDragScrollView>();
                UITools.AddChild(cellObj, this.m_grid.gameObject);
            }
            // The grid is enabled and repositioned after all children are added, so it lays out
            // the new cells in one pass.
            this.m_grid.enabled = true;
            this.m_grid.Reposition();
        }

        private void InitScreenShow()
        {
            // Must be assigned first, because every call below reads m_CountryInfo.
            this.m_CountryInfo = CountryManager.Instance.CurCountryInfo;
            this.InitOffical();
            this.InitCountryTitle();
            this.InitText();
            this.IsEnableVoteAndSign();
            this.m_signTip.Init(TipRedShowType.CountrySign);
            this.m_voteTip.Init(TipRedShowType.CountryVote);
        }

        /// <summary>
        /// The notice text is filled only in the Governed state, where CurCountryState is read as
        /// CountryState_Governed; every other state shows an empty notice.
        /// </summary>
        private void InitText()
        {
            this.m_CountryInfo = CountryManager.Instance.CurCountryInfo;
            if (this.m_CountryInfo.StateType != CountryStateType.Governed)
            {
                this.m_huangBangContent.text = string.Empty;
            }
            else
            {
                CountryState_Governed governed = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Governed;
                this.m_huangBangContent.text = governed.HuangBang;
            }
            this.m_huangBangTitle.text = LanguageManager.Instance.GetText("country", "kingScreen");
            this.m_editLb.text = LanguageManager.Instance.GetText("common", "edit");
            this.m_Task.text = LanguageManager.Instance.GetText("country", "taskSpace");
            this.m_CountryBattle.text = LanguageManager.Instance.GetText("country", "countryBattleSpace");
            this.m_Log.text = LanguageManager.Instance.GetText("country", "recardSpace");
            this.m_manageLb.text = LanguageManager.Instance.GetText("country", "manageSpace");
            this.m_voteTitle.text = LanguageManager.Instance.GetText("country", "voteNextKing");
        }

        /// <summary>
        /// In the Participanting state, the vote button is always enabled and ungrayed, and sign-up
        /// is enabled only while IsSigned is false; in any other state, both buttons are disabled
        /// and grayed. For example, a participant who has already signed up sees an active vote
        /// button and a grayed sign-up button.
        /// </summary>
        private void IsEnableVoteAndSign()
        {
            bool isSigned;
            bool isVoted;
            if (this.m_CountryInfo.CurCountryState.StateType == CountryStateType.Participanting)
            {
                isVoted = (CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Participant).IsVoted;
                isSigned = (CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Participant).IsSigned;
                bool enable = (this.m_CountryInfo.CurCountryState.StateType == CountryStateType.Participanting) && !isVoted;
                bool canSignUp = (this.m_CountryInfo.CurCountryState.StateType == CountryStateType.Participanting) && !isSigned;
                this.m_voteBtn.enabled = true;
                this.m_signUpBtn.enabled = canSignUp;
                UITools.GrayObj(this.m_voteBtn.gameObject, false);
                UITools.GrayObj(this.m_signUpBtn.gameObject, !canSignUp);
            }
            else
            {
                this.m_voteBtn.enabled = false;
                this.m_signUpBtn.enabled = false;
                UITools.GrayObj(this.m_voteBtn.gameObject, true);
                UITools.GrayObj(this.m_signUpBtn.gameObject, true);
            }
        }

        /// <summary>
        /// Fires when a page on top of this one is removed; the notice is re-read only when that
        /// page is the notice input page, whether or not a save happened there.
        /// </summary>
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            if (coverPage.Name == "CountryBattle/UICountryInputPage")
            {
                CountryState_Governed governed = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Governed;
                this.m_huangBangContent.text = governed.HuangBang;
            }
        }

        public void OnClickCountryBattle()
        {
            UII_RightUpPart.OpenGuozhanPageFromOutside();
        }

        public void OnClickLog()
        {
            this.RequestCountryLog();
        }

        /// <summary>
        /// Players whose title is NONE get a "no right" popup; any other title opens the country
        /// skill page.
        /// </summary>
        public void OnClickManager()
        {
            if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle == DictCountryTitleEnum.NONE)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "noRight"));
            }
            else
            {
                UIPageManager.Instance.OpenPage("CountryBattle/UICountrySkillPage", string.Empty, true);
            }
        }

        /// <summary>
        /// The two king titles open the input page in KING mode, the four listed officer titles
        /// open it in OFFICER mode, NONE shows a popup, and any other title does nothing. Init is
        /// called on the page OpenPage returns.
        /// </summary>
        public void OnClickPublish()
        {
            DictCountryTitleEnum countryTitle = UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle;
            switch (countryTitle)
            {
                case DictCountryTitleEnum.NONE:
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "commonPeopleCannotPublish"));
                    break;

                case DictCountryTitleEnum.JINWANG:
                case DictCountryTitleEnum.QIWANG:
                {
                    UICountryInputPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UICountryInputPage", string.Empty, true) as UICountryInputPage;
                    iPage.Init(UICountryInputPage.InputType.KING);
                    break;
                }
                case DictCountryTitleEnum.TAISHI:
                case DictCountryTitleEnum.TAIFU:
                case DictCountryTitleEnum.TAIBAO:
                case DictCountryTitleEnum.TAIWEI:
                {
                    UICountryInputPage page = UIPageManager.Instance.OpenPage("CountryBattle/UICountryInputPage", string.Empty, true) as UICountryInputPage;
                    page.Init(UICountryInputPage.InputType.OFFICER);
                    break;
                }
            }
        }

        public void OnClickRule()
        {
            UIPageManager.Instance.OpenPage("CountryBattle/UICountryRulePage", string.Empty, true);
        }

        /// <summary>
        /// Static so DoOpen can call it without an instance; nothing happens until the
        /// TASK_SELF_COUNTRY module is unlocked. The task page opens from inside the task info
        /// callback, whatever code it receives.
        /// </summary>
        public static void OnClickTask()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.TASK_SELF_COUNTRY))
            {
                LogicDelegate taskGetCountryInfoTaskDelegate = delegate (int code, object obj, object data) {
                    UIPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UICountryTaskPage", string.Empty, true);
                };
                NetCustom customData = new NetCustom {
                    customObj = null,
                    customDelegate = taskGetCountryInfoTaskDelegate
                };
                TaskManager.Instance().GetCountryTaskInfo(customData);
            }
        }

        public void OnClickVoting()
        {
            CountryManager.Instance.GetKingCadidateInfo(new LogicDelegate(this.OnGetCandidateInfoCallBack), null);
        }

        /// <summary>
        /// The country state is passed to the vote page as an integer option; for example, a state
        /// whose enum value is 1 gives "CountryState=1". The candidate list goes to Init after the
        /// page opens.
        /// </summary>
        public void OnGetCandidateInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<CountryKingCadidate> kingCadidateList = extraObj as List<CountryKingCadidate>;
                int stateValue = (int) this.m_CountryInfo.CurCountryState.StateType;
                string strOption = "CountryState=" + stateValue.ToString();
                UIPage page = UIPageManager.Instance.OpenPage("CountryBattle/UICountryVotePage", strOption, true);
                if (page)
                {
                    UICountryVotePage votePage = page as UICountryVotePage;
                    votePage.Init(kingCadidateList);
                }
            }
        }

        /// <summary>
        /// Instance entry point that forwards to the static OnClickTask.
        /// </summary>
        public void OnInClickTask()
        {
            OnClickTask();
        }

        /// <summary>
        /// isOk is false when the player cancels the confirm box. Otherwise, the ruby check passes
        /// when the balance equals the cost exactly; for example, 100 ruby against a cost of 100
        /// sends the apply request.
        /// </summary>
        private void OnSignUp(bool isOk)
        {
            if (!isOk)
            {
                return;
            }
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= CountryManager.Instance.GetSignCostRuby())
            {
                CountryManager.Instance.CandidateApply(new LogicDelegate(this.OnSignUpCallBack), null);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        public void OnClickSigning()
        {
            // The level limit is checked before any cost is shown, so underleveled players only
            // see a one-button tip that contains the required level.
            if (UserManager.Instance.CurPlayerLevel < ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit))
            {
                int levelLimit = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit);
                string msg = string.Format(LanguageManager.Instance.GetText("country", "levelToIndexCanSign"), levelLimit);
                string leftBtnTxt = LanguageManager.Instance.GetText("common", "OKSpace");
                BoxManager.intance.CreateOneBtnTipBox(leftBtnTxt, string.Empty, msg, NGUIText.Alignment.Center);
            }
            else
            {
                string needTitle = LanguageManager.Instance.GetText("country", "signUpCostRuby");
                string needCount = CountryManager.Instance.GetSignCostRuby().ToString();
                string desc = LanguageManager.Instance.GetText("country", "isSignUp");
                string title = LanguageManager.Instance.GetText("common", "notice");
                // Shows the ruby sign-up cost and routes the player's choice to OnSignUp, which
                // repeats the ruby check before sending.
                BoxManager.intance.CreatNeedEcomTwoBtnBox(needTitle, ShowEconomyEnum.Ruby, needCount, desc, new BoxManager.BoxDel(this.OnSignUp), title, string.Empty, string.Empty, string.Empty, false);
            }
        }

        public void OnSignUpCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // On success, the sign-up button is disabled and grayed locally, without fetching
                // the country state again.
                this.m_signUpBtn.enabled = false;
                UITools.GrayObj(this.m_signUpBtn.gameObject, true);
            }
        }

        public void ReFreshOfficalCellData()
        {
            this.InitOffical();
        }

        private void RequestCountry()
        {
            // The response goes to the static OpenCountryCallBack, which opens the main page with
            // needSever=0 and fills it.
            CountryManager.Instance.GetCountryInfo(new LogicDelegate(UICountryBattleMain.OpenCountryCallBack), null);
        }

        private void RequestCountryLog()
        {
            CountryManager.Instance.GetCountryHistoryLog(new LogicDelegate(this.OnRequestCountryLogBack), null);
        }

        /// <summary>
        /// The log page is filled with the returned list only if OpenPage returned a page that
        /// carries a UICountryLogPage component.
        /// </summary>
        private void OnRequestCountryLogBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UIPage iPage = UIPageManager.Instance.OpenPage("CountryBattle/UICountryLogPage", string.Empty, true);
                if (iPage != null)
                {
                    UICountryLogPage logPage = iPage.GetComponent<UICountryLogPage>();
                    if (logPage != null)
                    {
                        List<CountryHistoryLog> logs = extraObj as List<CountryHistoryLog>;
                        logPage.Init(logs);
                    }
                }
            }
        }

        /// <summary>
        /// Receives a packet object, reads it as SCCountryWarInfo, and hands it to the war info
        /// page that it opens.
        /// </summary>
        private void OnReceiveCountryWarInfo(object ipacket)
        {
            SCCountryWarInfo warInfo = ipacket as SCCountryWarInfo;
            UIGuoZhanInfosPage page = UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanInfosPage", string.Empty, true) as UIGuoZhanInfosPage;
            page.Init(warInfo);
        }

        public enum CountryShowType
        {
            COUNTRYINFO,
            COUNTRYBATTLEINFO,
            COUNTRYTASK,
            COUNTRYRECORD
        }
    }
}
