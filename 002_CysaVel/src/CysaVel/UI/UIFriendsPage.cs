/*
 * Drives a six-tab friends screen: a left column of tab buttons and a right area that shows one
 * list per tab, filled from server replies. InitRightFrame maps a tab index to a FriendsManager
 * request, and each reply callback clears the right rows with CleanRight, rebuilds them and writes
 * a count into the bottom label. Long lists get their first 25 rows at once and the rest five per
 * frame from a coroutine, which is stopped whenever another tab loads. Rows and id lists built
 * during loading are what the one-key buttons later send, so those buttons act on the list that
 * was last filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CysaVel.PB;

namespace CysaVel.UI
{
/// <summary>
/// 聊天好友界面
/// </summary>
    public class UIFriendsPage : UIPage
    {
        /// <summary>
        /// Rows built at once before the rest move to a coroutine: indices 0 to 24 are built
        /// directly, so a list of 37 starts its coroutine at index 25.
        /// </summary>
        private const int MAX_INIT_NUM = 25;
        /// <summary>
        /// Rows added per frame by the loader coroutines; for 37 rows the coroutine adds 25-29,
        /// waits, adds 30-34, waits, then adds 35-36 and lays out the grid a final time.
        /// </summary>
        private const int GROUP_LOAD_NUM = 5;
        public UIWidget m_TopBar;
        public UITable m_tabTypeTable;     
        public GameObject m_tabBtn;
        public UIScrollView scrollView;
        public UIGrid grid;            
        /// <summary>
        /// Template row cloned for every list item on every tab; the FriendsListContent on each
        /// clone is set up differently per tab.
        /// </summary>
        public GameObject m_contentObj;
        public UIScrollView m_rightScrollView;
        public UIGrid m_rightGrid;
        public UILabel m_bottomLabelText;
        public UILabel m_bottomLabelNum;
        public GameObject m_friendsBottomBtn;
        public GameObject m_addBottomBtn;
        public GameObject m_applyBottomBtn;
        public GameObject m_enemyBottomBtn;
        public GameObject m_badListBottomBtn;
        public GameObject m_powerPageBottomBtn;
        /// <summary>
        /// m_frame1 holds the right list used by tabs 0 and 2-5, and m_frame2 holds the search list
        /// of tab 1; each open callback switches one on and the other off.
        /// </summary>
        public GameObject m_frame1;
        public GameObject m_frame2;
        public UIScrollView m_frame2ScrollView;
        public UIGrid m_frame2Grid;
        public UILabel m_searchTitle;
        public UIInput m_inputText;
        public UILabel m_searchLb;
        public UILabel m_oneKeyGetBtnText;
        public UILabel m_oneKeySendBtnText;
        public UILabel m_oneKeyChangeBtnText;
        public UILabel m_oneKeyApplyBtnText;
        public UILabel m_oneKeyAgreeBtnText;
        public UILabel m_oneKeyRefuseBtnText;
        public UILabel m_oneKeyDeleteBtnText;
        public UILabel m_oneKeyRemoveBtnText;
        /// <summary>
        /// Component of the row most recently set up; each new row overwrites it, so it is only a
        /// temporary.
        /// </summary>
        private FriendsListContent myFriendItemDelegate;
        /// <summary>
        /// Tab buttons in index order, so tabList[i] is tab i.
        /// </summary>
        private List<GameObject> tabList = new List<GameObject>();
        /// <summary>
        /// Every row now on the right, in build order; CleanRight destroys and empties it, and
        /// RemoveApplyContent and DeleteOneBadList index into it by row position.
        /// </summary>
        private List<GameObject> contentList = new List<GameObject>();
        /// <summary>
        /// Index of the tab whose list is shown, or -1 before any has loaded; InitRightFrame
        /// compares against it to skip reloading the same tab.
        /// </summary>
        private int m_curFrame;
        private string m_searchText;
        /// <summary>
        /// Sprite names for each tab's two looks; index i here, in tabOffPics and in tabList is tab
        /// i, and the length of tabOnPics sets how many tabs are built, so both arrays must stay
        /// the same length.
        /// </summary>
        private string[] tabOnPics = { "haoyou_txt_haoyouliebiao1", "haoyou_txt_tianjiahaoyou1", "haoyou_txt_chenqingliebiao1", "haoyou_txt_chouren1", 
                                  "haoyou_txt_heimingdan1", "haoyou_txt_lingqutuli1" };
        private string[] tabOffPics = { "haoyou_txt_haoyouliebiao2", "haoyou_txt_tianjiahaoyou2", "haoyou_txt_chenqingliebiao2", "haoyou_txt_chouren2",
                                        "haoyou_txt_heimingdan2", "haoyou_txt_lingqutuli2" };
        /// <summary>
        /// Friends list passed in by OutOpen and shown once in place of a server request when
        /// m_openType is 1.
        /// </summary>
        private FriendsManager.FriendsListInfo outOpenInfo = new FriendsManager.FriendsListInfo();
        /// <summary>
        /// Background row loader of the current tab; kept so InitRightFrame can stop it before
        /// another tab fills the grid.
        /// </summary>
        private Coroutine m_loadCoroutine;
        /// <summary>
        /// Read from the openType option: 0 makes DoOpen build the tabs itself, any other value
        /// leaves that to OutOpen.
        /// </summary>
        private int m_openType;
        /// <summary>
        /// Set by OutOpen and cleared by the first InitRightFrame call that uses outOpenInfo.
        /// </summary>
        private bool m_firstOpen;
        public enum OutOpenSource { Common, Chat }
        private OutOpenSource m_openSource = OutOpenSource.Common;
        public GameObject widget;
        /// <summary>
        /// Friend count and cap from the last friends list; the search tab shows them and passes
        /// them to each row, and onOneKeyApplyBtn refuses when curNum has reached maxNum.
        /// </summary>
        private int curNum;
        private int maxNum;
        /// <summary>
        /// Rows added since the last batch pause; shared by every loader coroutine and reset to 0
        /// whenever a tab loads.
        /// </summary>
        private int addCount;

        /// <summary>
        /// Friend ids whose powerFromMeState is 0 and their rows, in matching order; the one-key
        /// send button sends these ids and disables these rows.
        /// </summary>
        private List<long> m_friendsSendList = new List<long>();
        private List<GameObject> m_sendBtnList = new List<GameObject>();
        /// <summary>
        /// Friend ids whose powerToMeState is 2 and their rows, in matching order; the one-key get
        /// button sends these ids.
        /// </summary>
        private List<long> m_friendsGetList = new List<long>();
        private List<GameObject> m_getBtnList = new List<GameObject>();
        /// <summary>
        /// Apply ids in row order; an entry becomes -1 when its row is removed, so later indices
        /// stay aligned with the rows and the one-key agree or refuse buttons skip it.
        /// </summary>
        private List<long> m_applyList = new List<long> ();
        /// <summary>
        /// Pending apply count behind the bottom label; static, so it is shared by every instance
        /// of this page.
        /// </summary>
        private static int applyNum;
        /// <summary>
        /// Player ids of the search results now shown, used by the one-key apply and change
        /// buttons.
        /// </summary>
        private List<long> addList = new List<long>();
        /// <summary>
        /// Reused request buffer for the one-key get and send buttons; SetGetBtnDis reads its Count
        /// when the reply arrives, so it must not change while a get request is pending.
        /// </summary>
        private List<long> friendsIdList = new List<long>();
        private List<FriendApplyInfo> m_allAddList = new List<FriendApplyInfo>();
        private List<FriendApprovalInfo> appList = new List<FriendApprovalInfo>();
        /// <summary>
        /// Enemy cap kept as text so RemoveEnemyList can show 0 against it.
        /// </summary>
        private string maxEnemyNum;

        private string badListmaxNum;
        /// <summary>
        /// Blacklist size, static and lowered by DeleteOneBadList so the label follows single
        /// removals.
        /// </summary>
        private static int badListcurNum;
        /// <summary>
        /// Claims left, shown as m_lastGetNum/m_powerMaxNum; m_downNum counts single claims made
        /// through BtmTextDown and is added back in SetGetBtnDis.
        /// </summary>
        private int m_lastGetNum;
        /// <summary>
        /// Number of rows that could be claimed when the power tab loaded; BtmTextDown lowers it
        /// and hides the red tip once it reaches 0.
        /// </summary>
        private int m_powerListCount;
        private int m_powerMaxNum;
        private int m_downNum;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Resetting to -1 makes the first tab request always load, even if this page instance
            // was open before.
            m_curFrame = -1;
            // A non-empty options map must hold openType as an integer string, or the lookup or
            // int.Parse throws.
            if (m_options.Count != 0)
            {
                m_openType = int.Parse(m_options["openType"]);
            }
            InitTopTab();
            // Only type 0 builds the tabs here; other types wait for OutOpen, which builds them
            // instead.
            if (m_openType == 0)
            {
                InitTabList();
            }
        }

        /// <summary>
        /// Opens the page on a friends list the caller already has; with m_openType 1 the first tab
        /// load shows this info instead of asking the server, and source Chat makes Close return to
        /// the chat page.
        /// </summary>
        public void OutOpen(FriendsManager.FriendsListInfo info, OutOpenSource source = OutOpenSource.Common)
        {
            m_firstOpen = true;
            this.outOpenInfo = info;
            m_openSource = source;
            // The fields above are set first because InitTabList selects and opens tab 0 right
            // away.
            InitTabList();
        }

        /// <summary>
        /// Builds the page header with this page's close callbacks, attaches it under widget, then
        /// puts a currency bar showing MONEY and RUBY inside the header's m_topbarRoot.
        /// </summary>
        private void InitTopTab()
        {
            GameObject topbarObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopBar = topbarObj.GetComponent<PageTopBar>();
            pageTopBar.Init("haoyou_txt_haoyou", this, Close, ClosePagesRetainBottom, null);

            UITools.AddChild(topbarObj, widget);
            pageTopBar.SetAnchorByParent();

            GameObject topBarObj = UITools.CreatObj("UI/Part/UITopBar/TopBar");
            List<TopBar.TopType> typelist = new List<TopBar.TopType>()
            {
                TopBar.TopType.MONEY,
                TopBar.TopType.RUBY
            };
            topBarObj.GetComponent<TopBar>().Init(typelist);
            UITools.AddChildAutoDepth(topBarObj, pageTopBar.m_topbarRoot);
        }

        private void InitTabList()
        {
            // Clones m_tabBtn once per entry in tabOnPics under the left grid, names each clone by
            // its index and hands it its two sprites, its index and this page.
            for (int i = 0; i < tabOnPics.Length; i++)
            {
                GameObject tabObj = Instantiate(m_tabBtn);
                if (tabObj != null)
                {
                    // Parenting through the transform property keeps the world placement, so local
                    // position, scale and rotation are reset right after.
                    tabObj.transform.parent = grid.transform;
                    tabObj.SetActive(true);
                    tabObj.transform.localPosition = Vector3.zero;
                    tabObj.transform.localScale = Vector3.one;
                    tabObj.transform.localEulerAngles = Vector3.zero;
                    tabObj.transform.name = i.ToString();
                    tabObj.GetComponent<FriendsTab>().setTabTextPic(tabOnPics[i], tabOffPics[i], i);
                    tabObj.GetComponent<FriendsTab>().SetParentObj(this);
                    tabList.Add(tabObj);
                }
            }
            // Scrolls to the start and lays out the grid now and again on its next update, since
            // the clones were just added.
            scrollView.GetComponent<UIScrollView>().ResetPosition();
            grid.GetComponent<UIGrid>().Reposition();
            grid.GetComponent<UIGrid>().repositionNow = true;

            // Selects tab 0 and opens it with its index string; if no clone was built, tabList is
            // empty and this indexing throws.
            tabList[0].GetComponent<UIToggle>().Set(true);
            tabList[0].GetComponent<FriendsTab>().openTab("0");
        }

        public void InitRightFrame(int type, int flag = -1)
        {
            // Loads tab type 0-5 by asking FriendsManager and letting the matching Open...Page
            // callback build the rows; flag -1 is a normal tab switch, any other value forces a
            // reload of the same tab, as UpdateList and UpdateSearchList do by passing m_curFrame.
            if (flag == -1)
            {
                // Repeated clicks on the tab already shown do nothing.
                if (m_curFrame == type)
                {
                    return;
                }

                // First load after OutOpen with m_openType 1: builds the friends rows and friends
                // count from outOpenInfo without a server call; m_firstOpen is cleared so every
                // later load goes to the server.
                if (m_openType == 1 && m_firstOpen)
                {
                    m_firstOpen = false;
                    m_curFrame = type;
                    CleanRight();
                    m_frame1.SetActive(true);
                    m_frame2.SetActive(false);
                    showRightList(outOpenInfo);
                    curNum = outOpenInfo.m_friendRelationInfo.Count;
                    maxNum = outOpenInfo.m_friendsMaxNum;
                    string num = curNum + "/" + maxNum;
                    SetBottomLabel(LanguageManager.Instance.GetText("Friends", "friendsNum"), num);
                    setBottomBtnType(type);
                    return;
                }
            }
            // Stops the previous tab's loader so it cannot keep adding its rows into the grid the
            // new tab is about to fill.
            if (m_loadCoroutine != null)
            {
                base.StopCoroutine(m_loadCoroutine);
                m_loadCoroutine = null;
            }

            // Resets the batch counter so the next loader pauses after its first five rows.
            addCount = 0;
            // Set before the request so rows built in the reply are tagged with this tab.
            m_curFrame = type;
            if (type == 1)
            {
                m_searchTitle.text = LanguageManager.Instance.GetText("Friends", "searchText");
                FriendsManager.Instance().OpenSearchPage(OpenSearchPage);
            }
            else
            {
                switch (type)
                {
                    case 0:
                        FriendsManager.Instance().FirstOpenPage(OpenFriendsPage);
                        break;
                    case 2:
                        // With accepting friends turned off no request is sent and the apply label
                        // shows 0.
                        if (BaseSetDataManager.Instance.IsOpenAcceptFriend)
                        {
                            FriendsManager.Instance().OpenApplyPage(OpenApplyPage);
                        }
                        else
                        {
                            SetBottomLabel(LanguageManager.Instance.GetText("Friends", "applyNum"), "0");
                        }
                        break;
                    case 3:
                        FriendsManager.Instance().OpenEnemyPage(OpenEnemyPage);
                        break;
                    case 4:
                        FriendsManager.Instance().OpenBadListPage(OpenBadListPage);
                        break;
                    case 5:
                        FriendsManager.Instance().OpenGetPowerPage(OpenPowerPage);
                        break;
                }
            }

            // Bottom buttons switch right away, before any reply arrives.
            setBottomBtnType(type);
        }

        public void OpenFriendsPage(int errorCode, object extraObj, object customObj)
        {
            // Reply for tab 0: on error code 0 the rows are replaced by the friends list and the
            // label shows count against cap, e.g. 12 friends of 50 shows 12/50; any other code
            // leaves the page unchanged.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(true);
                m_frame2.SetActive(false);
                FriendsManager.FriendsListInfo info = extraObj as FriendsManager.FriendsListInfo;
                showRightList(info);

                // curNum and maxNum are kept for the search tab and for the one-key apply check.
                curNum = info.m_friendRelationInfo.Count;
                maxNum = info.m_friendsMaxNum;
                string num = curNum + "/" + maxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "friendsNum"), num);
            }
        }
        // 关系界面刷新
        private void showRightList(FriendsManager.FriendsListInfo info)
        {
            // Builds friend rows with online players first, each group in the order received; e.g.
            // [A offline, B online, C offline] becomes B, A, C. The send and get lists are cleared
            // first so they describe only these rows.
            m_friendsSendList.Clear();
            m_friendsGetList.Clear();
            m_sendBtnList.Clear();
            m_getBtnList.Clear();
            List<CysaVel.PB.FriendRelationInfo> sortList = new List<CysaVel.PB.FriendRelationInfo>();
            List<CysaVel.PB.FriendRelationInfo> onlineList = new List<CysaVel.PB.FriendRelationInfo>();
            List<CysaVel.PB.FriendRelationInfo> offlineList = new List<CysaVel.PB.FriendRelationInfo>();
            foreach (var item in info.m_friendRelationInfo)
            {
                if (item.playerInfo.online)
                {
                    onlineList.Add(item);
                }
                else
                {
                    offlineList.Add(item);
                }
            }
            sortList.AddRange(onlineList);
            sortList.AddRange(offlineList);
            for (int i = 0; i < sortList.Count; i++)
            {
                // i reaches 25 on the 26th row: lay out what exists, hand the rest from index i to
                // the coroutine and leave the loop.
                if (i > MAX_INIT_NUM - 1)
                {
                    ResetScrollAndGrid();
                    // StartCoroutine runs the loader until its first pause before returning, so
                    // five more rows exist when the loop breaks.
                    m_loadCoroutine = StartCoroutine(DelayToAdd(sortList, i));
                    break;
                }
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    AddToGrid(sortList[i], contentObj);
                }
            }
            // Runs for short lists and also after the hand-off, laying out the rows built so far.
            ResetScrollAndGrid();
        }

        private void ResetScrollAndGrid()
        {
            // Scrolls the right list back to its start and lays out the grid now and again on the
            // grid's next update; called after each batch so new rows get placed.
            m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
            m_rightGrid.GetComponent<UIGrid>().Reposition();
            m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        private void AddToGrid(CysaVel.PB.FriendRelationInfo list, GameObject contentObj)
        {
            // Attaches one friend row, wires its m_updateList to UpdateList so the row can reload
            // the current tab, and files its id into the send list, the get list, both or neither.
            UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
            myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
            myFriendItemDelegate.m_updateList = UpdateList;
            myFriendItemDelegate.GetInfo(list, m_curFrame);
            contentList.Add(contentObj);
            if (list.powerFromMeState == 0)
            {
                m_friendsSendList.Add(list.friendId);
                m_sendBtnList.Add(contentObj);
            }
            if (list.powerToMeState == 2)
            {
                m_friendsGetList.Add(list.friendId);
                m_getBtnList.Add(contentObj);
            }
        }

        private IEnumerator DelayToAdd(List<CysaVel.PB.FriendRelationInfo> list, int i)
        {
            // Builds friend rows from index i to the end the way AddToGrid does, pausing after
            // every GROUP_LOAD_NUM rows; yielding an int makes Unity resume the loop on the next
            // frame.
            for (int j = i; j < list.Count; j++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    addCount++;
                    UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
                    myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
                    myFriendItemDelegate.m_updateList = UpdateList;
                    myFriendItemDelegate.GetInfo(list[j], m_curFrame);
                    contentList.Add(contentObj);
                    if (list[j].powerFromMeState == 0)
                    {
                        m_friendsSendList.Add(list[j].friendId);
                        m_sendBtnList.Add(contentObj);
                    }
                    if (list[j].powerToMeState == 2)
                    {
                        m_friendsGetList.Add(list[j].friendId);
                        m_getBtnList.Add(contentObj);
                    }
                    if (addCount >= GROUP_LOAD_NUM)
                    {
                        addCount = 0;
                        ResetScrollAndGrid();
                        yield return j;
                    }
                }
            }
            // A final layout for the last partial batch, e.g. rows 35-36 of 37.
            ResetScrollAndGrid();
            yield return null;
        }

        public void OpenApplyPage(int errorCode, object extraObj, object customObj)
        {
            // Reply for tab 2: rebuilds the apply rows and stores their count in the static
            // applyNum that single removals lower.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(true);
                m_frame2.SetActive(false);
                FriendsManager.FriendsApplyList info = extraObj as FriendsManager.FriendsApplyList;
                showApplyRightList(info);
                applyNum = info.m_applyList.Count;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "applyNum"), info.m_applyList.Count.ToString());
            }
        }
        // 申请界面初始化
        private void showApplyRightList(FriendsManager.FriendsApplyList info)
        {
            // The index passed to each row is its position in m_applyList and in contentList,
            // which CleanRight emptied before this call; RemoveApplyContent takes such an index.
            List<LogFriendApply> list = info.m_applyList;
            m_applyList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                if (i > MAX_INIT_NUM - 1)
                {
                    ResetScrollAndGrid();
                    m_loadCoroutine = StartCoroutine(ApplyDelayToAdd(list, i));
                    break;
                }
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    AddApplyToGrid(list[i], contentObj, i);
                }
            }
            ResetScrollAndGrid();
        }

        private void AddApplyToGrid(LogFriendApply list, GameObject contentObj, int i)
        {
            // Unlike friend rows, apply rows get no reload callback; they receive this page's
            // GameObject and their index instead.
            UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
            contentObj.SetActive(true);
            contentObj.GetComponent<FriendsListContent>().GetApplyInfo(list.player, list.friendApplyId, list.applyTime,
                                                                       list.applyContent, m_curFrame, gameObject, i);
            contentList.Add(contentObj);
            m_applyList.Add(list.friendApplyId);
        }

        private IEnumerator ApplyDelayToAdd(List<LogFriendApply> list, int i)
        {
            // Continues the apply list from index i in batches of five, passing each row its own
            // index j so positions stay aligned with m_applyList.
            for (int j = i; j < list.Count; j++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    addCount++;
                    UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
                    contentObj.SetActive(true);
                    contentObj.GetComponent<FriendsListContent>().GetApplyInfo(list[j].player, list[j].friendApplyId, list[j].applyTime,
                                                                               list[j].applyContent, m_curFrame, gameObject, j);
                    contentList.Add(contentObj);
                    m_applyList.Add(list[j].friendApplyId);
                    if (addCount >= GROUP_LOAD_NUM)
                    {
                        addCount = 0;
                        ResetScrollAndGrid();
                        yield return j;
                    }
                }
            }
            ResetScrollAndGrid();
            yield return null;
        }

        public void RemoveApplyContent(int index)
        {
            // Removes one apply row by position: the row object is destroyed, its id slot becomes
            // -1 rather than being removed so later indices still match, and the count and label
            // drop by one.
            Destroy(contentList[index]);
            m_applyList[index] = -1;
            ApplyNumDeleteOne();
            ResetScrollAndGrid();
        }

        public void OpenSearchPage(int errorCode, object extraObj, object customObj)
        {
            // The search label is set and the error code logged even when the request failed.
            m_searchLb.text = LanguageManager.Instance.GetText("Friends", "search");
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("search error id" + errorCode);
            }

            // Reply for tab 1 and for searches: on success the list moves to m_frame2, the input
            // is cleared and the label shows the friend count from the last friends load, e.g.
            // 12/50, or 0/0 if no friends list has loaded yet.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(false);
                m_frame2.SetActive(true);
                m_inputText.value = string.Empty;
                FriendsManager.FriendsSearchList info = extraObj as FriendsManager.FriendsSearchList;
                showSearchRightList(info);
                string num = curNum + "/" + maxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "friendsNum"), num);
            }
        }

        private void showSearchRightList(FriendsManager.FriendsSearchList info)
        {
            // Same 25-then-batches scheme as the friend list, but on the search grid in m_frame2;
            // addList is rebuilt so it holds only the result ids shown.
            List<PlayerSimpleInfo> list = info.m_SearchList;
            addList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                if (i > MAX_INIT_NUM - 1)
                {
                    ResetSearchScrollAndGrid();
                    m_loadCoroutine = StartCoroutine(SearchDelayToAdd(list, i));
                    break;
                }
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    AddSearchToGrid(list[i], contentObj);
                }
            }
            ResetSearchScrollAndGrid();
        }

        private void ResetSearchScrollAndGrid()
        {
            // Search-grid counterpart of ResetScrollAndGrid.
            m_frame2ScrollView.GetComponent<UIScrollView>().ResetPosition();
            m_frame2Grid.GetComponent<UIGrid>().Reposition();
            m_frame2Grid.GetComponent<UIGrid>().repositionNow = true;
        }

        private void AddSearchToGrid(PlayerSimpleInfo list, GameObject contentObj)
        {
            // Each search row receives curNum and maxNum along with the player, plus the reload
            // callback.
            UITools.AddChildSafe(contentObj.gameObject, m_frame2Grid.gameObject);
            contentObj.SetActive(true);
            myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
            myFriendItemDelegate.m_updateList = UpdateList;
            myFriendItemDelegate.GetRecommendInfo(list, m_curFrame, curNum, maxNum);
            contentList.Add(contentObj);
            addList.Add(list.playerId);
        }

        private IEnumerator SearchDelayToAdd(List<PlayerSimpleInfo> list, int i)
        {
            // Continues the search results from index i in batches of five, adding each result id
            // to addList as its row is built.
            for (int j = i; j < list.Count; j++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    addCount++;
                    UITools.AddChildSafe(contentObj.gameObject, m_frame2Grid.gameObject);
                    contentObj.SetActive(true);
                    myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
                    myFriendItemDelegate.m_updateList = UpdateList;
                    myFriendItemDelegate.GetRecommendInfo(list[j], m_curFrame, curNum, maxNum);
                    contentList.Add(contentObj);
                    addList.Add(list[j].playerId);
                    if (addCount >= GROUP_LOAD_NUM)
                    {
                        addCount = 0;
                        ResetSearchScrollAndGrid();
                        yield return j;
                    }
                }
            }
            ResetSearchScrollAndGrid();
            yield return null;
        }
        public void OpenEnemyPage(int errorCode, object extraObj, object customObj)
        {
            // Reply for tab 3: shows enemy count against the cap, e.g. 3/20, and keeps the cap
            // text for RemoveEnemyList.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(true);
                m_frame2.SetActive(false);
                FriendsManager.EnemyList info = extraObj as FriendsManager.EnemyList;
                showEnemyRightList(info);
                string num = info.m_enemyList.Count.ToString();
                maxEnemyNum = info.m_maxNum.ToString();
                string num_str = num + "/" + maxEnemyNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "energy"), num_str);
            }
        }
        // 仇人界面初始化渲染
        private void showEnemyRightList(FriendsManager.EnemyList info)
        {
            // Enemy rows use the same batching as DelayToAdd.
            List<FeudRelationInfo> list = info.m_enemyList;
            for (int i = 0; i < list.Count; i++)
            {
                if (i > MAX_INIT_NUM - 1)
                {
                    ResetScrollAndGrid();
                    m_loadCoroutine = StartCoroutine(EnemyDelayToAdd(list, i));
                    break;
                }
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    AddEnemyToGrid(list[i], contentObj);
                }
            }
            ResetScrollAndGrid();
        }

        private void AddEnemyToGrid(FeudRelationInfo list, GameObject contentObj)
        {
            // Enemy rows get two callbacks: UpdateList to reload the tab, and RefreshCurPage to
            // only re-lay out the grid.
            UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
            contentObj.SetActive(true);
            contentObj.GetComponent<FriendsListContent>().GetEnemyInfo(list, m_curFrame);
            myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
            myFriendItemDelegate.m_updateList = UpdateList;
            myFriendItemDelegate.m_updateCurPage = RefreshCurPage;
            contentList.Add(contentObj);
        }

        private IEnumerator EnemyDelayToAdd(List<FeudRelationInfo> list, int i)
        {
            // Continues the enemy list from index i in batches of five with the same two callbacks
            // per row.
            for (int j = i; j < list.Count; j++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    addCount++;
                    UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
                    contentObj.SetActive(true);
                    contentObj.GetComponent<FriendsListContent>().GetEnemyInfo(list[j], m_curFrame);
                    myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
                    myFriendItemDelegate.m_updateList = UpdateList;
                    myFriendItemDelegate.m_updateCurPage = RefreshCurPage;
                    contentList.Add(contentObj);
                    if (addCount >= GROUP_LOAD_NUM)
                    {
                        addCount = 0;
                        ResetScrollAndGrid();
                        yield return j;
                    }
                }
            }
            ResetScrollAndGrid();
            yield return null;
        }

        public void OpenBadListPage(int errorCode, object extraObj, object customObj)
        {
            // Reply for tab 4: the count goes into the static badListcurNum so DeleteOneBadList
            // can lower it, e.g. 5/30 becomes 4/30 after one removal.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(true);
                m_frame2.SetActive(false);
                FriendsManager.BadListInfo info = extraObj as FriendsManager.BadListInfo;
                showBadListRightList(info);
                string num = info.m_badList.Count.ToString();
                badListcurNum = info.m_badList.Count;
                badListmaxNum = info.m_maxNum.ToString();
                string num_str = num + "/" + badListmaxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "badList"), num_str);
            }
        }

        private void showBadListRightList(FriendsManager.BadListInfo info)
        {
            // Rows receive their index and this page's GameObject; DeleteOneBadList takes that
            // index into contentList.
            List<BlackListInfo> list = info.m_badList;
            for (int i = 0; i < list.Count; i++)
            {
                if (i > MAX_INIT_NUM - 1)
                {
                    ResetScrollAndGrid();
                    m_loadCoroutine = StartCoroutine(BadDelayToAdd(list, i));
                    break;
                }
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    AddBadToGrid(list[i], contentObj, i);
                }
            }
            ResetScrollAndGrid();
        }

        private void ResetBadScrollAndGrid()
        {
            // Same steps as ResetScrollAndGrid on the right list.
            m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
            m_rightGrid.GetComponent<UIGrid>().Reposition();
            m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        private void AddBadToGrid(BlackListInfo list, GameObject contentObj, int i)
        {
            UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
            contentObj.SetActive(true);
            contentObj.GetComponent<FriendsListContent>().GetBadListInfo(list, m_curFrame, i, gameObject);
            contentList.Add(contentObj);
        }

        private IEnumerator BadDelayToAdd(List<BlackListInfo> list, int i)
        {
            // Continues the blacklist from index i in batches of five, passing each row its own
            // index j.
            for (int j = i; j < list.Count; j++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    addCount++;
                    UITools.AddChildSafe(contentObj.gameObject, m_rightGrid.gameObject);
                    contentObj.SetActive(true);
                    contentObj.GetComponent<FriendsListContent>().GetBadListInfo(list[j], m_curFrame, j, gameObject);
                    contentList.Add(contentObj);
                    if (addCount >= GROUP_LOAD_NUM)
                    {
                        addCount = 0;
                        ResetScrollAndGrid();
                        yield return j;
                    }
                }
            }
            ResetScrollAndGrid();
            yield return null;
        }

        public void DeleteOneBadList(int index)
        {
            // Destroys the row at that position in contentList and lowers the shown count; the
            // static counter is not clamped, so each call must match one real removal.
            Destroy(contentList[index]);
            badListcurNum--;
            string num = badListcurNum + "/" + badListmaxNum;
            SetBottomLabel(LanguageManager.Instance.GetText("Friends", "badList"), num);
            ResetScrollAndGrid();
        }

        public void OpenPowerPage(int errorCode, object extraObj, object customObj)
        {
            // Reply for tab 5: the label shows claims left as max minus used, e.g. m_maxNum 20 and
            // m_curNum 5 shows 15/20.
            if (errorCode == 0)
            {
                CleanRight();
                m_frame1.SetActive(true);
                m_frame2.SetActive(false);
                FriendsManager.GetPowerInfo info = extraObj as FriendsManager.GetPowerInfo;
                showPowerRightList(info);
                m_powerMaxNum = info.m_maxNum;
                m_lastGetNum = m_powerMaxNum - info.m_curNum;
                string num = m_lastGetNum + "/" + m_powerMaxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "kelingcishu"), num);
            }
        }
        // 体力界面初始化渲染
        private void showPowerRightList(FriendsManager.GetPowerInfo info)
        {
            // Builds every power row at once with no batching, so nothing here depends on
            // m_loadCoroutine; the send and get lists are refilled from these rows.
            m_friendsSendList.Clear();
            m_friendsGetList.Clear();
            m_sendBtnList.Clear();
            m_getBtnList.Clear();
            m_powerListCount = 0;
            List<FriendRelationInfo> list = info.m_powerList;
            // m_onceNum is passed through unchanged to each row.
            int onceNum = info.m_onceNum;
            for (int i = 0; i < list.Count; i++)
            {
                GameObject contentObj = Instantiate(m_contentObj);
                if (contentObj != null)
                {
                    // Parented through the transform property, so local position, scale and
                    // rotation are reset afterwards as in InitTabList.
                    contentObj.transform.parent = m_rightGrid.transform;
                    contentObj.SetActive(true);
                    contentObj.transform.localPosition = Vector3.zero;
                    contentObj.transform.localScale = Vector3.one;
                    contentObj.transform.localEulerAngles = Vector3.zero;
                    
                    myFriendItemDelegate = contentObj.GetComponent<FriendsListContent>();
                    myFriendItemDelegate.m_updateList = UpdateList;
                    myFriendItemDelegate.GetPowerInfo(list[i], m_curFrame, onceNum, gameObject);
                    contentList.Add(contentObj);
                    if (list[i].powerFromMeState == 0)
                    {
                        m_friendsSendList.Add(list[i].friendId);
                        m_sendBtnList.Add(contentObj);
                    }
                    if (list[i].powerToMeState == 2)
                    {
                        m_friendsGetList.Add(list[i].friendId);
                        m_getBtnList.Add(contentObj);
                    }
                   
                }
            }
            m_powerListCount = m_friendsGetList.Count; //体力状态可领取的个数
            m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
            m_rightGrid.GetComponent<UIGrid>().Reposition();
            m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        public void SetBottomLabel(string name, string num)
        {
            // Writes a caption and its count text; every tab callback and counter update goes
            // through here.
            m_bottomLabelText.text = name;
            m_bottomLabelNum.text = num;
        }

        private void setBottomBtnType(int type)
        {
            // Shows only the bottom button group of this tab type and sets its localized captions;
            // a type outside 0-5 changes nothing.
            switch (type)
            {
                case 0:
                    ShowBottomBtn(true, false, false, false, false, false);
                    m_oneKeySendBtnText.text = LanguageManager.Instance.GetText("Friends", "oneKeySend");
                    break;
                case 1:
                    ShowBottomBtn(false, true, false, false, false, false);
                    m_oneKeyChangeBtnText.text = LanguageManager.Instance.GetText("Friends", "change");
                    m_oneKeyApplyBtnText.text = LanguageManager.Instance.GetText("Friends", "oneKeyApply");
                    break;
                case 2:
                    ShowBottomBtn(false, false, true, false, false, false);
                    m_oneKeyAgreeBtnText.text = LanguageManager.Instance.GetText("Friends", "allAgree");
                    m_oneKeyRefuseBtnText.text = LanguageManager.Instance.GetText("Friends", "allRefuse");
                    break;
                case 3:
                    ShowBottomBtn(false, false, false, true, false, false);
                    m_oneKeyRemoveBtnText.text = LanguageManager.Instance.GetText("Friends", "oneKeyClean");
                    break;
                case 4:
                    ShowBottomBtn(false, false, false, false, true, false);
                    m_oneKeyDeleteBtnText.text = LanguageManager.Instance.GetText("Friends", "oneKeyDelete");
                    break;
                case 5:
                    ShowBottomBtn(false, false, false, false, false, true);
                    m_oneKeyGetBtnText.text = LanguageManager.Instance.GetText("Friends", "oneKeyGet");
                    break;
            }
        }

        public void ShowBottomBtn(bool show1, bool show2, bool show3, bool show4, bool show5, bool show6)
        {
            // Arguments map in order to the friends, add, apply, enemy, blacklist and power button
            // groups.
            m_friendsBottomBtn.SetActive(show1);
            m_addBottomBtn.SetActive(show2);
            m_applyBottomBtn.SetActive(show3);
            m_enemyBottomBtn.SetActive(show4);
            m_badListBottomBtn.SetActive(show5);
            m_powerPageBottomBtn.SetActive(show6);
        }

        // 关系界面一键按钮
        public void onOneKeyGetBtn()
        {
            // Copies m_friendsGetList into the reused buffer; with at least one id and the VIP
            // right granted, all are claimed in one request, otherwise a VIP-level notice is shown
            // and nothing is sent. An empty list does nothing.
            friendsIdList.Clear();
            foreach (var item in m_friendsGetList)
            {
                friendsIdList.Add(item);
            }
            if (friendsIdList.Count > 0)
            {
                bool curRight = VipManager.Instance.GetVipRight_BoolValue(DictVipRightEnum.OpenOneKeyGetPower);
                if (curRight)
                {
                    FriendsManager.Instance().ReceiveFriendsPower(friendsIdList, SetGetBtnDis);
                }
                else
                {
                    AttentionManager.AttentionVipLvIsNotEnough();
                }
            }
        }
        // 关系界面一键按钮
        public void onOneKeySendBtn()
        {
            // Same flow as the get button for the ids in m_friendsSendList, checked against the
            // give-power VIP right.
            friendsIdList.Clear();
            foreach (var item in m_friendsSendList)
            {
                friendsIdList.Add(item);
            }
            if (friendsIdList.Count > 0)
            {
                bool curRight = VipManager.Instance.GetVipRight_BoolValue(DictVipRightEnum.OpenOneKeyGivePower);
                if (curRight)
                {
                    FriendsManager.Instance().GiveFriendsPower(friendsIdList, SetSendBtnDis);
                }
                else
                {
                    AttentionManager.AttentionVipLvIsNotEnough();
                }
            }
        }

        public void SetSendBtnDis(int errorCode, object extraObj, object customObj)
        {
            // On success disables the send button on every row recorded in m_sendBtnList; the id
            // list itself is left as it is.
            if (errorCode == 0)
            {
                foreach (var item in m_sendBtnList)
                {
                    item.GetComponent<FriendsListContent>().SetSendDisable();
                }
            }
        }

        public void SetGetBtnDis(int errorCode, object extraObj, object customObj)
        {
            // On success disables the get button on every recorded row and recomputes the claims
            // left.
            if (errorCode == 0)
            {
                foreach (var item in m_getBtnList)
                {
                    item.GetComponent<FriendsListContent>().SetGetDisable();
                }
                // E.g. 10 left, 4 ids sent and 2 single claims made earlier gives 10 - 4 + 2 = 8;
                // a negative result is shown as 0.
                int num = m_lastGetNum - friendsIdList.Count + m_downNum;
                if (num < 0)
                {
                    num = 0;
                }
                // The red tip is hidden and the get list emptied, so a second press sends nothing
                // until the tab reloads.
                TipRedManager.Instance.SetFriendsPowerTipRedState(TipRedState.Hide);
                m_lastGetNum = num;
                string num_str = num + "/" + m_powerMaxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "kelingcishu"), num_str);
                m_friendsGetList.Clear();
            }
        }

        public void BtmTextDown()
        {
            // Accounts for one claim: the claimable-row count and the claims left each fall by
            // one, the latter clamped at 0, and m_downNum records it for SetGetBtnDis. The red tip
            // hides when no claimable rows or no claims remain, e.g. 1 claim left becomes 0/20 and
            // hides it.
            m_powerListCount--;
            m_downNum++;
            int num = m_lastGetNum - 1;
            if (num < 0)
            {
                num = 0;
            }
            if (m_powerListCount <= 0 || num == 0)
            {
                TipRedManager.Instance.SetFriendsPowerTipRedState(TipRedState.Hide);  
            }
            m_lastGetNum = num;
            string num_str = num + "/" + m_powerMaxNum;
            SetBottomLabel(LanguageManager.Instance.GetText("Friends", "kelingcishu"), num_str);
        }
        // 申请界面一键按钮
        public void onOneKeyApplyBtn()
        {
            // Applying to all search results is refused when the friend count has reached the cap,
            // e.g. 50/50.
            if (curNum >= maxNum)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "friendsFull"));
                return;
            }

            // Each shown search result becomes one request with an empty message; with no results
            // nothing is sent.
            m_allAddList.Clear();
            foreach (var item in addList)
            {
                FriendApplyInfo one = new FriendApplyInfo();
                one.playerId = item;
                one.sendContent = string.Empty;
                m_allAddList.Add(one);
            }
            if (m_allAddList.Count > 0)
            {
                FriendsManager.Instance().OnSendApply(m_allAddList, setBtnDisable);
            }
        }

        public void setBtnDisable(int errorCode, object extraObj, object customObj)
        {
            // On success disables the add button on every row in contentList, which on the search
            // tab are all the result rows.
            if (errorCode == 0)
            {
                foreach(var item in contentList)
                {
                    item.GetComponent<FriendsListContent>().AddBtnSetDisable();
                }
            }
        }

        public void onChangeBtn()
        {
            // Sends the shown result ids and, on success, UpdateSearchList reloads the search tab;
            // with no results nothing is sent.
            if (addList.Count > 0)
            {
                FriendsManager.Instance().OnChangeAll(addList, UpdateSearchList);
            }
        }

        public void UpdateSearchList(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogMsg("refresh page" + m_curFrame);
                }
                // Passing m_curFrame as the flag skips the same-tab check so the tab is requested
                // again.
                InitRightFrame(m_curFrame, m_curFrame);
            }
        }

        public void onOneKeyRefuseBtn()
        {
            // Builds one decision with state 0 for each apply id not marked -1, zeroes the count
            // and label before the reply and sends them; with no live ids nothing happens.
            appList.Clear();
            foreach(var item in m_applyList)
            {
                if (item != -1)
                {
                    FriendApprovalInfo one = new FriendApprovalInfo();
                    one.friendApplyId = item;
                    one.state = 0;
                    appList.Add(one);
                }
            }
            if (appList.Count > 0)
            {
                applyNum = 0;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "applyNum"), "0");
                FriendsManager.Instance().ApplyFriends(appList, RemoveAllApply);
            }
        }
        public void onOneKeyAgreeBtn()
        {
            // Same as the refuse button, but each decision carries state 1.
            appList.Clear();
            foreach (var item in m_applyList)
            {
                if (item != -1)
                {
                    FriendApprovalInfo one = new FriendApprovalInfo();
                    one.friendApplyId = item;
                    one.state = 1;
                    appList.Add(one);
                }
            }
            if (appList.Count > 0)
            {
                applyNum = 0;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "applyNum"), "0");
                FriendsManager.Instance().ApplyFriends(appList, RemoveAllApply);
            }
        }
        public void RemoveAllApply(int errorCode, object extraObj, object customObj)
        {
            // On success destroys all rows, forgets the apply ids and hides the apply red tip; the
            // label was already zeroed by the button.
            if (errorCode == 0)
            {
                CleanRight();
                m_applyList.Clear();
                TipRedManager.Instance.SetFriendsApplyTipRedState(TipRedState.Hide);
            }
        }

        public void onOneKeyRemoveBtn()
        {
            // Asks to clear every enemy; the rows are removed only in RemoveEnemyList on success.
            FriendsManager.Instance().RemoveAllEnemy(RemoveEnemyList);
        }

        public void RemoveEnemyList(int errorCode, object extraObj, object customObj)
        {
            // Shows 0 against the cap kept in maxEnemyNum, then empties and re-lays out the right
            // list.
            if (errorCode == 0)
            {
                string num = "0" + "/" + maxEnemyNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "energy"), num);
                CleanRight();
                m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
                m_rightGrid.GetComponent<UIGrid>().Reposition();
                m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
            }
        }

        public void onOneKeyDeleteBtn()
        {
            // Asks to clear the blacklist; the rows are removed only in CleanBadList on success.
            FriendsManager.Instance().CleanBadList(CleanBadList);
        }

        public void CleanBadList(int errorCode, object extraObj, object customObj)
        {
            // Shows 0 against the cap kept in badListmaxNum, then empties and re-lays out the
            // right list.
            if (errorCode == 0)
            {
                string num = "0" + "/" + badListmaxNum;
                SetBottomLabel(LanguageManager.Instance.GetText("Friends", "badList"), num);
                CleanRight();
                m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
                m_rightGrid.GetComponent<UIGrid>().Reposition();
                m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
            }
        }

        // 查看界面搜索
        public void onSearchBtn()
        {
            // Checks the input before searching: empty input shows a prompt, all-digit input
            // longer than 19 characters or above 2^63 - 1 is refused as too long, and anything
            // else is sent with OpenSearchPage as the reply handler.
            m_searchText = m_inputText.value;
            if (m_searchText == string.Empty)
            {
                if (Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogMsg("search string can't be null");
                }
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "searchText"));
                return;
            }

            if (IsTextAllNumber())
            {
                // Up to 18 digits always stays below 2^63 - 1, so no range check is needed.
                if (m_searchText.Length < 19)
                {
                    if (Debug.logger.logEnabled)
                    {
                        LogFact.Inst().LogMsg("search string:" + m_searchText);
                    }
                    CleanRight();
                    FriendsManager.Instance().OnSearchBtnClick(m_searchText, OpenSearchPage);
                }
                else
                {
                    if (m_searchText.Length > 19)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "tooLong"));
                        return;
                    }
                    // Exactly 19 digits is at most 9999999999999999999, which ulong holds, so the
                    // parse cannot overflow before the compare; e.g. 9223372036854775808 is
                    // refused and 9223372036854775807 is searched.
                    ulong SearchLong = ulong.Parse(m_searchText);
                    // 2^63 is exact as a double, so this is 9223372036854775807, the largest long.
                    ulong maxLong = (ulong)Math.Pow(2d, 63d) - 1;

                    if (SearchLong > maxLong)
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "tooLong"));
                        return;
                    }
                    if (Debug.logger.logEnabled)
                    {
                        LogFact.Inst().LogMsg("search string:" + m_searchText);
                    }
                    CleanRight();
                    FriendsManager.Instance().OnSearchBtnClick(m_searchText, OpenSearchPage);
                     
                }
            }
            else
            {
                // Text that is not all digits is searched as given.
                if (Debug.logger.logEnabled)
                {
                    LogFact.Inst().LogMsg("search string:" + m_searchText);
                }
                CleanRight();
                FriendsManager.Instance().OnSearchBtnClick(m_searchText, OpenSearchPage);
            }
            
        }

        public bool IsTextAllNumber()
        {
            // True when m_searchText is one or more digits and nothing else, e.g. 12345 but not
            // 12a45.
            if (Regex.IsMatch(m_searchText, @"^\d+$"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void UpdateList()
        {
            // Row callback: reloads the current tab from the server, bypassing the same-tab check.
            InitRightFrame(m_curFrame, m_curFrame);
        }

        public void RefreshCurPage()
        {
            // Only re-lays out the right list, with no request.
            m_rightScrollView.GetComponent<UIScrollView>().ResetPosition();
            m_rightGrid.GetComponent<UIGrid>().Reposition();
            m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
        }

        public override void Close()
        {
            base.Close();
            // After closing, a page opened from chat reopens the chat page with its tab option;
            // the returned page is not used further.
            if (m_openSource == OutOpenSource.Chat)
            {
                UIChatPage page = UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=5") as UIChatPage;
            }
        }
        public void OnClose()
        {
            Close();
        }

        private void CleanRight()
        {
            // DestroyImmediate removes the rows at once, so a grid layout in the same frame no
            // longer counts them, and clearing contentList keeps its indices valid for the next
            // list. The running loader is not stopped here; InitRightFrame does that before a new
            // tab loads.
            foreach (var item in contentList)
            {
                DestroyImmediate(item.gameObject);
            }
            contentList.Clear();
        }

        private void CleanLeft()
        {
            // Destroys every tab button at once and empties tabList.
            foreach (var item in tabList)
            {
                DestroyImmediate(item.gameObject);
            }
            tabList.Clear();
        }

        private void ApplyNumDeleteOne()
        {
            // Lowers applyNum by one without going below 0, hides the apply red tip once it is 0
            // and shows the new count, e.g. 1 becomes 0 and hides the tip.
            if (applyNum > 0)
            {
                applyNum--;
            }
            if (applyNum == 0)
            {
                   TipRedManager.Instance.SetFriendsApplyTipRedState(TipRedState.Hide);  
            }
            SetBottomLabel(LanguageManager.Instance.GetText("Friends", "applyNum"), applyNum.ToString());
        }
    }
}
