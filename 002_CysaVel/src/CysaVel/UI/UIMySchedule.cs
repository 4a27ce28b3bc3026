/*
 * Shows the player's own championship schedule as a scrolling list of tip rows and fight rows,
 * plus win/loss counts, score and a line-up button. Init builds the page from the schedule data
 * already cached on ChampionsManager. Later data comes back through MyScheduleReq and
 * GameResultReq callbacks, most of them started by a timer RequestInterval after the previous
 * step. Fight rows report their stage through StageCallback, which locks the line-up button, asks
 * for the fight result, and after the reward polls for the next stage using the shared fields
 * m_fightType, m_oneFightUid and m_isOut. Once server time passes FightEndTime plus
 * RequestInterval, Update hands the page over to the review view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using LitJson;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIMySchedule : MonoBehaviour
    {
        /// <summary>
        /// Used both as the delay for every follow-up request timer and as the margin added to
        /// FightEndTime in Init.
        /// </summary>
        private const int RequestInterval = 5000;

        /// <summary>
        /// Container the page was created under; RealShowPage assigns it only after Init returns,
        /// and ShowReview places the review page inside it.
        /// </summary>
        private GameObject m_objParent = null;

        public UILabel lbFightingTitle = null;
        public UILabel lbFightingContent = null;

        public UILabel lbIntegralTitle = null;
        public UILabel lbIntegralContent = null;

        public UILabel lbGameName = null;
        public UILabel lbPlayerNumber = null;

        /// <summary>
        /// 报名灰色提示
        /// </summary>
        public UILabel lbGrayBtnTip = null;
        /// <summary>
        /// 报名灰色文字
        /// </summary>
        public UILabel lbGrayBtnName = null;

        /// <summary>
        /// 按钮名字
        /// </summary>
        public UILabel lbBtnName = null;

        /// <summary>
        /// objBtnLineUp and objBtnGrayLineUp are always shown opposite to each other by
        /// IsCanLineUp.
        /// </summary>
        public GameObject objBtnLineUp = null;
        public GameObject objBtnGrayLineUp = null;

        /// <summary>
        /// 滚动条对象
        /// </summary>
        public UIScrollView scroll = null;

        /// <summary>
        /// 提示信息
        /// </summary>
        public UILabel lbTip = null;


        /// <summary>
        /// 消息提示预设体
        /// </summary>
        public GameObject m_tipItemPrefab = null;

        /// <summary>
        /// 报名信息Item 预设体
        /// </summary>
        public GameObject m_FightingItemPrefab = null;

        /// <summary>
        /// Holds only the most recently created timer; every CreateAndStart call below overwrites
        /// it, and Release removes the id stored here.
        /// </summary>
        private int m_timerID = -1;

        /// <summary>
        /// Row heights and the top y position read by AdjustItemPostion to stack rows.
        /// </summary>
        public int TipItemHeight = 115;
        public int FightItemHeight = 144;
        public int ScrollOffset = 200;

        /// <summary>
        /// A row whose GameObject name contains this text counts as a fight row for layout and for
        /// removal; any other row counts as a tip row.
        /// </summary>
        public string FightingItemName = "Fight";

        /// <summary>
        /// Set before JumpToPlayback so Update triggers it only once; later retries go through the
        /// timer in ShowReview.
        /// </summary>
        private bool m_isJumpToPlayback = false;
        /// <summary>
        /// Ensures the countdown tip row is added only once; ResetAll clears it so a rebuild can
        /// add it again.
        /// </summary>
        bool m_isHavePopCountdowm = false;  // 是否弹出过倒计时
        /// <summary>
        /// Ensures only one elimination tip is shown, even if several stages report isOut.
        /// </summary>
        bool m_isHavePopOut = false;        // 是否淘汰过

        int m_iVictoryTimes = 0;        // 胜利次数
        int m_iFailedTimes = 0;         // 失败次数
        int m_iIntegral = 0;            // 积分
        bool m_isOut = false;           // 是否已经淘汰
        int m_iRank = 0;                // 排名
        long m_millSeconds = 0;

        /// <summary>
        /// The fight row created last; hero updates and game results are applied to it.
        /// </summary>
        UIMyScheduleFightingItem m_FightingItem = null;

        /// <summary>
        /// Rows in creation order; AdjustItemPostion puts the last entry at the top.
        /// </summary>
        private List<Transform> m_objList = new List<Transform>();

        /// <summary>
        /// Last entry of the server's fight list; GetTipLabel picks its text by this fight's type.
        /// </summary>
        private OneFightInfo m_lastFightInfo = null;

        /// <summary>
        /// Type of the current fight; requests for the next stage send this value plus one.
        /// </summary>
        private ChampionsFightType m_fightType = ChampionsFightType.NoStart;
        private string m_enemyName;
        private long m_oneFightUid;
        /// <summary>
        /// True once the fight type is ordered after JiFenSaiSeven; DynamicUI then uses the
        /// knockout titles instead of the points-game titles.
        /// </summary>
        private bool m_isOutGame = false;

        private FightTime m_fightTime = null;
        /// <summary>
        /// Set in Init to FightEndTime + RequestInterval and compared against server time in
        /// Update.
        /// </summary>
        private long m_allGameEndTime = 0;

        /// <summary>
        /// Checks each frame whether the whole event has ended and, if so, switches once to the
        /// review page.
        /// </summary>
        private void Update()
        {
            if (m_isJumpToPlayback)
                return;

            if (ServerTimerTool.UtcNow > m_allGameEndTime)
            {
                m_isJumpToPlayback = true;
                JumpToPlayback();
            }
        }

        private void OnDestroy()
        {
            Release();
        }

        /// <summary>
        /// Scales the two template prefabs to zero so they stay hidden; clones get scale one in the
        /// Load methods. Then it writes the fixed texts and enables the line-up button.
        /// </summary>
        private void StaticUI()
        {
            m_tipItemPrefab.transform.localScale = Vector3.zero;
            m_FightingItemPrefab.transform.localScale = Vector3.zero;

            IsCanLineUp(true);
            lbFightingTitle.text = LanguageManager.Instance.GetText("zhengba", "fightingTitle");
            lbIntegralTitle.text = LanguageManager.Instance.GetText("zhengba", "integralTitle");
            lbGrayBtnTip.text = LanguageManager.Instance.GetText("zhengba", "lineUpTip");
            lbBtnName.text = LanguageManager.Instance.GetText("zhengba", "lineUp");
            lbGrayBtnName.text = LanguageManager.Instance.GetText("zhengba", "lineUp");
        }

        /// <summary>
        /// Refreshes the labels from the counters; fightingContent is formatted with wins first,
        /// then losses. The button stays enabled unless the player is eliminated.
        /// </summary>
        private void DynamicUI()
        {
            lbFightingContent.text = string.Format(LanguageManager.Instance.GetText("zhengba", "fightingContent"), m_iVictoryTimes, m_iFailedTimes);
            lbIntegralContent.text = m_iIntegral.ToString();
            lbGameName.text = m_isOutGame ? LanguageManager.Instance.GetText("zhengba", "outGame") : LanguageManager.Instance.GetText("zhengba", "integralGame");
            lbPlayerNumber.text = m_isOutGame ? LanguageManager.Instance.GetText("zhengba", "outGamePlayers") : LanguageManager.Instance.GetText("zhengba", "integralGamePlayers");
            lbTip.text = GetTipLabel();
            IsCanLineUp(m_isOut ? false : true);
        }

        /// <summary>
        /// 是否能报名
        /// </summary>
        private void IsCanLineUp(bool isCan)
        {
            // Only objBtnLineUp is null-checked; the gray button is assumed present whenever it
            // is.
            if (null != objBtnLineUp)
            {
                objBtnLineUp.SetActive(isCan);
                objBtnGrayLineUp.SetActive(!isCan);
            }
        }

        /// <summary>
        /// Returns the strTip of the first fight-name entry whose iFightType matches the last
        /// fight's type, or type 0 before any fight exists. For a real fight the tip is formatted
        /// with the enemy nickname, or an empty string if there is no enemy. If nothing matches it
        /// returns null.
        /// </summary>
        private string GetTipLabel()
        {
            string tip = null;
            foreach (DictFightName.Model model in DictDataManager.Instance.dictFightName.Dict.Values)
            {
                if (m_lastFightInfo == null)
                {
                    if (model.iFightType == 0)
                    {
                        tip = model.strTip;
                        break;
                    }
                }
                else
                {
                    if ((int)m_lastFightInfo.fightType == model.iFightType)
                    {
                        tip = string.Format(model.strTip, m_lastFightInfo.enemyPlayerInfo == null ? string.Empty : m_lastFightInfo.enemyPlayerInfo.nickName);
                        break;
                    }
                }
            }
            return tip;
        }

        /// <summary>
        /// Appends a text-only tip row under the scroll view, then lays out all rows again.
        /// </summary>
        private void LoadTipItem(string tip)
        {
            GameObject objCell = UITools.CreatObj(m_tipItemPrefab);
            if (null != objCell)
            {
                objCell.SetActive(true);
                m_objList.Add(objCell.transform);

                objCell.transform.localPosition = UnityEngine.Vector3.zero;
                objCell.transform.localRotation = UnityEngine.Quaternion.identity;
                objCell.transform.localScale = UnityEngine.Vector3.one;

                UITools.AddChildSafe(objCell, scroll.gameObject);

                UIMyScheduleTipItem cell = objCell.GetComponent<UIMyScheduleTipItem>();
                cell.Init(tip);
            }
            else
                LogFact.Inst().LogError(string.Format("Error! objCellPrefab is null!"));

            AdjustItemPostion();
        }

        /// <summary>
        /// Appends a countdown tip row. HandleAllScheduleInfo passes null for action, while
        /// InitGameNotStatus passes the one-argument StageCallback, whose Countdown case starts
        /// polling.
        /// </summary>
        private void LoadTipItem(long time, Action<MyScheduleStage> action)
        {
            GameObject objCell = UITools.CreatObj(m_tipItemPrefab);
            if (null != objCell)
            {
                objCell.SetActive(true);
                m_objList.Add(objCell.transform);

                objCell.transform.localPosition = UnityEngine.Vector3.zero;
                objCell.transform.localRotation = UnityEngine.Quaternion.identity;
                objCell.transform.localScale = UnityEngine.Vector3.one;

                UITools.AddChildSafe(objCell, scroll.gameObject);

                UIMyScheduleTipItem cell = objCell.GetComponent<UIMyScheduleTipItem>();
                cell.Init(time, action);
            }
            else
                LogFact.Inst().LogError(string.Format("Error! objCellPrefab is null!"));

            AdjustItemPostion();
        }

        /// <summary>
        /// Appends a fight row wired to the two-argument StageCallback and makes it m_FightingItem.
        /// It then removes at most one older row, as described at the loop below.
        /// </summary>
        private void LoadFightingItem(OneFightInfo info)
        {
            if (null == m_FightingItemPrefab)
                return;

            GameObject objCell = UITools.CreatObj(m_FightingItemPrefab);

            if (null != objCell)
            {
                objCell.SetActive(true);
                m_objList.Add(objCell.transform);

                objCell.transform.localPosition = UnityEngine.Vector3.zero;
                objCell.transform.localRotation = UnityEngine.Quaternion.identity;
                objCell.transform.localScale = UnityEngine.Vector3.one;

                UITools.AddChildSafe(objCell, scroll.gameObject);

                UIMyScheduleFightingItem cell = objCell.GetComponent<UIMyScheduleFightingItem>();
                cell.Init(info, StageCallback);
                m_FightingItem = cell;
            }
            else
                LogFact.Inst().LogError(string.Format("Error! objCellPrefab is null!"));

            // Scans from the oldest row and destroys the first fight row whose ItemType is not
            // Start. The loop breaks right after RemoveAt, so the shifted indices are never used.
            for (int i = 0; i != m_objList.Count; i++)
            {
                if (m_objList[i].name.Contains(FightingItemName))
                {
                    var item = m_objList[i].GetComponent<UIMyScheduleFightingItem>();
                    if (null != item)
                    {
                        if (item.ItemType != ScheduleItemType.Start)
                        {
                            m_objList.RemoveAt(i);
                            UnityEngine.Object.Destroy(item.gameObject);
                            break;
                        }
                    }
                }
            }

            AdjustItemPostion();
        }

        /// <summary>
        /// Appends a placeholder fight row with no callback, initialised with 2; InitGameNotStatus
        /// uses it before any real fight exists.
        /// </summary>
        private void LoadFightingItem()
        {
            GameObject objCell = UITools.CreatObj(m_FightingItemPrefab);

            if (null != objCell)
            {
                objCell.SetActive(true);
                m_objList.Add(objCell.transform);

                objCell.transform.localPosition = UnityEngine.Vector3.zero;
                objCell.transform.localRotation = UnityEngine.Quaternion.identity;
                objCell.transform.localScale = UnityEngine.Vector3.one;

                UITools.AddChildSafe(objCell, scroll.gameObject);

                UIMyScheduleFightingItem cell = objCell.GetComponent<UIMyScheduleFightingItem>();
                cell.Init(2);
                m_FightingItem = cell;
            }
            else
                LogFact.Inst().LogError(string.Format("Error! objCellPrefab is null!"));

            AdjustItemPostion();
        }

        /// <summary>
        /// 设置Item 坐标
        /// </summary>
        private void AdjustItemPostion()
        {
            int offset = ScrollOffset;
            for (int i = m_objList.Count - 1; i != -1; i--)
            {
                m_objList[i].transform.localPosition = new Vector3(0, offset, 0);
                if (m_objList[i].name.Contains(FightingItemName))
                    offset -= FightItemHeight;
                else
                    offset -= TipItemHeight;
            }
            scroll.ResetPosition();
        }

        /// <summary>
        /// Opens the team-change page for the current player, passing the current fight type as an
        /// int.
        /// </summary>
        public void OnClickLineUp()
        {
            UIZhengbaDragChangeTeamPage.OpenBuZhengChangePage(UserManager.Instance.CurPlayer.Uid, (int)m_fightType);
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void Init()
        {
            StaticUI();
            HandleAllScheduleInfo();
            m_allGameEndTime = ChampionsManager.Instance.FightEndTime + RequestInterval;
            ChampionsManager.Instance.ExchangeCallbackRegister(UpdateSelfHero);
        }

        /// <summary>
        /// 关闭页面，释放内存
        /// </summary>
        public void Release()
        {
            if (m_timerID != -1)
            {
                TimerFactory.GetInstance().Remove(m_timerID);
            }
            ChampionsManager.Instance.ExchangeCallbackRemove(UpdateSelfHero);
        }

        /// <summary>
        /// 一开始 积分赛倒计时
        /// </summary>
        private void InitGameNotStatus(long startTime, Action<MyScheduleStage> action)
        {
            if (!m_isHavePopCountdowm)
            {
                m_isHavePopCountdowm = true;

                LoadTipItem(startTime, action);
                LoadFightingItem();
            }
        }

        /// <summary>
        /// Callback registered with ChampionsManager in Init; forwards hero changes to the latest
        /// fight row only.
        /// </summary>
        public void UpdateSelfHero(List<InstPlayerHero> heros)
        {
            if (null != m_FightingItem)
            {
                m_FightingItem.UpdateSelfHeros(heros);
            }
        }

        /// <summary>
        /// 状态弹出信息
        /// </summary>
        private void PopTipItem(bool isOut, ChampionsFightType fightType)
        {
            LogFact.Inst().LogMsg(string.Format("isOut: {0}, fightType: {1}, m_isHavePopOut: {2}", isOut, fightType, m_isHavePopOut));

            string tip = null;
            if (isOut)
            {
                // Once one elimination tip has been shown, later isOut calls for any stage return
                // here.
                if (m_isHavePopOut)
                    return;
                m_isHavePopOut = true;
                switch (fightType)
                {
                    case ChampionsFightType.JiFenSaiOne:
                    case ChampionsFightType.JiFenSaiTwo:
                    case ChampionsFightType.JiFenSaiThree:
                    case ChampionsFightType.JiFenSaiFour:
                    case ChampionsFightType.JiFenSaiFive:
                    case ChampionsFightType.JiFenSaiSix:
                        tip = string.Format(LanguageManager.Instance.GetText("zhengba", "pointsGameOut"), m_iFailedTimes);
                        break;
                    case ChampionsFightType.JiFenSaiSeven:
                        tip = string.Format(LanguageManager.Instance.GetText("zhengba", "pointsGameFailed"), m_iRank);
                        break;
                    case ChampionsFightType.BaQiangSai:
                        tip = LanguageManager.Instance.GetText("zhengba", "quarterfinalsFialed");
                        break;
                    case ChampionsFightType.SiQiangSai:
                        tip = LanguageManager.Instance.GetText("zhengba", "finalfourFailed");
                        break;
                    case ChampionsFightType.JueSai:
                        tip = LanguageManager.Instance.GetText("zhengba", "finalFailed");
                        break;
                }
            }
            else
            {
                if (fightType == ChampionsFightType.JiFenSaiSeven)
                {
                    tip = string.Format(LanguageManager.Instance.GetText("zhengba", "pointsGameSucceed"), m_iRank);
                }
                else if (fightType == ChampionsFightType.JueSai)
                {
                    tip = LanguageManager.Instance.GetText("zhengba", "finalSucceed");
                }
            }

            if (tip != null)
                LoadTipItem(tip);
        }

        /// <summary>
        /// Receives stage changes from fight rows. Battle and GetReward always forward to the row
        /// first, but they act further only when the row's fight type equals m_fightType, so older
        /// rows never send requests.
        /// </summary>
        private void StageCallback(MyScheduleStage stage, UIMyScheduleFightingItem fightingItem)
        {
            switch (stage)
            {
                case MyScheduleStage.StartLineUp:
                    IsCanLineUp(true);
                    fightingItem.StartLineUp();
                    break;
                case MyScheduleStage.StopLineUp:
                    IsCanLineUp(false);
                    fightingItem.StopLineUp();
                    break;
                case MyScheduleStage.Battle:
                    fightingItem.Battle();
                    {
                        if (m_fightType != fightingItem.m_fightInfo.fightType)
                            break;

                        IsCanLineUp(false);

                        // The fight uid is also sent as the custom object so ErrorHandle can check
                        // that a CHAMPION_DEAL_BATTLE_ING reply still belongs to the current
                        // fight.
                        ChampionsManager.Instance.GameResultReq(m_oneFightUid, QueryGameResultResp, m_oneFightUid);
                    }
                    break;
                case MyScheduleStage.GetReward:
                    fightingItem.GetReward();
                    {
                        if (m_fightType != fightingItem.m_fightInfo.fightType)
                            break;

                        IsCanLineUp(false);

                        // Counters were updated by QueryGameResultResp after the Battle stage;
                        // they reach the labels only here.
                        DynamicUI();
                        PopTipItem(m_isOut, m_fightType);

                        // Polling for the next stage stops after the final or once the player is
                        // eliminated.
                        if (m_fightType != ChampionsFightType.JueSai && !m_isOut)
                        {
                            m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
                            {
                                ChampionsManager.Instance.MyScheduleReq(QueryNextScheduleInfo, null, (int)m_fightType + 1, false);
                            });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles the countdown row; at Countdown it polls the stage after m_fightType once
        /// RequestInterval has passed.
        /// </summary>
        private void StageCallback(MyScheduleStage stage)
        {
            switch (stage)
            {
                case MyScheduleStage.Countdown:
                    m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
                    {
                        ChampionsManager.Instance.MyScheduleReq(QueryNextScheduleInfo, null, (int)m_fightType + 1, false);
                    });
                    break;
            }
        }

        private void JumpToPlayback()
        {
            ChampionsManager.Instance.OpenReview(ShowReview);
        }

        /// <summary>
        /// On success, switches the main page to tab 2 and builds the review page inside
        /// m_objParent after clearing its children. On failure, marks the fight type as END and
        /// retries after RequestInterval.
        /// </summary>
        private void ShowReview(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                UITools.CleanParentChlid(m_objParent);

                UIZhengBaMainPage mainPage = UIPageManager.Instance.CurPage as UIZhengBaMainPage;
                mainPage.TabToIndex(2);

                ChampionsManager.ReviewInfo info = extraObj as ChampionsManager.ReviewInfo;
                GameObject objPage = UITools.CreatObj("UI/Pages/ZhengBa/Review/Review");
                UITools.AddChildSafe(objPage.gameObject, m_objParent.gameObject);
                YesterdayReview review = objPage.GetComponent<YesterdayReview>();
                review.Init(info);
            }
            else
            {
                ChampionsManager.Instance.ChampionsInfo.SetChampionsFightType((int)Battle.ChampionsFightType.END);
                m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
                {
                    JumpToPlayback();
                });
            }
        }

        /// <summary>
        /// 初始化消息
        /// </summary>
        private void QueryAllScheduleInfo(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                HandleAllScheduleInfo();
            }
            else
            {
                LogFact.Inst().LogError(string.Format("QueryScheduleInfo is error!"));
                ErrorHandle(errorCode);
            }
        }

        /// <summary>
        /// Same as QueryAllScheduleInfo but appends the next stage's rows through
        /// HandleNextScheduleInfo.
        /// </summary>
        private void QueryNextScheduleInfo(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                HandleNextScheduleInfo();
            }
            else
            {
                LogFact.Inst().LogError(string.Format("QueryScheduleInfo is error!"));
                ErrorHandle(errorCode);
            }
        }

        /// <summary>
        /// Needs a fight row to exist. On success it shows the result on the latest row and copies
        /// the elimination flag, rank and counters, leaving the label refresh to the GetReward
        /// stage. On error it passes the fight uid given to GameResultReq on to ErrorHandle.
        /// </summary>
        private void QueryGameResultResp(int errorCode, object extraObj, object customObj)
        {
            if (null != m_FightingItem)
            {
                if (errorCode == 0)
                {
                    MyScheduleGameResultData data = (MyScheduleGameResultData)extraObj;
                    if (data != null)
                    {
                        m_FightingItem.ShowResult(data.saiChengInfos);

                        m_isOut = data.isOut;
                        m_iRank = data.iRank;
                        m_iVictoryTimes = data.iVictoryTimes;
                        m_iFailedTimes = data.iFailedTimes;
                        m_iIntegral = data.iIntegral;
                    }
                    else
                    {
                        LogFact.Inst().LogError(string.Format("MyScheduleGameResultData is null!"));
                    }
                }
                else
                {
                    LogFact.Inst().LogMsg(string.Format("QueryGameResultResp is error!"));
                    ErrorHandle(errorCode, customObj);
                }
            }
            else
            {
                LogFact.Inst().LogError(string.Format("m_FightingItem is null!"));
            }
        }

        /// <summary>
        /// Copies the current fight's id, type, times and enemy name; a null fight leaves the
        /// previous values in place.
        /// </summary>
        private void SaveValues(OneFightInfo info)
        {
            if (info != null)
            {
                m_oneFightUid = info.oneFightUid;
                m_fightType = info.fightType;
                m_isOutGame = info.fightType > ChampionsFightType.JiFenSaiSeven;
                m_fightTime = info.fightTime;
                m_enemyName = info.enemyPlayerInfo == null ? string.Empty : info.enemyPlayerInfo.nickName;
            }
        }

        /// <summary>
        /// Three cases. If the start time is still ahead, it shows the countdown. If the event has
        /// started but there are no fights yet, it shows the countdown and asks for the full
        /// schedule again after RequestInterval. Otherwise the last fight becomes current and the
        /// countdown row is added once without an action.
        /// </summary>
        private void HandleAllScheduleInfo()
        {
            MyScheduleData data = ChampionsManager.Instance.m_myScheduleData;
            if (data != null)
            {
                m_iVictoryTimes = data.iVictoryTimes;
                m_iFailedTimes = data.iFailedTimes;
                m_iIntegral = data.iIntegral;

                if (data.startTime > ServerTimerTool.ServerUtcNow)
                {
                    InitGameNotStatus(data.startTime, StageCallback);
                }
                else if (data.saiChengInfos == null || data.saiChengInfos.Count == 0)
                {
                    LogFact.Inst().LogMsg(string.Format("data.saiChengInfos data is null!"));

                    InitGameNotStatus(data.startTime, StageCallback);
                    m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
                    {
                        ChampionsManager.Instance.MyScheduleReq(QueryAllScheduleInfo);
                    });
                }
                else
                {
                    int count = data.saiChengInfos.Count;
                    m_lastFightInfo = data.saiChengInfos[count - 1];
                    m_isOut = data.isOut;
                    m_iRank = data.iRank;

                    SaveValues(m_lastFightInfo);

                    if (!m_isHavePopCountdowm)
                    {
                        m_isHavePopCountdowm = true;
                        LoadTipItem(data.startTime, null);
                    }

                    // Each fight adds a row, but only the row whose type equals the current
                    // fight's type can pop a tip. For example, with fights [JiFenSaiOne,
                    // JiFenSaiTwo], only the JiFenSaiTwo entry reaches PopTipItem.
                    for (int i = 0; i != data.saiChengInfos.Count; i++)
                    {
                        LoadFightingItem(data.saiChengInfos[i]);
                        if (m_fightType == m_FightingItem.m_fightInfo.fightType)
                            PopTipItem(data.saiChengInfos[i].isOut, data.saiChengInfos[i].fightType);
                    }
                }
                DynamicUI();
            }
        }

        /// <summary>
        /// Acts only after the start time. With no fights yet, it polls the next stage again;
        /// otherwise it appends a row per fight and makes the last one current. Before the start
        /// time it only logs and refreshes labels, starting no new timer.
        /// </summary>
        private void HandleNextScheduleInfo()
        {
            MyScheduleData data = ChampionsManager.Instance.m_myScheduleData;
            if (data != null)
            {
                m_iVictoryTimes = data.iVictoryTimes;
                m_iFailedTimes = data.iFailedTimes;
                m_iIntegral = data.iIntegral;

                if (data.startTime < ServerTimerTool.ServerUtcNow)
                {
                    if (data.saiChengInfos == null || data.saiChengInfos.Count == 0)
                    {
                        LogFact.Inst().LogMsg(string.Format("data.saiChengInfos data is null!"));
                        m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
                        {
                            ChampionsManager.Instance.MyScheduleReq(QueryNextScheduleInfo, null, (int)m_fightType + 1, false);
                        });
                    }
                    else
                    {
                        int count = data.saiChengInfos.Count;
                        m_lastFightInfo = data.saiChengInfos[count - 1];

                        SaveValues(m_lastFightInfo);

                        for (int i = 0; i != data.saiChengInfos.Count; i++)
                        {
                            LoadFightingItem(data.saiChengInfos[i]);
                        }
                    }
                }
                else
                {
                    LogFact.Inst().LogMsg(string.Format("data.startTime: {0}, game don't start.", data.startTime));
                }
                DynamicUI();
            }
        }

        /// <summary>
        /// 错误处理
        /// </summary>
        private void ErrorHandle(int errorCode, object customObj = null)
        {
            switch ((DictNetErrorEnum)errorCode)
            {
                case DictNetErrorEnum.CHAMPION_ALREADY_END:
                    JumpToPlayback();
                    break;

                case DictNetErrorEnum.CHAMPION_NEXT_STEP_NOT_START:
                    if (m_fightType != ChampionsFightType.JueSai && !m_isOut)
                    {
                        m_timerID = TimerFactory.GetInstance().CreateAndStart(10 * 1000, (s) =>
                        {
                            ChampionsManager.Instance.MyScheduleReq(QueryNextScheduleInfo, null, (int)m_fightType + 1, false);
                        });
                    }
                    break;
                case DictNetErrorEnum.CHAMPION_DEAL_BATTLE_ING:
                    // customObj holds the boxed fight uid; the retry is scheduled only if that uid
                    // is still the current fight.
                    if (customObj != null && customObj.GetType() == typeof(long))
                    {
                        if (m_oneFightUid == (long)customObj)
                            m_timerID = TimerFactory.GetInstance().CreateAndStart(10 * 1000, (s) =>
                            {
                                ChampionsManager.Instance.GameResultReq(m_oneFightUid, QueryGameResultResp, m_oneFightUid);
                            });
                    }
                    break;
                case DictNetErrorEnum.CHAMPION_NOT_FIND_BATTLE:
                case DictNetErrorEnum.CHAMPION_BOX_IS_OPEN:
                case DictNetErrorEnum.CHAMPION_NEXT_STEP_NO_DATA:
                case DictNetErrorEnum.CHAMPION_NO_APPLY:
                    LogFact.Inst().LogError(string.Format("ErrorHandle is {0}", (DictNetErrorEnum)errorCode));
                    break;
                default:
                    ResetAll();
                    break;
            }
        }

        /// <summary>
        /// 重置一切，恢复初值
        /// </summary>
        private void ResetAll()
        {
            UITools.CleanParentChlid(scroll.gameObject);
            m_objList.Clear();
            m_isHavePopCountdowm = false;
            m_isHavePopOut = false;

            m_timerID = TimerFactory.GetInstance().CreateAndStart(RequestInterval, (s) =>
            {
                ChampionsManager.Instance.MyScheduleReq(QueryAllScheduleInfo);
            });
        }

        /// <summary>
        /// 显示
        /// </summary>
        static public bool OpenPage(GameObject objParent)
        {
            if (ServerTimerTool.UtcNow > ChampionsManager.Instance.FightEndTime)
            {
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("zhengba", "gameEnd")));
                return false;
            }

            if (ChampionsManager.Instance.ApplyType == ChampionsApplyType.AlreadyApply)
            {
                ChampionsManager.Instance.MyScheduleReq(RealShowPage, objParent);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("zhengba", "noPermission")));
                return false;
            }

            return true;
        }

        /// <summary>
        /// customObj is the parent passed to MyScheduleReq. Init runs before m_objParent is
        /// assigned, so m_objParent is still null during Init. On error the main page returns to
        /// its previous tab.
        /// </summary>
        static private void RealShowPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GameObject objParent = (GameObject)customObj;
                UITools.CleanParentChlid(objParent);
                string path = "UI/Pages/ZhengBa/MySchedule/UIMySchedule";
                GameObject objPage = UITools.CreatObj(path);
                UITools.AddChildSafe(objPage, objParent);
                UIMySchedule script = objPage.GetComponent<UIMySchedule>();
                script.Init();
                script.m_objParent = objParent;
            }
            else
            {
                TabBeforeStatus();
            }
        }

        static private void TabBeforeStatus()
        {
            UIZhengBaMainPage mainPage = UIPageManager.Instance.CurPage as UIZhengBaMainPage;
            mainPage.TabBeforeStatus();
        }
    }
}
