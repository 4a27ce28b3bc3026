/*
 * Drives the screen a player without a union uses to browse, search and page through unions, join
 * one quickly, or create one. The join list and the create panel share the page as two tabs.
 * OnTabChange stores the chosen ShowType, and RefreshShow switches between m_Screens[0] and
 * m_Screens[1]. Every list request goes through UnionManager.OpenUnionListPage with a page size of
 * 20 and lands in OpenSearchPage, which clears old cells and rebuilds the grid. m_PageIndex and
 * m_TotalIndex hold the paging state shared by the arrow, search and tab handlers. A successful
 * join or create announces the new guild name and post, closes this page and opens the union main
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

public class UIUnionPage : UITabTogglesPage
{
    protected override void DoOpen()
    {
        // m_type is reset before Init because Init hands it to both the toggles and the tab, so
        // the page always reopens on the join list.
        this.m_type = UIUnionPage.ShowType.JoinList;
        base.DoOpen();
        this.InitTopTab();
        this.Init(this.m_type);
    }

    private void InitTopTab()
    {
        var topBarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
        List<TopBar.TopType> topList = new List<TopBar.TopType>
        {
            TopBar.TopType.MONEY,
            TopBar.TopType.RUBY,
            TopBar.TopType.UnionCoin
        };
        topBarObj.GetComponent<TopBar>().Init(topList, 20f, TopBar.ShowType.NORMAL);
        UITools.AddChildAutoDepth(topBarObj, this.m_TopBar);
    }

    /// <summary>
    /// Fills every static caption from the "union" language table, refreshes the page counter and
    /// cost label, then sets up toggles and the tab. The enum value is used directly as the index:
    /// JoinList is 0 and CreatePanel is 1.
    /// </summary>
    public void Init(UIUnionPage.ShowType type)
    {
        int index = (int)type;
        this.m_Paiming.text = LanguageManager.Instance.GetText("union", "rank");
        this.m_UnionName.text = LanguageManager.Instance.GetText("union", "union");
        this.m_Num.text = LanguageManager.Instance.GetText("union", "Num");
        this.m_Limit.text = LanguageManager.Instance.GetText("union", "Limit");
        this.m_JoinLab.text = LanguageManager.Instance.GetText("union", "JoinFast");
        this.m_CreateLab.text = LanguageManager.Instance.GetText("union", "CreateUnion");
        this.m_NotFindLab.text = LanguageManager.Instance.GetText("union", "notFind");
        this.m_FindLab.text = LanguageManager.Instance.GetText("union", "Search");
        this.m_CreateLimit.text = LanguageManager.Instance.GetText("union", "LimitDesc");
        this.m_CreateName.text = LanguageManager.Instance.GetText("union", "UnionName");
        this.m_CreateInputName.text = LanguageManager.Instance.GetText("union", "FontLimit");
        this.m_CreateIconLab.text = LanguageManager.Instance.GetText("union", "UnionIcon");
        this.m_CreateCost.text = LanguageManager.Instance.GetText("union", "UnionCost");
        this.m_SearchLabel.text = LanguageManager.Instance.GetText("union", "nameorid");
        this.m_changeicon.text = LanguageManager.Instance.GetText("union", "changeicon");
        this.m_InputName.text = LanguageManager.Instance.GetText("union", "maxfont");
        // Before any non-empty list has arrived m_TotalIndex is 0, so the counter reads 0/0 rather
        // than 1/0.
        if (this.m_TotalIndex == 0)
        {
            this.m_PageLab.text = "0/0";
        }
        else
        {
            this.m_PageLab.text = this.m_PageIndex.ToString() + "/" + this.m_TotalIndex;
        }
        // The creation cost is read from config and shown in one color tag when the ruby balance
        // covers it and in another when it does not. CreateUnionBtn does not repeat this check.
        if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CostRubyByCreateUnion))
        {
            this.m_CreateCoin.text = "[9BACB7]" + ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CostRubyByCreateUnion) + "[-]";
        }
        else
        {
            this.m_CreateCoin.text = "[d54848]" + ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CostRubyByCreateUnion) + "[-]";
        }
        this.InitToggles(index);
        this.InitTabCell();
    }

    public void InitTabCell()
    {
        if (this.m_tab != null)
        {
            // Registers OnTabChange so each tab switch updates m_type and reloads the matching
            // screen.
            this.m_tab.Init((int)this.m_type, new UITab.TabChange(this.OnTabChange));
        }
    }

    public bool OnTabChange(int index)
    {
        this.m_type = (UIUnionPage.ShowType)index;
        this.RefreshShow();
        return true;
    }

    private void RefreshShow()
    {
        switch (this.m_type)
        {
        // Switching to the join list discards any search text and reloads page 1 of the unfiltered
        // list, using a null key, start 0 and count 20.
        case UIUnionPage.ShowType.JoinList:
            this.SearchKey.value = null;
            this.m_PageIndex = 1;
            UnionManager.Instance.OpenUnionListPage(null, 0, 20, new LogicDelegate(this.OpenSearchPage), null);
            this.m_Screens[0].gameObject.SetActive(true);
            this.m_Screens[1].gameObject.SetActive(false);
            break;
        // Only the screens swap here; join list cells stay in the grid until the next list
        // response clears them.
        case UIUnionPage.ShowType.CreatePanel:
            this.m_Screens[0].gameObject.SetActive(false);
            this.m_Screens[1].gameObject.SetActive(true);
            break;
        }
    }

    public void OnLeftBtnClick()
    {
        string searchKey = this.SearchKey.value;
        // Backward paging stops at page 1. The offset comes from the new page: going from page 3
        // to page 2 gives (2 - 1) * 20 = 20. The current search text is reused, so paging stays
        // inside the filtered results.
        if (this.m_PageIndex > 1)
        {
            this.m_PageIndex--;
            int startNum = (this.m_PageIndex - 1) * 20;
            UnionManager.Instance.OpenUnionListPage(searchKey, startNum, 20, new LogicDelegate(this.OpenSearchPage), null);
        }
    }

    public void OnRightBtnClick()
    {
        string searchKey = this.SearchKey.value;
        // Forward paging stops at m_TotalIndex, so it does nothing until a response has set a
        // total. From page 1 with 3 pages it moves to page 2 and requests start 20.
        if (this.m_PageIndex < this.m_TotalIndex)
        {
            this.m_PageIndex++;
            int startNum = (this.m_PageIndex - 1) * 20;
            UnionManager.Instance.OpenUnionListPage(searchKey, startNum, 20, new LogicDelegate(this.OpenSearchPage), null);
        }
    }

    public void OnClickSearchBtn()
    {
        string searchKey = this.SearchKey.value;
        // Only a null value skips the request; any new search starts again from page 1.
        if (searchKey != null)
        {
            this.m_PageIndex = 1;
            UnionManager.Instance.OpenUnionListPage(searchKey, 0, 20, new LogicDelegate(this.OpenSearchPage), null);
        }
    }

    public void OnClickChangeIcon()
    {
        global::UnionSelectIconBox unionSelectIconBox = UIPageManager.Instance.OpenPage("Union/UnionSelectIconBox", string.Empty, true) as global::UnionSelectIconBox;
        unionSelectIconBox.Init(1, new Void_Int(this.SetIconCallBack));
    }

    private void SetIconCallBack(int id)
    {
        // The chosen id is kept for CreateUnionBtn and mapped to a sprite by name: id 3 gives
        // banghui_icon_3. If the player never picks an icon, IconId stays 1.
        this.IconId = id;
        this.m_UnionIcon.spriteName = "banghui_icon_" + id;
    }

    public void OpenSearchPage(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            // Old cells are destroyed before the entry count is checked. An empty result therefore
            // leaves an empty grid with the not-found label shown, while m_TotalIndex and the page
            // counter keep their previous values.
            this.CleanRight();
            CysaVel.UnionManager.UnionList _unionList = extraObj as CysaVel.UnionManager.UnionList;
            if (_unionList.rankInfoList.Count != 0)
            {
                this.showSearchRightList(_unionList);
                this.startCount = _unionList.Start;
                this.m_TotalIndex = _unionList.TotalPage;
                this.m_PageLab.text = this.m_PageIndex + "/" + this.m_TotalIndex;
                this.m_NotFindLab.gameObject.SetActive(false);
            }
            else
            {
                this.m_NotFindLab.gameObject.SetActive(true);
            }
        }
    }

    public void OnClickFastBtn()
    {
        UnionManager.Instance.FastJoin(new LogicDelegate(this.FastJoinCallBack), null);
    }

    public void FastJoinCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList info = extraObj as UnionBaseInfoList;
            // When the server could not place the player, the page stays open and reloads the
            // first unfiltered page instead.
            if (info.isFastSuccess)
            {
                // The scene events announce the new guild name with an empty old name, and the
                // BANGZHONG post with 100 passed as the old post.
                SceneEvent_GrowTogic_GuildNameChange nameEvent = new SceneEvent_GrowTogic_GuildNameChange();
                nameEvent.newGuildName = info.unionName;
                nameEvent.oldGuildName = string.Empty;
                SceneEventManager.SendEvent(nameEvent);
                SceneEvent_GrowTogic_GuildPostChange postEvent = new SceneEvent_GrowTogic_GuildPostChange();
                postEvent.newGuildPost = (int)DictUnionPositionNameEnum.BANGZHONG;
                postEvent.oldGuildPost = 100;
                SceneEventManager.SendEvent(postEvent);
                // This page closes before the main page opens. The following union info request
                // updates the current player's stored union id, post and name through
                // GetBaseInfoCallBack.
                this.Close();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "joinsuccess"));
                UIPageManager.Instance.OpenPage("Union/UIUnionMainPage", string.Empty, true);
                UnionManager.Instance.GetUnionInfo(new LogicDelegate(this.GetBaseInfoCallBack), null);
                UnionManager.Instance.RefreshAllUnionData();
            }
            else
            {
                UnionManager.Instance.OpenUnionListPage(null, 0, 20, new LogicDelegate(this.OpenSearchPage), null);
            }
        }
    }

    private void GetBaseInfoCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList info = extraObj as UnionBaseInfoList;
            if (info != null)
            {
                // The post type enum is stored as its int value alongside the id and name.
                UserManager.Instance.CurPlayer.UpdateUnionData(info.unionId, (int)info.type, info.unionName);
            }
        }
    }

    /// <summary>
    /// Cells are built synchronously up to MAX_INIT_NUM (20). From the 21st entry the loop stops
    /// and hands the rest to SearchDelayToAdd, which spreads them over later frames. A full server
    /// page of 20 fits entirely in the synchronous part. The scroll view and grid are reset after
    /// the loop either way, so the cells are laid out from the top.
    /// </summary>
    private void showSearchRightList(CysaVel.UnionManager.UnionList info)
    {
        List<UnionRankInfoData> list = info.rankInfoList;
        for (int i = 0; i < list.Count; i++)
        {
            if (i > MAX_INIT_NUM - 1)
            {
                this.ResetSearchScrollAndGrid();
                this.m_loadCoroutine = base.StartCoroutine(this.SearchDelayToAdd(list, i));
                break;
            }
            GameObject contentObj = UnityEngine.Object.Instantiate<GameObject>(this.m_contentObj);
            if (contentObj != null)
            {
                this.AddSearchToGrid(list[i], contentObj);
            }
        }
        this.ResetSearchScrollAndGrid();
    }

    private void AddSearchToGrid(UnionRankInfoData rankInfo, GameObject contentObj)
    {
        UITools.AddChildSafe(contentObj.gameObject, this.grid.gameObject);
        contentObj.SetActive(true);
        // myUnionCell only ever refers to the last cell built. Each cell receives BackBtnClick so
        // it can close this page.
        this.myUnionCell = contentObj.GetComponent<UIUnionCell>();
        this.myUnionCell.SetDataInfo(rankInfo, new Void_Void(this.BackBtnClick));
        this.contentList.Add(contentObj);
    }

    private void ResetSearchScrollAndGrid()
    {
        this.m_JoinScroll.GetComponent<UIScrollView>().ResetPosition();
        this.grid.GetComponent<UIGrid>().Reposition();
        this.grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Adds the remaining cells from index i and yields after every GROUP_LOAD_NUM (5) cells, so
    /// Unity resumes on the next frame. For example, 12 leftover entries take three batches of 5, 5
    /// and 2. addCount is a field, so a partial count left from an earlier run carries into the
    /// next one.
    /// </summary>
    private IEnumerator SearchDelayToAdd(List<UnionRankInfoData> list, int i)
    {
        for (int j = i; j < list.Count; j++)
        {
            GameObject contentObj = UnityEngine.Object.Instantiate<GameObject>(this.m_contentObj);
            if (contentObj != null)
            {
                this.addCount++;
                UITools.AddChildSafe(contentObj.gameObject, this.grid.gameObject);
                contentObj.SetActive(true);
                this.myUnionCell = contentObj.GetComponent<UIUnionCell>();
                this.myUnionCell.SetDataInfo(list[j], new Void_Void(this.BackBtnClick));
                this.contentList.Add(contentObj);
                if (this.addCount >= GROUP_LOAD_NUM)
                {
                    this.addCount = 0;
                    this.ResetSearchScrollAndGrid();
                    yield return j;
                }
            }
        }
        this.ResetSearchScrollAndGrid();
        yield return null;
    }

    public void CreateUnionBtn()
    {
        // Sends the typed name and the icon chosen in SetIconCallBack; the server's reply decides
        // whether creation succeeds.
        string name = this.UnionName.value;
        UnionManager.Instance.CreateUnion(name, this.IconId, new LogicDelegate(this.CreateUnionCallBack), null);
    }

    public void CreateUnionCallBack(int errorCode, object extraObj, object customObj)
    {
        if (errorCode == 0)
        {
            UnionBaseInfoList info = extraObj as UnionBaseInfoList;
            // m_baseInfoList keeps the returned base info. The creator is announced with the
            // BANGZHU post, unlike the BANGZHONG post sent after a fast join.
            this.m_baseInfoList = info.baseList;
            SceneEvent_GrowTogic_GuildNameChange nameEvent = new SceneEvent_GrowTogic_GuildNameChange();
            nameEvent.newGuildName = info.unionName;
            nameEvent.oldGuildName = string.Empty;
            SceneEventManager.SendEvent(nameEvent);
            SceneEvent_GrowTogic_GuildPostChange postEvent = new SceneEvent_GrowTogic_GuildPostChange();
            postEvent.newGuildPost = (int)DictUnionPositionNameEnum.BANGZHU;
            postEvent.oldGuildPost = 100;
            SceneEventManager.SendEvent(postEvent);
            this.Close();
            UnionManager.Instance.GetUnionInfo(new LogicDelegate(this.GetBaseInfoCallBack), null);
            UIPageManager.Instance.OpenPage("Union/UIUnionMainPage", string.Empty, true);
        }
    }

    public void BackBtnClick()
    {
        this.Close();
    }

    /// <summary>
    /// DestroyImmediate removes each cell within the same frame, so the grid is empty before
    /// OpenSearchPage parents new cells in the same callback. The list is then cleared to match.
    /// </summary>
    private void CleanRight()
    {
        foreach (GameObject contentObj in this.contentList)
        {
            UnityEngine.Object.DestroyImmediate(contentObj.gameObject);
        }
        this.contentList.Clear();
    }

    public UIWidget m_TopBar;

    public UIButton m_JoinBtn;

    public UIButton m_CreaeBtn;

    public UIButton m_FindBtn;

    public UIButton m_FindJoin;

    public UIButton m_RightBtn;

    public UIButton m_LeftBtn;

    public UIScrollView m_JoinScroll;

    public UITab m_tab;

    public UISprite m_UnionIcon;

    public UIInput SearchKey;

    public UIInput UnionName;

    public GameObject[] m_Screens;

    public UIGrid grid;

    public GameObject m_contentObj;

    public UILabel m_Paiming;

    public UILabel m_UnionName;

    public UILabel m_Num;

    public UILabel m_Limit;

    public UILabel m_SearchLabel;

    public UILabel m_InputName;

    public UILabel m_CreateLimit;

    public UILabel m_CreateName;

    public UILabel m_CreateInputName;

    public UILabel m_CreateIconLab;

    public UILabel m_CreateCost;

    public UILabel m_CreateCoin;

    public UILabel m_changeicon;

    public UILabel m_JoinLab;

    public UILabel m_CreateLab;

    public UILabel m_NotFindLab;

    public UILabel m_FindLab;

    public UILabel m_PageLab;

    /// <summary>
    /// Number of cells built in one frame before the rest move to the coroutine.
    /// </summary>
    private const int MAX_INIT_NUM = 20;

    /// <summary>
    /// Number of cells SearchDelayToAdd adds before yielding a frame.
    /// </summary>
    private const int GROUP_LOAD_NUM = 5;

    /// <summary>
    /// Total page count from the last non-empty list response, or 0 until one arrives.
    /// </summary>
    private int m_TotalIndex;

    private List<GameObject> contentList = new List<GameObject>();

    /// <summary>
    /// Current page, counted from 1; the request offset is (m_PageIndex - 1) * 20.
    /// </summary>
    private int m_PageIndex = 1;

    private int startCount;

    private UIUnionPage.ShowType m_type;

    private Coroutine m_loadCoroutine;

    private UIUnionCell myUnionCell;

    private int addCount;

    private int IconId = 1;

    private CysaVel.PB.UnionBaseInfo m_baseInfoList = new CysaVel.PB.UnionBaseInfo();

    /// <summary>
    /// Values double as tab and toggle indexes; COUNT has no screen of its own in RefreshShow.
    /// </summary>
    public enum ShowType
    {
        JoinList,
        CreatePanel,
        COUNT
    }
}
