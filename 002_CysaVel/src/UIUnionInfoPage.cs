/*
 * Shows a union's basic info, daily log and pending-application screens as three tabs, each filled
 * from an asynchronous UnionManager request whose callback receives an error code and a result
 * object. Each list screen loads the same way: a successful callback destroys the rows it tracked,
 * stops any pending batch coroutine, builds up to MAX_INIT_NUM rows at once and leaves the rest to
 * a coroutine that adds GROUP_LOAD_NUM rows per frame. Actions such as changing the icon,
 * renaming, reading messages or approving applicants request the data again through
 * RefreshUnionInfo or CheckOverCallBack. Recruit starts a one-second countdown timer whose id is
 * removed on close and destroy. Exit and dismiss broadcast guild name and post change events and
 * close the main union page.
 */
using UnityEngine;
using System.Collections;
using System;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using System.Collections.Generic;

/// <summary>
/// DoOpen builds the top bar, label texts and tabs once; DoShow may request fresh union info each
/// time the page is shown, and the response fills the info screen.
/// </summary>
public class UIUnionInfoPage : UITabTogglesPage
{
    /// <summary>
    /// Rows with index 0 to 19 are built in the same call; from index 20 on they go to a coroutine.
    /// For 47 members, 20 rows appear at once and the other 27 arrive five per frame.
    /// </summary>
    private const int MAX_INIT_NUM = 20;
    /// <summary>
    /// Rows a loading coroutine adds before it repositions the grid and waits one frame.
    /// </summary>
    private const int GROUP_LOAD_NUM = 5;

    /// <summary>
    /// Each value is used both as the tab index and as the index into m_Screens in RefreshShow.
    /// </summary>
    public enum ShowType
    {
        InfoBg = 0,
        LogBg = 1,
        AuditingBg = 2,

        COUNT,
    };

    public UIUnionInfoPage() { }

    #region Parameter

    #region 界面用
    /// <summary>
    /// RefreshShow addresses elements 0, 1 and 2, so this array needs at least three entries in the
    /// order of ShowType.
    /// </summary>
    public GameObject[] m_Screens;
    public UIWidget m_TopBar;
    public UITab m_tab;

    public UIRedTip checkRedTip;

    public UIButton m_ChangeIconBtn;
    public UIButton m_DismissBtn;
    public UIButton m_ShuomingBtn;
    public UIButton m_ExitBtn;
    public UIButton m_UnionMailBtn;
    public GameObject m_CheckBtn;
    public UIButton m_ChangeNameBtn;

    public UILabel m_DismissLab;

    public UILabel m_UnionNameLab;
    public UILabel m_UnionLevLab;
    public UILabel m_UnionLevNumLab;
    public UILabel m_OwnerLab;
    public UILabel m_OwnerNameLab;
    public UILabel m_UnionIDLab;
    public UILabel m_UnionIDNameLab;
    public UILabel m_UnionNumLab;
    public UILabel m_UnionNumNameLab;
    public UILabel m_UnionRanklab;
    public UILabel m_UnionRankNameLab;
    public UILabel m_TitlePlayerNameLab;
    public UILabel m_TitlePositionLab;
    public UILabel m_TitleNearLab;
    public UILabel m_TitleOfferLab;
    public UILabel m_TitleTodayLab;
    public UILabel m_UnionMail;

    public UILabel m_extlb;
    public UILabel m_maillb;
    public UILabel m_dislb;
    public UILabel m_changeiconlb;
    public UILabel m_changeinamelb;

    public UIButton m_LimitSettingBtn;
    public UIButton m_RecruitBtn;
    public UIButton m_RefuseAllBtn;

    public UILabel m_ApplicatLab;
    public UILabel m_TimeLab;
    public UILabel m_OperationLab;
    public UILabel m_LimitSettingLab;
    public UILabel m_RecruitLab;
    public UILabel m_RefuseLab;
    public UILabel m_RequarementsLab;
    public UILabel m_NoLimitlab;

    public UISprite m_UnionIcon;

    public UILabel m_DateLab;

    public UIScrollView m_InfoScroll;
    public UIScrollView m_AuditingScroll;
    public UIScrollView m_LogScroll;

    /// <summary>
    /// Handles of the three batch-loading coroutines, kept so that a newer response can stop an
    /// older run before the grid is cleared; without this an old run would keep adding rows from a
    /// stale list.
    /// </summary>
    private Coroutine m_loadCoroutine = null;
    private Coroutine m_loadLogCoroutine = null;
    private Coroutine m_loadCheckCoroutine = null;

	#region 最好和scrollview写在一起
	//基础
	public UIGrid basegrid;
	public GameObject m_contentbaseObj;
	/// <summary>
	/// Every info row instantiated, whether built at once or by the coroutine, so the next
	/// successful response can destroy them all.
	/// </summary>
	private List<GameObject> m_basecontentList = new List<GameObject>();
	//日志
	public UIGrid loggrid;
	public GameObject m_contentlogObj;
	private List<GameObject> m_logcontentList = new List<GameObject>();
	//审核
	public UIGrid checkgrid;
	public GameObject m_contentcheckObj;
	private List<GameObject> m_checkcontentList = new List<GameObject>();
	#endregion

    /// <summary>
    /// Handle of the recruit countdown timer from TimerFactory; it is removed before a new
    /// countdown starts, on ClosePage and in OnDestroy.
    /// </summary>
    private int m_timerId;
    /// <summary>
    /// Seconds left on the recruit countdown, shown on the recruit label by UpdateTimer.
    /// </summary>
    private int m_leftTime;

    /// <summary>
    /// These three fields only hold the last cell configured; each added row overwrites them.
    /// </summary>
    private UIUnionPlayerInfoCell playerInfoCell;
    private UIUnionLogCell logCell;
    private UIUnionAuditingInfoCell checkCell;

    #endregion

    #region 数据用

    private ShowType m_type;
    /// <summary>
    /// Written by GetInfoCallBack from the returned unionId and read by ClosePage to choose between
    /// Close and NotInUnionClose.
    /// </summary>
    private bool isInUnion = true;//是否真的不在联盟，否则不清除界面数据，只刷新管理界面。
    /// <summary>
    /// Starts as an empty object so the button handlers that read unionName or unionIconId have
    /// something before the first response; InitbaseInfo replaces it.
    /// </summary>
    private UnionBaseInfoList m_unionBaseInfo = new UnionBaseInfoList();
    /// <summary>
    /// Latest applicant list from the auditing response; RefuseAll reads the player Uids from it.
    /// </summary>
    private List<ApplyPlayersData> m_applyList = new List<ApplyPlayersData>();

    #endregion

    #endregion

    #region 初始化

    /// <summary>窗口第一次创建的时候调用</summary>
    protected override void DoOpen()
    {
        // The info tab is chosen before Init, so InitToggles and the tab control start at index 0.
        m_type = ShowType.InfoBg;
        base.DoOpen();
        InitTopTab();
        Init(m_type);
    }

	protected override void DoShow()
	{
		base.DoShow ();
		// m_isOutOpen comes from the base page; when it is false the union info is requested on
		// every show and OpenUnionInfoPage rebuilds the info screen.
		if(!m_isOutOpen)
		{
			UnionManager.Instance.OpenUnionInfoPage(OpenUnionInfoPage, null);
		}
	}

    private void InitTopTab()
    {
        // The top bar is created from a resource path, set up with three currency types, and
        // attached under m_TopBar with automatic depth.
        GameObject tObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
        List<TopBar.TopType> mTopTypeList = new List<TopBar.TopType>()
        {
            TopBar.TopType.MONEY,
            TopBar.TopType.RUBY,
            TopBar.TopType.UnionCoin
        };
        tObj.GetComponent<TopBar>().Init(mTopTypeList, 20f);
        UITools.AddChildAutoDepth(tObj, m_TopBar);
    }
    /// <summary>据不同的显示方式来初始化</summary>
    public void Init(ShowType type)
    {
        // The enum value doubles as the toggle index given to InitToggles.
        int index = (int)type;

        #region 语言显示

        m_DismissLab.text = LanguageManager.Instance.GetText("union", "dismiss");
        m_UnionLevLab.text = LanguageManager.Instance.GetText("union", "Level");
        m_OwnerLab.text = LanguageManager.Instance.GetText("union", "owner");
        m_UnionIDLab.text = LanguageManager.Instance.GetText("union", "unionId");
        m_UnionNumLab.text = LanguageManager.Instance.GetText("union", "count");
        m_UnionRanklab.text = LanguageManager.Instance.GetText("union", "unionRank");
        m_TitlePlayerNameLab.text = LanguageManager.Instance.GetText("union", "player");
        m_TitlePositionLab.text = LanguageManager.Instance.GetText("union", "position");
        m_TitleNearLab.text = LanguageManager.Instance.GetText("union", "near");
        m_TitleOfferLab.text = LanguageManager.Instance.GetText("union", "offer");
        m_TitleTodayLab.text = LanguageManager.Instance.GetText("union", "today");
        m_ApplicatLab.text = LanguageManager.Instance.GetText("union", "applicat");
        m_TimeLab.text = LanguageManager.Instance.GetText("union", "applicationtime");
        m_OperationLab.text = LanguageManager.Instance.GetText("union", "operate");
        m_LimitSettingLab.text = LanguageManager.Instance.GetText("union", "limitsetting");
        m_RecruitLab.text = LanguageManager.Instance.GetText("union", "recruit");
        m_RefuseLab.text = LanguageManager.Instance.GetText("union", "refuse");
        m_RequarementsLab.text = LanguageManager.Instance.GetText("union", "requireMent");

        m_extlb.text = LanguageManager.Instance.GetText("country", "ext");
        m_dislb.text = LanguageManager.Instance.GetText("country", "dis");
        m_changeiconlb.text = LanguageManager.Instance.GetText("country", "changeicon");
        m_changeinamelb.text = LanguageManager.Instance.GetText("country", "changename");

        #endregion
        // The red tip is tied to the union check type; OpenCheckInfoPage hides it through
        // TipRedManager once the auditing list loads.
        checkRedTip.Init(TipRedShowType.UnionCheck);

        InitToggles(index);
        InitTabCell();
    }
    public void InitTabCell()
    {
        if (m_tab != null)
        {
            // The tab starts on the current m_type and calls OnTabChange whenever the user
            // switches.
            m_tab.Init((int)m_type, OnTabChange);
        }
    }
    public bool OnTabChange(int index)
    {
        // The index is cast without checking; a value outside 0 to 2 still sets m_type but reaches
        // the default branch and leaves the screens unchanged.
        m_type = (ShowType)index;
        RefreshShow();
        return true;
    }
    /// <summary>展示</summary>
    void RefreshShow()
    {
        //根据type刷新相关显示
        switch (m_type)
        {
            // The info screen requests nothing here and shows whatever OpenUnionInfoPage last
            // built, while the log and auditing tabs request fresh data each time they are
            // selected.
            case ShowType.InfoBg:
                m_Screens[0].gameObject.SetActive(true);
                m_Screens[1].gameObject.SetActive(false);
                m_Screens[2].gameObject.SetActive(false);
                break;
            case ShowType.LogBg:
                // The screen is switched at once; the rows appear later, when OpenLogInfoPage
                // receives the response.
                UnionManager.Instance.GetLog(OpenLogInfoPage,null);
                m_Screens[0].gameObject.SetActive(false);
                m_Screens[1].gameObject.SetActive(true);
                m_Screens[2].gameObject.SetActive(false);
                break;
            case ShowType.AuditingBg:
                UnionManager.Instance.OpenCheckPage(OpenCheckInfoPage, null);
                m_Screens[0].gameObject.SetActive(false);
                m_Screens[1].gameObject.SetActive(false);
                m_Screens[2].gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    #endregion

    #region 公会基础信息函数

    private void OpenUnionInfoPage(int errorCode, object extraObj, object customObj)//查看公会基础信息回调
    {
        // A non-zero error code is ignored, leaving the previous content on screen.
        if (errorCode == 0)
        {
            //销毁界面上原先的东西
            foreach (GameObject obj in m_basecontentList)
            {
                // DestroyImmediate removes the old rows within this frame, before new rows are
                // added to the same grid; the list is then cleared so the same objects are not
                // destroyed twice.
                DestroyImmediate(obj.gameObject);
            }
            m_basecontentList.Clear();
            UnionBaseInfoList mUnionBaseInfo = extraObj as UnionBaseInfoList;
            InitbaseInfo(mUnionBaseInfo);
            showSearchRightList(mUnionBaseInfo);
        }
    }
    /// <summary>
    /// 初始化公会页面
    /// </summary>
    /// <param name="baseInfo">公会基础信息</param>
    public void InitbaseInfo(UnionBaseInfoList baseInfo)
    {
        m_unionBaseInfo = baseInfo;
        m_UnionNameLab.text = m_unionBaseInfo.unionName;
        m_UnionLevNumLab.text = m_unionBaseInfo.level.ToString();
        // The sprite name is a fixed prefix plus the icon id, so icon 3 gives "banghui_icon_3";
        // SetIconCallBack builds the name the same way.
        m_UnionIcon.spriteName = "banghui_icon_" + m_unionBaseInfo.unionIconId;
        m_OwnerNameLab.text = m_unionBaseInfo.chairManName;
        m_UnionIDNameLab.text = m_unionBaseInfo.unionId.ToString();
        // Shown as current over maximum, for example 18 members of 30 gives "18/30".
        m_UnionNumNameLab.text = m_unionBaseInfo.memberNum + "/" + m_unionBaseInfo.maxNum;
        // A rank of 0 is shown as the localized unranked text rather than the number.
        if (m_unionBaseInfo.rank == 0)
        {
            m_UnionRankNameLab.text = LanguageManager.Instance.GetText("union", "norank");
        }
        else
        {
            m_UnionRankNameLab.text = m_unionBaseInfo.rank.ToString();
        }

        // Messages are shown over the configured limit, for example 2 messages with a limit of 5
        // gives "2/5".
        m_UnionMail.text = m_unionBaseInfo.messageNum + "/" + ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.UnionMailNumLimit);

        // Only the three post types below change the buttons; for any other type the buttons keep
        // the states they had before. BANGZHU gets every management button and no exit button,
        // FUBANGZHU gets check and exit only.
        if (m_unionBaseInfo.type == UnionBaseInfo.PostType.BANGZHU)
        {
            m_ExitBtn.gameObject.SetActive(false);
            m_CheckBtn.gameObject.SetActive(true);
            m_ChangeIconBtn.gameObject.SetActive(true);
            m_DismissBtn.gameObject.SetActive(true);
            m_UnionMailBtn.gameObject.SetActive(true);
            m_ChangeNameBtn.gameObject.SetActive(true);
        }
        else if (m_unionBaseInfo.type == UnionBaseInfo.PostType.FUBANGZHU)
        {
            m_CheckBtn.gameObject.SetActive(true);
            m_ChangeIconBtn.gameObject.SetActive(false);
            m_DismissBtn.gameObject.SetActive(false);
            m_UnionMailBtn.gameObject.SetActive(false);
            m_ChangeNameBtn.gameObject.SetActive(false);
            m_ExitBtn.gameObject.SetActive(true);
        }
        else if (m_unionBaseInfo.type == UnionBaseInfo.PostType.BANGZHONG)
        {
            m_ChangeIconBtn.gameObject.SetActive(false);
            m_DismissBtn.gameObject.SetActive(false);
            m_UnionMailBtn.gameObject.SetActive(false);
            // m_CheckBtn is hidden only in the BANGZHONG branch. The BANGZHU and FUBANGZHU branches
            // show it.
            m_CheckBtn.gameObject.SetActive(false);
            m_ChangeNameBtn.gameObject.SetActive(false);
            m_ExitBtn.gameObject.SetActive(true);
        }
    }
    //搜索界面显示
    public void showSearchRightList(UnionBaseInfoList info)
    {
        // Stops a batch load still running from an earlier response, so it cannot add rows from
        // the old member list to the grid being rebuilt.
        if (m_loadCoroutine != null)//停止协程
        {
            StopCoroutine(m_loadCoroutine);
            m_loadCoroutine = null;
        }

        UITools.CleanParentChlid(basegrid.gameObject);
        List<UnionMemberList> list = info.m_memberList;

        for (int i = 0; i < list.Count; i++)
        {
            // The test is true from i = 20 on; the coroutine gets the start index and this loop
            // stops, so no row is built twice.
            if (i > MAX_INIT_NUM - 1)
            {
                ResetSearchScrollAndGrid();
                m_loadCoroutine = StartCoroutine(SearchDelayToAdd(list, i));
                break;
            }
            GameObject contentObj = Instantiate(m_contentbaseObj);
            if (contentObj != null)
            {
                AddSearchToGrid(list[i], contentObj);
            }
        }
        // Runs after the loop in both cases, including right after the coroutine starts, so the
        // first 20 rows are laid out at once.
        ResetSearchScrollAndGrid();
    }
    private void AddSearchToGrid(UnionMemberList member,GameObject contentObj)
    {
        UITools.AddChildSafe(contentObj.gameObject, basegrid.gameObject);
        contentObj.SetActive(true);
        // Each row gets RefreshUnionInfo, so an action taken inside a row can request the info
        // screen again.
        playerInfoCell = contentObj.GetComponent<UIUnionPlayerInfoCell>();
        playerInfoCell.SetDataInfo(member, RefreshUnionInfo);

        m_basecontentList.Add(contentObj);
    }
    private void ResetSearchScrollAndGrid()
    {
        // ResetPosition scrolls the view back to its start, Reposition lays out the grid children
        // now, and repositionNow asks the grid for another layout pass on its next update.
        m_InfoScroll.GetComponent<UIScrollView>().ResetPosition();
        basegrid.GetComponent<UIGrid>().Reposition();
        basegrid.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// Shared by every run of SearchDelayToAdd and set to 0 only when it reaches GROUP_LOAD_NUM, so
    /// a count left by a stopped run carries into the next one and its first pause can come after
    /// fewer rows.
    /// </summary>
    int addCount;
    /// <summary>
    /// Builds rows from index i to the end. For 47 members starting at 20, rows 20 to 24 are added,
    /// the counter hits 5 and resets, the grid is laid out and Unity waits a frame; rows 25 to 29
    /// follow, and so on until rows 45 and 46 and a final layout.
    /// </summary>
    IEnumerator SearchDelayToAdd(List<UnionMemberList> list, int i)
    {
        for (int j = i; j < list.Count; j++)
        {
            GameObject contentObj = Instantiate(m_contentbaseObj);

            if (contentObj != null)
            {
                addCount = addCount + 1;
                UITools.AddChildSafe(contentObj.gameObject, basegrid.gameObject);
                contentObj.SetActive(true);
                playerInfoCell = contentObj.GetComponent<UIUnionPlayerInfoCell>();
                playerInfoCell.SetDataInfo(list[j], RefreshUnionInfo);

                m_basecontentList.Add(contentObj);

                if (addCount >= GROUP_LOAD_NUM)
                {
                    addCount = 0;
                    ResetSearchScrollAndGrid();
                    // Yielding the index rather than a YieldInstruction just makes Unity resume
                    // the coroutine on the next frame.
                    yield return j;
                }
            }
        }
        ResetSearchScrollAndGrid();
        yield return null;
    }

    #endregion
 
    #region 日志信息

    private void OpenLogInfoPage(int errorCode, object extraObj, object customObj)//查看日志信息回调
    {
        if (errorCode == 0)
        {
            //销毁界面上原先的东西
            foreach (GameObject obj in m_logcontentList)
            {
                DestroyImmediate(obj.gameObject);
            }
            m_logcontentList.Clear();
            UnionManager.UnionLogList mInfo = extraObj as UnionManager.UnionLogList;
            // The date string is split on '-' and needs at least three parts: part 1 is shown with
            // the month text and part 2 with the day text.
            string mDate = mInfo.date;
            string[] dateStr = mDate.Split('-');
            m_DateLab.text = dateStr[1] + LanguageManager.Instance.GetText("time", "month") + dateStr[2] + LanguageManager.Instance.GetText("time", "day2");
            // For the VN language the text is rebuilt in the other order: day text, day, a space,
            // month text, month.
            if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
            {
                m_DateLab.text = LanguageManager.Instance.GetText("time", "day2") + dateStr[2] + " " + LanguageManager.Instance.GetText("time", "month") + dateStr[1];
            }
            showLogList(mInfo);
        }
    }

    //日志界面显示
    private void showLogList(UnionManager.UnionLogList info)
    {
        // Same rule as the info list: a batch run from an older log response is stopped before the
        // grid is cleared.
        if (m_loadLogCoroutine != null)//停止协程
        {
            StopCoroutine(m_loadLogCoroutine);
            m_loadLogCoroutine = null;
        }

        UITools.CleanParentChlid(loggrid.gameObject);
        List<UnionManager.UnionLogInfo> list = info.m_list;

        for (int i = 0; i < list.Count; i++)
        {
            // From index 20 on, the remaining log entries go to LogDelayToAdd, which adds five per
            // frame.
            if (i > MAX_INIT_NUM - 1)
            {
                ResetLogScrollAndGrid();
                m_loadLogCoroutine = StartCoroutine(LogDelayToAdd(list, i));
                break;
            }
            GameObject contentObj = Instantiate(m_contentlogObj);
            if (contentObj != null)
            {
                AddLogToGrid(list[i], contentObj);
            }
        }
        // Lays out the rows built so far, also right after the coroutine starts.
        ResetLogScrollAndGrid();
    }
    private void AddLogToGrid(UnionManager.UnionLogInfo logInfo, GameObject contentObj)
    {
        UITools.AddChildSafe(contentObj.gameObject, loggrid.gameObject);
        contentObj.SetActive(true);
        logCell = contentObj.GetComponent<UIUnionLogCell>();
        logCell.InitData(logInfo);

        m_logcontentList.Add(contentObj);
    }
    private void ResetLogScrollAndGrid()
    {
        m_LogScroll.GetComponent<UIScrollView>().ResetPosition();
        loggrid.GetComponent<UIGrid>().Reposition();
        loggrid.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// Log counterpart of addCount, with the same carry-over between runs because it only resets at
    /// GROUP_LOAD_NUM.
    /// </summary>
    int logaddCount;
    IEnumerator LogDelayToAdd(List<UnionManager.UnionLogInfo> list, int i)
    {
        // Same batching as SearchDelayToAdd: lay out and wait one frame after every five log rows,
        // then lay out once more at the end.
        for (int j = i; j < list.Count; j++)
        {
            GameObject contentObj = Instantiate(m_contentlogObj);

            if (contentObj != null)
            {
                logaddCount = logaddCount + 1;
                UITools.AddChildSafe(contentObj.gameObject, loggrid.gameObject);
                contentObj.SetActive(true);
                logCell = contentObj.GetComponent<UIUnionLogCell>();
                logCell.InitData(list[j]);

                m_logcontentList.Add(contentObj);

                if (logaddCount >= GROUP_LOAD_NUM)
                {
                    logaddCount = 0;
                    ResetLogScrollAndGrid();
                    yield return j;
                }
            }
        }
        ResetLogScrollAndGrid();
        yield return null;
    }

    #endregion

    #region 审核界面

    private void OpenCheckInfoPage(int errorCode, object extraObj, object customObj)//查看审核信息回调
    {
        if (errorCode == 0)
        {
            // The red tip is hidden only once an auditing list has been loaded successfully.
            TipRedManager.Instance.SetUnionCheckRedState(TipRedState.Hide);
            //销毁界面上原先的东西
            foreach (GameObject obj in m_checkcontentList)
            {
                DestroyImmediate(obj.gameObject);
            }
            m_checkcontentList.Clear();
            UnionManager.ApplyList mInfo = extraObj as UnionManager.ApplyList;
            // LimitDesc 0 shows the no-limit text, 1 the condition text, and any other value the
            // refuse-all text.
            if (mInfo.LimitDesc == 0)
            {
                m_NoLimitlab.text = LanguageManager.Instance.GetText("union", "noLimit");
            }
            else if (mInfo.LimitDesc == 1)
            {
                m_NoLimitlab.text = LanguageManager.Instance.GetText("union", "condition");
            }
            else
            {
                m_NoLimitlab.text = LanguageManager.Instance.GetText("union", "refuseall");
            }
            showCheckList(mInfo);
        }
    }

    //审核界面显示
    private void showCheckList(UnionManager.ApplyList info)
    {
        if (m_loadCheckCoroutine != null)//停止协程
        {
            StopCoroutine(m_loadCheckCoroutine);
            m_loadCheckCoroutine = null;
        }

        UITools.CleanParentChlid(checkgrid.gameObject);
        // The same list object is kept for RefuseAll, so it always acts on the applicants last
        // shown.
        m_applyList = info.applyList;
        List<ApplyPlayersData> list = info.applyList;

        for (int i = 0; i < list.Count; i++)
        {
            // From index 20 on, the remaining applicants go to CheckDelayToAdd in groups of five
            // per frame.
            if (i > MAX_INIT_NUM - 1)
            {
                ResetCheckScrollAndGrid();
                m_loadCheckCoroutine = StartCoroutine(CheckDelayToAdd(list, i));
                break;
            }
            GameObject contentObj = Instantiate(m_contentcheckObj);
            if (contentObj != null)
            {
                AddCheckToGrid(list[i], contentObj);
            }
        }
        ResetCheckScrollAndGrid();
    }
    private void AddCheckToGrid(ApplyPlayersData applyData, GameObject contentObj)
    {
        UITools.AddChildSafe(contentObj.gameObject, checkgrid.gameObject);
        contentObj.SetActive(true);
        checkCell = contentObj.GetComponent<UIUnionAuditingInfoCell>();
        // Each row gets CheckOverCallBack, so approving or refusing in a row reloads both the
        // auditing list and the info screen.
        checkCell.InitData(applyData, CheckOverCallBack);

        m_checkcontentList.Add(contentObj);
    }
    private void ResetCheckScrollAndGrid()
    {
        m_AuditingScroll.GetComponent<UIScrollView>().ResetPosition();
        checkgrid.GetComponent<UIGrid>().Reposition();
        checkgrid.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// Auditing counterpart of addCount, shared across runs and reset only when it reaches
    /// GROUP_LOAD_NUM.
    /// </summary>
    int checkaddCount;
    IEnumerator CheckDelayToAdd(List<ApplyPlayersData> list, int i)
    {
        // Same batching as the other loaders: lay out and wait one frame after every five
        // applicant rows, then lay out once more at the end.
        for (int j = i; j < list.Count; j++)
        {
            GameObject contentObj = Instantiate(m_contentcheckObj);

            if (contentObj != null)
            {
                checkaddCount = checkaddCount + 1;
                UITools.AddChildSafe(contentObj.gameObject, checkgrid.gameObject);
                contentObj.SetActive(true);
                checkCell = contentObj.GetComponent<UIUnionAuditingInfoCell>();
                checkCell.InitData(list[j], CheckOverCallBack);

                m_checkcontentList.Add(contentObj);

                if (checkaddCount >= GROUP_LOAD_NUM)
                {
                    checkaddCount = 0;
                    ResetCheckScrollAndGrid();
                    yield return j;
                }
            }
        }
        ResetCheckScrollAndGrid();
        yield return null;
    }


    public void CheckOverCallBack()
    {
        // Reloads the auditing list so handled applicants drop off it.
        UnionManager.Instance.OpenCheckPage(OpenCheckInfoPage, null);
        UnionManager.Instance.OpenUnionInfoPage(OpenUnionInfoPage, null);//点击同意或拒绝以后，上级界面发生变化，故需主动调用
    }

    #endregion

    #region 回调函数

    //打开限制设置界面
    public void LimitSettingClick()
    {
        // The settings box opens only after this request succeeds, from OpenLimitPageCallBack.
        UnionManager.Instance.OpenLimitSettingPage(OpenLimitPageCallBack, null);
    }
    private void OpenLimitPageCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionManager.LimitInfo mInfo = extraObj as UnionManager.LimitInfo;
            // The box is opened and then fetched by the same path; it is given CheckOverCallBack,
            // so whenever it calls back both the auditing list and the info screen are requested
            // again, and it starts from the current limit type and level.
            UIPageManager.Instance.OpenPage("Union/LimitSettingBox", string.Empty, true);
            LimitSettingBox mSettingBox = UIPageManager.Instance.GetPage("Union/LimitSettingBox") as LimitSettingBox;
            mSettingBox.AddDelegate(CheckOverCallBack);
            mSettingBox.InitData(mInfo.m_limitDesc, mInfo.m_limitLevel);
        }
    }
    //招募
    public void RecruitClick()
    {
        // The cooldown is read in seconds while the time difference is divided by 1000, so both
        // timestamps are in milliseconds. With a cooldown of 20, a shout 25000 ms ago gives 25 and
        // proceeds; one 15000 ms ago gives 15 and shows the cooldown message.
        int internal20aSecond = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
        if ((ServerTimerTool.ServerUtcNow - UnionManager.Instance.LastShoutTime) / 1000 > internal20aSecond)
        {
            UnionManager.Instance.OnekeyShout(1);
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "getplayer"));

            //倒计时
            TimerFactory.GetInstance().Remove(m_timerId);
            // UpdateTimer runs every 1000 ms and counts down from the same cooldown value used for
            // the check above.
            m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer);
            m_leftTime = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.TeamOneKeyChatColdTime);
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "shoutcolddown"));
        }        
    }
    void UpdateTimer(string str)
    {
        // Decrements before showing, so a cooldown of 20 shows "(19s)" after the first tick; at 0
        // or below the plain label returns and the timer is removed.
        m_leftTime = m_leftTime - 1;
        m_RecruitLab.text = LanguageManager.Instance.GetText("union", "recruit") + string.Format("({0}s)", m_leftTime);
        if (m_leftTime <= 0)
        {
            m_RecruitLab.text = LanguageManager.Instance.GetText("union", "recruit");
            TimerFactory.GetInstance().Remove(m_timerId);
        }
    }

    //一键拒绝
    public void RefuseAll()
    {
        // Collects the Uid of every applicant last loaded; with no applicants an empty list is
        // still sent.
        List<long> mList = new List<long>();
        for (int i = 0; i < m_applyList.Count; i++)
        {
            mList.Add(m_applyList[i].player.Uid);
        }
        UnionManager.Instance.AgreeApplyOption(mList, 1, RefuseAllCallBack, null);
    }
    private void RefuseAllCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            // Only the auditing list is reloaded after refusing everyone.
            UnionManager.Instance.OpenCheckPage(OpenCheckInfoPage, null);
        }
    }

    //改变联盟图标
    public void OnClickChangeIcon()
    {
        // The icon box starts from the current icon id and reports the chosen id to
        // SetIconCallBack.
        UnionSelectIconBox iconBox = UIPageManager.Instance.OpenPage("Union/UnionSelectIconBox", string.Empty, true) as UnionSelectIconBox;
        iconBox.Init(m_unionBaseInfo.unionIconId, SetIconCallBack);
    }
    private void SetIconCallBack(int id)
    {
        // The sprite changes at once without waiting for the reply; on success ChangeIconCallBack
        // reloads the info, which sets the sprite again from server data.
        UnionManager.Instance.ChangeIcon(id, ChangeIconCallBack, null);
        m_UnionIcon.spriteName = "banghui_icon_" + id;
    }
    private void ChangeIconCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            RefreshUnionInfo();
        }
    }

    public void ExitBtnClick()
    {
        string m_title = LanguageManager.Instance.GetText("union", "unioncanel");
        string m_confirm = LanguageManager.Instance.GetText("union", "unionconfirm");
        string m_CloseHint = LanguageManager.Instance.GetText("union", "exithint");
        string m_Hint1 = string.Format(LanguageManager.Instance.GetText("union", "confirmExit"), m_unionBaseInfo.unionName);
        // ExitUnion is requested only when the dialog reports false; a true result does nothing.
        BoxManager.intance.CreateTextTipWithTitle(m_title, m_confirm, m_CloseHint, m_Hint1, (confirm) =>
        {
            if (!confirm)
            {
                UnionManager.Instance.ExitUnion(ExitBtnCallBack, null);
            }
        });
    }
    private void ExitBtnCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            // On success the page closes, then name and post change events are sent with an empty
            // new name, a new post of 100 and the player's current PostId as the old post, the
            // main union page is closed if open, the guild shop state is set to 0 and all union
            // data is refreshed.
            Close();
            SceneEvent_GrowTogic_GuildNameChange nameEvent = new SceneEvent_GrowTogic_GuildNameChange();
            nameEvent.newGuildName = string.Empty;
            nameEvent.oldGuildName = m_unionBaseInfo.unionName;
            SceneEventManager.SendEvent(nameEvent);
            SceneEvent_GrowTogic_GuildPostChange postEvent = new SceneEvent_GrowTogic_GuildPostChange();
            postEvent.newGuildPost = 100;
            postEvent.oldGuildPost = (int)UserManager.Instance.CurPlayer.PostId;
            SceneEventManager.SendEvent(postEvent);
            UIPage mUnionMain = UIPageManager.Instance.GetPage("Union/UIUnionMainPage");
            if (mUnionMain != null)
            {
                mUnionMain.Close();
            }
            ShopManager.Instance.UpdateGuildShopState(0);
            UnionManager.Instance.RefreshAllUnionData();
        }
    }

    public void DismissBtnClick()
    {
        string m_title = LanguageManager.Instance.GetText("union", "unioncanel");
        string m_confirm = LanguageManager.Instance.GetText("union", "unionconfirm");
        string m_CloseHint = LanguageManager.Instance.GetText("union", "dismisshint");
        string m_Hint1 = string.Format(LanguageManager.Instance.GetText("union", "confirmDismiss"), m_unionBaseInfo.unionName);
        // As with exit, DismissUnion is requested only when the dialog reports false.
        BoxManager.intance.CreateTextTipWithTitle(m_title, m_confirm, m_CloseHint, m_Hint1, (confirm) =>
        {
            if (!confirm)
            {
                UnionManager.Instance.DismissUnion(DismissBtnCallBack, null);
            }
        });
    }
    private void DismissBtnCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            Close();
            // The main page is looked up before the events are sent and closed after them. Unlike
            // exit, the old post is the constant 1 and RefreshAllUnionData is not called.
            UIPage mUnionMain = UIPageManager.Instance.GetPage("Union/UIUnionMainPage");
            SceneEvent_GrowTogic_GuildNameChange nameEvent = new SceneEvent_GrowTogic_GuildNameChange();
            nameEvent.newGuildName = string.Empty;
            nameEvent.oldGuildName = m_unionBaseInfo.unionName;
            SceneEventManager.SendEvent(nameEvent);
            SceneEvent_GrowTogic_GuildPostChange postEvent = new SceneEvent_GrowTogic_GuildPostChange();
            postEvent.newGuildPost = 100;
            postEvent.oldGuildPost = 1;
            SceneEventManager.SendEvent(postEvent);
            if (mUnionMain != null)
            {
                mUnionMain.Close();
            }
            ShopManager.Instance.UpdateGuildShopState(0);
        }
    }

    public void IpmessageBtnClick()
    {
        // The message box opens only when there is at least one message; it gets RefreshUnionInfo
        // so the count on this page can be reloaded.
        if (m_unionBaseInfo.messageNum > 0)
        {
            UIPageManager.Instance.OpenPage("Union/IPMessageBox", string.Empty, true);
            IPMessageBox mIPMessageBox = UIPageManager.Instance.GetPage("Union/IPMessageBox") as IPMessageBox;
            mIPMessageBox.InitCallBack(RefreshUnionInfo);
        }
        else
        {
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "messagenull"));
        }
    }

    public void UnionRuleClick()
    {
        UIPageManager.Instance.OpenPage("Union/UnionRuleBox", string.Empty, true);
    }

    public void ChangeUnionNameClick()
    {
        UIPageManager.Instance.OpenPage("Union/ChangeUnionName", string.Empty, true);
        // The rename page is fetched after opening and checked for null before its refresh
        // callback is set.
        ChangeunionName mChangeunion = UIPageManager.Instance.GetPage("Union/ChangeUnionName") as ChangeunionName;
        if (mChangeunion != null)
        {
            mChangeunion.InitCallBack(RefreshUnionInfo);
        }
    }

    /// <summary>
    /// Single entry point used by member rows, the icon change, the message box and the rename
    /// page; the response passes through OpenUnionInfoPage, which rebuilds the info screen and
    /// button states.
    /// </summary>
    public void RefreshUnionInfo()
    {
        UnionManager.Instance.OpenUnionInfoPage(OpenUnionInfoPage, null);
    }

    //获取公会基础信息
    private void GetInfoCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList mUnionInfo = extraObj as UnionBaseInfoList;
            // A unionId of 0 is treated as not being in a union: isInUnion is cleared and the main
            // union page is closed if it is open.
            if (mUnionInfo.unionId == 0)
            {
                isInUnion = false;
                UIPage mUnionMain = UIPageManager.Instance.GetPage("Union/UIUnionMainPage");
                if (mUnionMain != null)
                {
                    mUnionMain.Close();
                }
            }
            else
            {
                isInUnion = true;
            }
        }
    }
    /// <summary>
    /// Closes this page and, if open, the main union page as well.
    /// </summary>
    public void NotInUnionClose()
    {
        Close();
        UIPage mUnionMain = UIPageManager.Instance.GetPage("Union/UIUnionMainPage");
        if (mUnionMain != null)
        {
            mUnionMain.Close();
        }
    }
    /// <summary> 关闭页面 </summary>
    public void ClosePage()
    {
        //退出社团页面的时候刷新社团变化（出社团，被踢踢出界面）
        UnionManager.Instance.GetUnionInfo(GetInfoCallBack,null);
        if (isInUnion)
        {
            Close();
        }
        else
        {
            NotInUnionClose();
        }
        // The countdown is removed so it stops updating the label once the page is closed.
        TimerFactory.GetInstance().Remove(m_timerId);
    }
    private void OnDestroy()
    {
        // Removes the countdown when the object is destroyed, including when ClosePage was never
        // called.
        TimerFactory.GetInstance().Remove(m_timerId);
    }

    #endregion
}
