/*
 * Runs the seven-day activity page: a countdown to the event's end, five day tabs, one top tab per
 * target type of the chosen day, and task rows for the chosen type. Opening requests progress from
 * SevenDayManager, and Init rebuilds the day tabs. Picking a day groups that day's table rows by
 * type in topTabNumDic, with dicKeyList mapping each top tab index to its key. Picking a top tab
 * clones m_content into rows. m_baseInfo's claimed and claimable id lists drive row states and red
 * dots, and rows report claims back through SetBaseInfoList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
namespace CysaVel.UI
{
    public class SevenDayPage : UIPage
    {
        public UILabel m_activityLab;
        public UILabel m_activityLastTime;

        public GameObject m_leftTab;
        public GameObject m_topTab;
        public GameObject m_content;
        public UIScrollView m_leftScroll;
        public UIGrid m_leftGrid;
        public UIScrollView m_topScroll;
        public UIGrid m_topGrid;
        public UIScrollView m_rightScroll;
        public UIGrid m_rightGrid;

        public GameObject m_leftObj;
        public GameObject m_rightObj;


        private List<GameObject> m_leftTabList = new List<GameObject>();
        private List<GameObject> m_topTabList = new List<GameObject>();

        private List<SevenDayManager.SevenDayCellInfo> cellInfoList = new List<SevenDayManager.SevenDayCellInfo>();
        /// <summary>
        /// topTab序列
        /// </summary>
        public List<int> dicKeyList = new List<int>();
        /// <summary>
        /// Rows of the selected day keyed by target type. Top tab i shows the rows stored under
        /// dicKeyList[i].
        /// </summary>
        private Dictionary<int, List<SevenDayManager.SevenDayCellInfo>> topTabNumDic = new Dictionary<int, List<SevenDayManager.SevenDayCellInfo>>();
        private List<GameObject> m_centerList = new List<GameObject>();
        private List<SevenDayManager.SevenDayCellInfo> finalInfo = new List<SevenDayManager.SevenDayCellInfo>();

        private SevenDayManager.SevenDayBaseInfo m_baseInfo = new SevenDayManager.SevenDayBaseInfo();

        private bool sendMessage;
        /// <summary>
        /// isSend makes the expiry event fire only once per page instance.
        /// </summary>
        private bool isSend;

        private int m_curLeft;
        private int m_curTop;
        private int m_today;
        private long m_endTime;
        private long m_lastTime;


        /// <summary>
        /// Lets the first OnClickLeftTab call after the day tabs are rebuilt bypass the same-tab
        /// and locked-day checks.
        /// </summary>
        private bool firstOpen = true;

        #region 倒计时
        void Update()
        {
            // m_endTime stays 0 until Init has run, so the countdown is idle before the first
            // server reply.
            if (m_endTime > 0)
            {
                long now = ServerTimerTool.ServerUtcNow;
                if (now < m_endTime)
                {
                    m_lastTime = m_endTime - now;
                }
                else
                {
                    m_lastTime = 0;
                }
                SetTimeLab();

                // When the end time passes, SEvt_UI_HomePageSevenDay is sent once. isSend is never
                // reset within the page, so later frames only keep the label at zero.
                if (m_lastTime <= 0 && !isSend)
                {
                    sendMessage = true;
                    isSend = true;

                    SEvt_UI_HomePageSevenDay sendEvtSuccess = new SEvt_UI_HomePageSevenDay();
                    SceneEventManager.SendEvent(sendEvtSuccess);
                }
            }
        }

        private void SetTimeLab()
        {
            // m_lastTime is in milliseconds. For example, 93,784,000 gives 1 day, hour 02, minute
            // 03 and second 04, shown as 1 followed by the day word and 02:03:04.
            long day = m_lastTime / 86400000;
            long hour = (m_lastTime % 86400000) / 3600000;
            string hourStr = hour.ToString();
            if (hour < 10)
                hourStr = "0" + hourStr;
            long miniute = (m_lastTime % 3600000) / 60000;
            string miniuteStr = miniute.ToString();
            if (miniute < 10)
                miniuteStr = "0" + miniuteStr;
            long second = (m_lastTime % (60000)) / 1000;
            string second1Str = second.ToString();
            if (second < 10)
                second1Str = "0" + second;

            m_activityLastTime.text = day + LanguageManager.Instance.GetText("CommonLangue", "day")
                + hourStr + ":" + miniuteStr + ":" + second1Str;
        }
        #endregion

        #region 打开关闭        
        protected override void DoOpen()
        {
            base.DoOpen();

            // When no row template is assigned, the list row prefab is loaded and parented under
            // the page, and InitCenter clones it for every task row.
            if (m_content == null)
            {
                m_content = UITools.CreatObj("UI/Pages/SevenDay/SevenDayListContent");
                UITools.AddChild(m_content, gameObject);
            }
            // A page opened while isOutOpen is true sends no request, and the flag is cleared
            // either way.
            if (!SevenDayManager.isOutOpen)
            {
                // Both selections are reset to -1 so that the tab clicks that follow are not
                // treated as repeats.
                m_curLeft = -1;
                m_curTop = -1;
                SendMsg();
            }
            SevenDayManager.isOutOpen = false;

        }
        

        public override void DoClose()
        {
            base.DoClose();
        }      

        /// <summary>
        /// 前端请求当前界面信息
        /// </summary>
        public void SendMsg()
        {
            SevenDayManager.Instance().OpenPage(OpenActivityPage, null); 
        }

        public void OpenActivityPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                SevenDayManager.SevenDayBaseInfo info = extraObj as SevenDayManager.SevenDayBaseInfo;
                Init(info);
            }
        }
        #endregion

        #region 初始化界面
        public void Init(SevenDayManager.SevenDayBaseInfo info)
        {
            this.gameObject.transform.localPosition = new Vector3(0, 0, 500);
            m_baseInfo = info;
            m_endTime = info.endTime;
            m_today = m_baseInfo.curDay;
            // The day is capped at 5 because only five day tabs exist. InitLeftTab indexes them
            // with m_today - 1, so curDay must be at least 1.
            if (m_today > 5)
            {
                m_today = 5;
            }
            m_activityLab.text = LanguageManager.Instance.GetText("sevenDay", "endTime");
            m_leftObj.SetActive(true);
            m_rightObj.SetActive(true);
            InitLeftTab();
            UpdateLeftRedTip();
        }

        public void InitLeftTab()
        {
            // Old day tabs are destroyed immediately so the grid does not lay them out together
            // with the new ones.
            foreach (var old in m_leftTabList)
            {
                GameObject.DestroyImmediate(old.gameObject);
            }
            m_leftTabList.Clear();

            // The day tabs are built new each time after removing the old ones, and the object
            // name holds the zero-based index.
            for (int i = 0; i < 5; i++)
            {
                GameObject obj = (GameObject)GameObject.Instantiate(m_leftTab);
                UITools.AddChildSafe(obj.gameObject, m_leftGrid.gameObject);
                obj.name = i.ToString();
                string str = "day" + (i + 1).ToString();
                obj.GetComponent<SevenDayLeftTab>().InitTab(LanguageManager.Instance.GetText("sevenDay", str));
                obj.GetComponent<SevenDayLeftTab>().SetParentObj(this);
                m_leftTabList.Add(obj);
            }
            m_leftScroll.GetComponent<UIScrollView>().ResetPosition();
            m_leftGrid.GetComponent<UIGrid>().Reposition();
            m_leftGrid.GetComponent<UIGrid>().repositionNow = true;
            // firstOpen is set before today's tab is selected, because m_curLeft already equals
            // that index and would otherwise make OnClickLeftTab return early.
            firstOpen = true;
            m_leftTabList[m_today - 1].GetComponent<UIToggle>().Set(true);
            m_curLeft = m_today - 1;
            m_leftTabList[m_today - 1].GetComponent<SevenDayLeftTab>().openLeftTab(m_curLeft.ToString());
        }

        public void InitRightTopTab(int num)
        {                 
            cellInfoList.Clear();
            topTabNumDic.Clear();
            dicKeyList.Clear();

            // The first pass collects the distinct target types of day num + 1 as keys, where num
            // is the zero-based tab index.
            foreach (var id in DictDataManager.Instance.dictSevenTarget.Dict.Values)
            {
                if (id.openDay == num + 1)
                {
                    if (!topTabNumDic.ContainsKey(id.targetType))
                    {
                        topTabNumDic.Add(id.targetType, new List<SevenDayManager.SevenDayCellInfo>());
                    }
                }
            }

            // dicKeyList copies the keys in the dictionary's own order, which is the same order
            // ClearTop walks to build and name the top tabs, so tab index i maps to dicKeyList[i].
            dicKeyList.AddRange(topTabNumDic.Keys);
            foreach (var info in DictDataManager.Instance.dictSevenTarget.Dict.Values)
            {
                if (info.openDay == num + 1)
                {
                    SevenDayManager.SevenDayCellInfo cellInfo = new SevenDayManager.SevenDayCellInfo();
                    cellInfo.m_cellId = info.id;
                    cellInfo.m_type = info.targetType;
                    cellInfo.target1 = info.target1;
                    cellInfo.target2 = info.target2;
                    cellInfo.target3 = info.target3;
                    cellInfo.des = info.desc;
                    // The reward text holds entries separated by '|', each being class id, object
                    // id and count separated by ','. For example, 2,1001,5|1,3,100 yields two
                    // rewards, and an entry with fewer than three numbers throws.
                    string[] rewardStr = info.reward.Split('|');
                    char[] c = new char[] { ',' };
                    foreach (var re in rewardStr)
                    {
                        string[] r = re.Split(c);
                        cellInfo.m_items.Add(new Reward(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2])));
                    }
                    topTabNumDic[info.targetType].Add(cellInfo);
                }
            }
            // num + 1 is passed so ClearTop builds its label keys with the one-based day.
            StartCoroutine(ClearTop(num + 1));
        }

        IEnumerator ClearTop(int num)
        {
            m_topGrid.gameObject.SetActive(true);
            int tabNum = 1;
            // Labels come from keys such as day3Tab2 for the second type of day 3, and each tab's
            // name holds its zero-based index.
            foreach (var aa in topTabNumDic)
            {
                GameObject obj = (GameObject)GameObject.Instantiate(m_topTab);
                UITools.AddChildSafe(obj.gameObject, m_topGrid.gameObject);
                obj.name = (tabNum - 1).ToString();
                string str = "day" + (num).ToString() + "Tab" + tabNum.ToString();
                obj.GetComponent<SevenDayTopTab>().InitTab(LanguageManager.Instance.GetText("sevenDay", str));
                obj.GetComponent<SevenDayTopTab>().SetParentObj(this);
                m_topTabList.Add(obj);
                tabNum++;
            }
            m_topScroll.GetComponent<UIScrollView>().ResetPosition();
            m_topGrid.GetComponent<UIGrid>().Reposition();
            m_topGrid.GetComponent<UIGrid>().repositionNow = true;

            // Selecting the first tab needs at least one target type for the day. openTopTab("0")
            // reaches OnClickTop(0), which builds the rows because OnClickLeftTab set m_curTop to
            // -1.
            m_topTabList[0].GetComponent<UIToggle>().Set(true);
            m_topTabList[0].GetComponent<SevenDayTopTab>().openTopTab("0");
            UpdateTopRedTip();
            // All the work above runs inside the StartCoroutine call itself, before this first
            // yield.
            yield return 0;
        }

        public void InitCenter(int num)
        {
            foreach (var obj in m_centerList)
            {
                GameObject.DestroyImmediate(obj.gameObject);
            }
            m_centerList.Clear();
            // num is a top tab index and is mapped to a target type through dicKeyList.
            foreach (var info in topTabNumDic[dicKeyList[num]])
            {
                GameObject obj = (GameObject)GameObject.Instantiate(m_content);
                UITools.AddChildSafe(obj.gameObject, m_rightGrid.gameObject);
                int type;
                // Claimed is checked before claimable, so an id in both lists shows as claimed.
                // The values 2, 1 and 0 are the states that SevenDayListContent.SetBtn handles.
                if (m_baseInfo.hadGetIdList.Contains(info.m_cellId))
                {
                    type = 2;
                }
                else if (m_baseInfo.canGetIdList.Contains(info.m_cellId))
                {
                    type = 1;
                }
                else
                {
                    type = 0;
                }
                obj.GetComponent<SevenDayListContent>().Init(info, type,m_rightScroll);
                obj.AddComponent<UIDragScrollView>().scrollView = m_rightScroll;
                // After a claim, the row calls SetBaseInfoList with its id.
                obj.GetComponent<SevenDayListContent>().m_update = SetBaseInfoList;
                m_centerList.Add(obj);
            }

            m_rightScroll.GetComponent<UIScrollView>().ResetPosition();

            m_rightGrid.GetComponent<UIGrid>().Reposition();
            m_rightGrid.GetComponent<UIGrid>().repositionNow = true;
        }
        #endregion

        #region 点击回调
        public void OnClickLeftTab(int index)
        {
            if (firstOpen)
            {
                firstOpen = false;
            }
            else
            {
                if (m_curLeft == index) { return; }
                // A day past m_today is locked. With m_today 3, clicking index 3 (day 4) shows the
                // hint with 4 and re-selects the current tab.
                if (index + 1 > m_today)
                {
                    string hint = string.Format(LanguageManager.Instance.GetText("sevenDay", "openDay"), index + 1);
                    BoxManager.intance.CreatPopMsgBox(hint);
                    m_leftTabList[m_curLeft].GetComponent<UIToggle>().Set(true);
                    return;
                }
            }
            ClearTopAndCenter();
            m_curLeft = index;
            // Resetting m_curTop lets the new day's first top tab build its rows.
            m_curTop = -1;

            InitRightTopTab(m_curLeft);
        }

        public void OnClickTop(int index)
        {
            // Clicking the active top tab does nothing.
            if (m_curTop == index) {return;}
            m_curTop = index;
            InitCenter(index);
        }

        /// <summary>
        /// 点击终极奖励
        /// </summary>
        public void OnClickFinalBtn()
        {
            finalInfo.Clear();
            foreach (var info in DictDataManager.Instance.dictSevenTarget.Dict.Values)
            {
                // Rows with target type 12 are gathered from the whole table, whatever their day.
                if (info.targetType == 12)
                {
                    SevenDayManager.SevenDayCellInfo cellInfo = new SevenDayManager.SevenDayCellInfo();
                    cellInfo.m_cellId = info.id;
                    cellInfo.m_type = info.targetType;
                    cellInfo.target1 = info.target1;
                    cellInfo.target2 = info.target2;
                    cellInfo.target3 = info.target3;
                    cellInfo.des = info.desc;
                    string[] rewardStr = info.reward.Split('|');
                    char[] c = new char[] { ',' };
                    foreach (var re in rewardStr)
                    {
                        string[] r = re.Split(c);
                        cellInfo.m_items.Add(new Reward(int.Parse(r[0]), int.Parse(r[1]), int.Parse(r[2])));
                    }
                    finalInfo.Add(cellInfo);
                }
            }
            dicKeyList.AddRange(topTabNumDic.Keys);
            // Claimed plus claimable ids count as completed tasks, and this count is passed with
            // the server's total to the final reward page.
            int totalNum = m_baseInfo.hadGetIdList.Count + m_baseInfo.canGetIdList.Count;
            SevenDayFinalPage page = UIPageManager.Instance.OpenPage("SevenDay/SevenDayFinal", string.Empty, true) as SevenDayFinalPage;
            page.SetData(totalNum, m_baseInfo.totalNum, m_baseInfo.isFinalGet, m_baseInfo.endTime, finalInfo);
        }

        /// <summary>
        /// 更新红点
        /// </summary>
        /// <param name="cellId"></param>
        public void SetBaseInfoList(int cellId)
        {
            // Moves the id from claimable to claimed, so the red dots reflect the claim without a
            // new server request.
            m_baseInfo.hadGetIdList.Add(cellId);
            m_baseInfo.canGetIdList.Remove(cellId);
            UpdateLeftRedTip();
            UpdateTopRedTip();
        }
        #endregion

        #region 清除其他
        public void ClearTopAndCenter()
        {
            // Both grids and lists are cleared before a new day is built, so stale top tabs and
            // rows do not stay in the lists that the red dots and InitCenter iterate.
            UITools.CleanParentChlid(m_topGrid.gameObject);
            m_topTabList.Clear();
            UITools.CleanParentChlid(m_rightGrid.gameObject);
            m_centerList.Clear();
        }
        #endregion

        #region 刷新红点
        public void UpdateLeftRedTip()
        {
            bool anyCanGet = false;
            for (int i = 0; i < m_leftTabList.Count; i++)
            {
                m_leftTabList[i].GetComponent<SevenDayLeftTab>().m_redTip.HideTip();
                // Only days up to m_today are checked, so a claimable id on a later day lights
                // neither its tab nor the shared red dot.
                if (i + 1 <= m_today)
                {
                    foreach (var info in DictDataManager.Instance.dictSevenTarget.Dict.Values)
                    {
                        if (info.openDay == i + 1 && m_baseInfo.canGetIdList.Contains(info.id))
                        {
                            anyCanGet = true;
                            m_leftTabList[i].GetComponent<SevenDayLeftTab>().m_redTip.ShowTip();
                            break;
                        }
                    }
                }
            }

            // The activity-wide red dot follows whether any unlocked day has a claimable task.
            TipRedManager.Instance.SetSevenDayActivityState(anyCanGet ? TipRedState.Show : TipRedState.Hide);
        }

        public void UpdateTopRedTip()
        {
            for (int i = 0; i < m_topTabList.Count; i++)
            {
                m_topTabList[i].GetComponent<SevenDayTopTab>().m_redTip.HideTip();
                // The bound skips top tabs that have no matching key.
                if (i < dicKeyList.Count)
                {
                    foreach (var info in topTabNumDic[dicKeyList[i]])
                    {
                        if (m_baseInfo.canGetIdList.Contains(info.m_cellId))
                        {
                            m_topTabList[i].GetComponent<SevenDayTopTab>().m_redTip.ShowTip();
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region 被遮挡相关
        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
            // Only the hero page hides this page, but removing any cover shows it again.
            if (coverPage.Name == "ZhenRong/ZhenRongMainPage")
            {
                gameObject.SetActive(false);
            }
        }
        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            gameObject.SetActive(true);
        }
        #endregion
    }
}
