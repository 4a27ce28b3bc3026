/*
 * Shows the knockout bracket for the current champions round and keeps it in step with the server
 * clock. OpenEliminatePage requests the bracket, and its callback builds the page under a parent
 * and calls Init. Init indexes the fight infos by Index, restarts a repeating timer and runs the
 * Set* methods, which toggle round panels, hero cells, replay buttons, effects and bracket lines
 * by m_fightType and m_curStage. Each tick UpdateTime recomputes the stage from CurFightTime, and
 * DoStage refreshes the countdown or sends requests whose callbacks run Init again or advance the
 * round. Reaching ShowTime hands off to the enter page under the stored parent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using ChampionsFightType = Battle.ChampionsFightType;

namespace CysaVel.UI
{
    public class UIZhengBaEliminatePage : MonoBehaviour
    {
        public UISprite m_gameTitle;
        public UILabel m_countDownLab;

        public GameObject m_quarterFinal;
        public GameObject m_finalFour;
        public GameObject m_final;

        //八进四顺序 左上 左下 右下 右上
        //四进二顺序 左边上下 右边上下
        //十->八顺序 左边上下 右边上下
        public UIWidget[] m_eliminateHeros;

        /// <summary>
        /// Indexes 0 to 6 are addressed by the replay-button methods, so seven entries are
        /// expected; OnClickPlayBackBtn maps the button names PlayBackBtn_1 to PlayBackBtn_7 onto
        /// the same indexes.
        /// </summary>
        public GameObject[] m_playBackBtn;
        /// <summary>
        /// Paired by index with m_spriteAni for slots 0 to 3: during a BaQiangSai battle the
        /// m_fightAni object is hidden and an effect is spawned under the m_spriteAni object, and
        /// in every other case the reverse happens.
        /// </summary>
        public GameObject[] m_fightAni;
        public GameObject[] m_spriteAni;

        /// <summary>
        /// Long lines use up to ten slots and short lines four; the line methods only ever activate
        /// them, so a line stays on once shown.
        /// </summary>
        public GameObject[] m_longBlackLine;
        public GameObject[] m_shortBlackLine;

        /// <summary>
        /// Gold long line i is lit only when the fight info with Index i + 1 has State 1.
        /// </summary>
        public GameObject[] m_longGoldLine;
        public GameObject[] m_shortGoldLine;

        //父物体  退战后需要回到该页面
        public static GameObject m_objParent = null;
        //实际状态
        private MyScheduleStage m_curStage;

        /// <summary>
        /// Keyed by ChampionsFightInfo.Index; lookups use i + 1, so keys are expected to run from 1
        /// upward without gaps.
        /// </summary>
        private Dictionary<int, ChampionsFightInfo> m_fightInfosDic = new Dictionary<int, ChampionsFightInfo>();
        /// <summary>
        /// The page's own copy of the round: Init re-reads it from ChampionsManager, and
        /// EnterChampionsCallback may step it past the manager's value.
        /// </summary>
        private ChampionsFightType m_fightType = ChampionsFightType.BaQiangSai;

        /// <summary>
        /// Handle of the repeating refresh timer; -1 means no timer is running, which lets
        /// StopRefreshTimer be called any number of times.
        /// </summary>
        private int m_timeId = -1;

        #region
        /// <summary>
        /// Rebuilds the whole page from a bracket list; it runs on first open and again from
        /// ChampionReqestBaQiangCallBack after each refresh request. A null list returns before
        /// anything changes, keeping the previous state.
        /// </summary>
        public void Init(List<ChampionsFightInfo> infos)
        {
            if (infos == null)
            {
                return;
            }
            // Cleared first so a refresh replaces entries rather than merging them; Dictionary.Add
            // throws if two infos share the same Index.
            m_fightInfosDic.Clear();
            for (int i = 0; i < infos.Count; i++)
            {
                m_fightInfosDic.Add(infos[i].Index, infos[i]);
            }
            m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;

            // Stopping before starting keeps exactly one timer alive when Init runs again on a
            // refresh.
            StopRefreshTimer();
            StartRefreshTimer();

            // The Set* calls read m_fightType and m_curStage, so they must follow the assignment
            // above; m_curStage is whatever the last timer tick computed.
            SetZhengRong();
            SetGameInfo();
            SetHerosIcon();
            SetPlayBackBtnFromOutside();
            SetPlayBackBtnInBattle();
            SetFightAni();
            SetLongBlackLine();
            SetShortBlackLine();
            SetLongGoldLine();
            SetShortGoldLine();
        }

        /// <summary>
        /// Activates the round panels cumulatively: BaQiangSai shows only m_quarterFinal,
        /// SiQiangSai adds m_finalFour, and JueSai and END show all three. Other round values leave
        /// the panels untouched, and nothing happens unless all three references are assigned.
        /// </summary>
        private void SetZhengRong()
        {
            if (m_quarterFinal == null || m_finalFour == null || m_final == null)
            {
                return;
            }
            switch (m_fightType)
            {
                case ChampionsFightType.BaQiangSai:
                    {
                        m_quarterFinal.SetActive(true);
                        m_finalFour.SetActive(false);
                        m_final.SetActive(false);
                        break;
                    }
                case ChampionsFightType.SiQiangSai:
                    {
                        m_quarterFinal.SetActive(true);
                        m_finalFour.SetActive(true);
                        m_final.SetActive(false);
                        break;
                    }
                case ChampionsFightType.JueSai:
                case ChampionsFightType.END:
                    {
                        m_quarterFinal.SetActive(true);
                        m_finalFour.SetActive(true);
                        m_final.SetActive(true);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void SetGameInfo()
        {
            if (m_gameTitle == null)
            {
                return;
            }
            // Picks the round title sprite; any round value without its own case hides the title.
            switch (m_fightType)
            {
                case ChampionsFightType.BaQiangSai:
                    {
                        //八强赛阶段
                        m_gameTitle.spriteName = "zhengba_img_19";
                        m_gameTitle.gameObject.SetActive(true);
                        break;
                    }
                case ChampionsFightType.SiQiangSai:
                    {
                        //四强赛阶段
                        m_gameTitle.spriteName = "zhengba_img_22";
                        m_gameTitle.gameObject.SetActive(true);
                        break;
                    }
                case ChampionsFightType.JueSai:
                case ChampionsFightType.END:
                    {
                        //决赛阶段
                        m_gameTitle.spriteName = "zhengba_img_27";
                        m_gameTitle.gameObject.SetActive(true);
                        break;
                    }
                default:
                    {
                        m_gameTitle.gameObject.SetActive(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Recreates one hero icon cell per fight info. Slot i of m_eliminateHeros receives the
        /// info with Index i + 1, so with eleven infos, slots 0 to 10 are filled from Indexes 1 to
        /// 11; m_eliminateHeros needs at least as many entries as there are infos. Old children are
        /// cleared first, so repeated calls do not stack cells.
        /// </summary>
        private void SetHerosIcon()
        {
            for (int i = 0; i < m_fightInfosDic.Count; i++)
            {
                if (m_eliminateHeros[i] == null)
                {
                    continue;
                }
                UITools.CleanParentChlid(m_eliminateHeros[i].gameObject);
                GameObject go = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaHeroIconCell");
                UIZhengBaHeroIconCell uiZhengBaHeroIconCell = go.GetComponent<UIZhengBaHeroIconCell>();
                // The stage is passed so the cell can choose between a blank look, a live look and
                // a finished look.
                uiZhengBaHeroIconCell.Init(m_fightInfosDic[i + 1], m_fightType, m_curStage);
                UITools.AddChildSafe(go, m_eliminateHeros[i].gameObject);
                UITools.UpdateDepeth(m_eliminateHeros[i].gameObject);
            }
        }

        /// <summary>
        /// Buttons for matches settled in earlier rounds: entering during SiQiangSai shows the
        /// first four, and during JueSai the first six. Nothing is hidden here;
        /// SetPlayBackBtnInBattle runs right after and can change them.
        /// </summary>
        private void SetPlayBackBtnFromOutside()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
            }
            else if (m_fightType == ChampionsFightType.JueSai)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Adjusts replay buttons while a match is live, and for END. Example: BaQiangSai in the
        /// Battle stage shows buttons 0 to 3 and hides 4 to 6; SiQiangSai in Battle shows 0 to 5
        /// and hides 6; JueSai in Battle and END show all seven. Other combinations leave the
        /// buttons as they are.
        /// </summary>
        private void SetPlayBackBtnInBattle()
        {
            if (m_fightType == ChampionsFightType.BaQiangSai && m_curStage == MyScheduleStage.Battle)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
                for (int i = 4; i < 7; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(false);
                }
            }
            else if (m_fightType == ChampionsFightType.SiQiangSai && m_curStage == MyScheduleStage.Battle)
            {
                for (int i = 0; i < 6; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
                if (m_playBackBtn[6] != null)
                {
                    m_playBackBtn[6].SetActive(false);
                }
            }
            else if (m_fightType == ChampionsFightType.JueSai && m_curStage == MyScheduleStage.Battle)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
            }
            else if (m_fightType == ChampionsFightType.END)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (m_playBackBtn[i] == null)
                    {
                        continue;
                    }
                    m_playBackBtn[i].SetActive(true);
                }
            }
        }

        /// <summary>
        /// Only a BaQiangSai round in the Battle stage gets spawned effects; every other
        /// combination restores the m_fightAni objects and removes spawned effects by clearing the
        /// children of the m_spriteAni objects.
        /// </summary>
        private void SetFightAni()
        {
            if (m_fightType == ChampionsFightType.BaQiangSai && m_curStage == MyScheduleStage.Battle)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_fightAni[i] == null || m_spriteAni[i] == null)
                    {
                        continue;
                    }
                    m_fightAni[i].SetActive(false);
                    // A new effect instance is created for each of the four slots and parented
                    // under the matching m_spriteAni object, with its local transform reset.
                    GameObject go = UITools.CreatEffect("ui_juidou_duijian_01", 0);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localEulerAngles = Vector3.zero;
                    UITools.AddChildSafe(go, m_spriteAni[i]);
                    UITools.UpdateDepeth(m_spriteAni[i]);
                }
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_fightAni[i] == null || m_spriteAni[i] == null)
                    {
                        continue;
                    }
                    m_fightAni[i].SetActive(true);
                    UITools.CleanParentChlid(m_spriteAni[i]);
                }
            }
        }

        /// <summary>
        /// SiQiangSai lights the first eight long black lines, and JueSai and END light all ten;
        /// BaQiangSai lights none.
        /// </summary>
        private void SetLongBlackLine()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (m_longBlackLine[i] == null)
                    {
                        continue;
                    }
                    m_longBlackLine[i].gameObject.SetActive(true);
                }
            }
            else if (m_fightType == ChampionsFightType.JueSai || m_fightType == ChampionsFightType.END)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (m_longBlackLine[i] == null)
                    {
                        continue;
                    }
                    m_longBlackLine[i].gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// The four short black lines appear from SiQiangSai onward.
        /// </summary>
        private void SetShortBlackLine()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai || m_fightType == ChampionsFightType.JueSai || m_fightType == ChampionsFightType.END)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_shortBlackLine[i] == null)
                    {
                        continue;
                    }
                    m_shortBlackLine[i].gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Uses the same rounds as the short black lines; unlike the long gold lines, these four do
        /// not depend on any fight result.
        /// </summary>
        private void SetShortGoldLine()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai || m_fightType == ChampionsFightType.JueSai || m_fightType == ChampionsFightType.END)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (m_shortGoldLine[i] == null)
                    {
                        continue;
                    }
                    m_shortGoldLine[i].gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Lights long gold line i when the info with Index i + 1 has State 1, over eight slots in
        /// SiQiangSai and ten in JueSai and END. Example: in SiQiangSai, if Index 3 has State 1,
        /// m_longGoldLine[2] is shown. The dictionary lookup comes before the null check, so the
        /// needed Indexes must be present.
        /// </summary>
        private void SetLongGoldLine()
        {
            if (m_fightType == ChampionsFightType.SiQiangSai)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (m_fightInfosDic[i + 1].State == 1)
                    {
                        if (m_longGoldLine[i] == null)
                        {
                            continue;
                        }
                        m_longGoldLine[i].gameObject.SetActive(true);
                    }
                }
            }
            else if (m_fightType == ChampionsFightType.JueSai || m_fightType == ChampionsFightType.END)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (m_fightInfosDic[i + 1].State == 1)
                    {
                        if (m_longGoldLine[i] == null)
                        {
                            continue;
                        }
                        m_longGoldLine[i].gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Timer callback. During StartLineUp and StopLineUp, DoStage runs on every tick so the
        /// countdown label keeps moving; in other stages it runs only when the stage differs from
        /// the one before the tick, so each Battle or GetReward request goes out once per change.
        /// </summary>
        private void UpdateTime(string str)
        {
            long curTime = ServerTimerTool.ServerUtcNow;
            MyScheduleStage preStage = m_curStage;
            SetStage(curTime);
            if (m_curStage == MyScheduleStage.StartLineUp || m_curStage == MyScheduleStage.StopLineUp)
            {
                DoStage(m_curStage);
            }
            else if (preStage != m_curStage)
            {
                DoStage(m_curStage);
            }
        }

        /// <summary>
        /// 计算当前阶段
        /// </summary>
        private void SetStage(long curTime)
        {
            // Without CurFightTime the stage keeps its previous value.
            if (ChampionsManager.Instance.ChampionsInfo.CurFightTime == null)
            {
                return;
            }
            // The thresholds are tested in ascending order, so they are expected to satisfy
            // m_waitTime <= m_noChangeTime <= m_startFightTime <= m_endFightTime. Example: with
            // thresholds 100, 200, 300 and 400, a time of 250 passes the first two checks and
            // yields StopLineUp, while 400 or later yields GetReward.
            if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_waitTime)
            {
                m_curStage = MyScheduleStage.Countdown;
            }
            else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_noChangeTime)
            {
                m_curStage = MyScheduleStage.StartLineUp;
            }
            else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_startFightTime)
            {
                m_curStage = MyScheduleStage.StopLineUp;
            }
            else if (curTime < ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_endFightTime)
            {
                m_curStage = MyScheduleStage.Battle;
            }
            else
            {
                m_curStage = MyScheduleStage.GetReward;
            }
        }

        /// <summary>
        /// Countdown has no case here, so reaching it does nothing.
        /// </summary>
        private void DoStage(MyScheduleStage stage)
        {
            switch (stage)
            {
                case MyScheduleStage.StartLineUp:
                case MyScheduleStage.StopLineUp:
                    {
                        SetCountDownTime();
                        break;
                    }
                case MyScheduleStage.Battle:
                    {
                        //这里主要是不修改为战斗结束时间
                        if (m_fightType == ChampionsFightType.END)
                        {
                            m_countDownLab.text = "[7cd2d5]"+LanguageManager.Instance.GetText("CommonLangue", "end") + "[-]";
                        }
                        else
                        {
                            m_countDownLab.text = "[7cd2d5]" + LanguageManager.Instance.GetText("CommonLangue", "taskcell4") + "[-]";
                        }

                        // The wait-layer flag is cleared before these tick-driven requests,
                        // whereas OpenEliminatePage sets it before its own request.
                        ChampionsManager.Instance.IsShowWaitLayer = false;
                        // The bracket reply reaches ChampionReqestBaQiangCallBack, which runs Init
                        // again with the fresh list.
                        ChampionsManager.Instance.RequestChampionsEliminateRace(ChampionReqestBaQiangCallBack, null);
                        break;
                    }
                case MyScheduleStage.GetReward:
                    {
                        ChampionsManager.Instance.IsShowWaitLayer = false;
                        ChampionsManager.Instance.RequestChampionsEliminateRace(ChampionReqestBaQiangCallBack, null);
                        // GetReward also re-enters the champions flow; EnterChampionsCallback
                        // decides whether the page moves to the next round or to the enter page.
                        ChampionsManager.Instance.RequestEnterChampions(EnterChampionsCallback, null);
                        break;
                    }
            }
        }

        private void SetCountDownTime()
        {
            // Counts the seconds left until m_startFightTime: the difference is scaled by 0.001
            // and truncated, so a difference of 125500 gives 125.5 and then 125. Both line-up
            // stages count toward the fight start, so the label keeps counting through StopLineUp.
            int timeDown = (int)((ChampionsManager.Instance.ChampionsInfo.CurFightTime.m_startFightTime - ServerTimerTool.ServerUtcNow) * 0.001f);
            if (timeDown > 0)
            {
                m_countDownLab.text = "[66c84c]" + UICommon.DivisionTimeDescFormat_Minute1(timeDown, ":") + "[-]";
            }
            else
            {
                // At or past the start time the label is pinned to zero.
                m_countDownLab.text = "[66c84c]00:00";
            }
        }
        #endregion

        #region 服务器请求

        /// <summary>
        /// A non-zero errorCode leaves the page as it is until the next stage change sends another
        /// request. An extraObj that is null or not a list becomes null, which Init ignores.
        /// </summary>
        private void ChampionReqestBaQiangCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<ChampionsFightInfo> baQiangSaiInfos = extraObj as List<ChampionsFightInfo>;
                Init(baQiangSaiInfos);
            }
        }

        private void EnterChampionsCallback(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // If the manager still reports the same round as the page, the page advances
                // itself: it promotes NextFightTime to CurFightTime and steps m_fightType to the
                // next integer value of the enum. Example: with both at SiQiangSai, the page moves
                // to the following value and times from the next fight's thresholds. Only the
                // page's copy is stepped; Init later re-reads the manager's value.
                ChampionsFightType preType = m_fightType;
                m_fightType = ChampionsManager.Instance.ChampionsInfo.ChampionsFightType;
                // Because the stage is set to StartLineUp here, the next tick calls DoStage for
                // whatever stage it computes, since any other stage counts as a change.
                m_curStage = MyScheduleStage.StartLineUp;
                if (m_fightType == preType)
                {
                    ChampionsManager.Instance.ChampionsInfo.CurFightTime = NextTimeToCurTime(ChampionsManager.Instance.ChampionsInfo.NextFightTime);
                    m_fightType++;
                }

                // Reaching ShowTime leaves this page instead of redrawing it.
                if (m_fightType == ChampionsFightType.ShowTime)
                {
                    JumpToNextPage();
                    return;
                }
                // Redraws the bracket from the current dictionary with the advanced round.
                SetHerosIcon();
                SetZhengRong();
                SetGameInfo();
                SetFightAni();
                SetLongBlackLine();
                SetShortBlackLine();
                SetLongGoldLine();
                SetShortGoldLine();
            }
        }
        #endregion

        /// <summary>
        /// Stops the timer before swapping pages so UpdateTime no longer fires for this page;
        /// without a stored parent nothing happens.
        /// </summary>
        private void JumpToNextPage()
        {
            if (m_objParent != null)
            {
                StopRefreshTimer();
                UIZhengBaMainArena.OpenEnterPage(m_objParent);
            }
        }

        /// <summary>
        /// Called with the clicked button's name. The name becomes an index, and the replay entry
        /// at that index is requested; an index at or beyond the list length matches nothing and
        /// sends no request. An entry whose oneFightUid is 0 still sends a request, with uid 0, and
        /// logs the entry.
        /// </summary>
        public void OnClickPlayBackBtn(string name)
        {
            int index = ButtonNameToIndex(name);
            if (ChampionsManager.Instance.ReplayersInfo.Count == 0)
            {
                LogFact.Inst().LogError("服务器传回的回放信息为空");
                return;
            }
            for (int i = 0; i < ChampionsManager.Instance.ReplayersInfo.Count; i++)
            {
                if (index == i)
                {
                    if (ChampionsManager.Instance.ReplayersInfo[i].oneFightUid != 0)
                    {
                        long uid = ChampionsManager.Instance.ReplayersInfo[i].oneFightUid;
                        ChampionsManager.Instance.RequestChampionsPlayback(uid, null);
                    }
                    else
                    {
                        ChampionsManager.Instance.RequestChampionsPlayback(0, null);
                        LogFact.Inst().LogError("OnClickPlayBackBtn() ChampionsBaQiangReplayerInfo oneFightUid:" + ChampionsManager.Instance.ReplayersInfo[i].oneFightUid);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// PlayBackBtn_n maps to n - 1, so PlayBackBtn_4 gives 3; any other name falls through to
        /// 0, the first replay.
        /// </summary>
        private int ButtonNameToIndex(string name)
        {
            int index = 0;
            switch (name)
            {
                case "PlayBackBtn_1":
                    {
                        index = 0;
                        break;
                    }
                case "PlayBackBtn_2":
                    {
                        index = 1;
                        break;
                    }
                case "PlayBackBtn_3":
                    {
                        index = 2;
                        break;
                    }
                case "PlayBackBtn_4":
                    {
                        index = 3;
                        break;
                    }
                case "PlayBackBtn_5":
                    {
                        index = 4;
                        break;
                    }
                case "PlayBackBtn_6":
                    {
                        index = 5;
                        break;
                    }
                case "PlayBackBtn_7":
                    {
                        index = 6;
                        break;
                    }
            }
            return index;
        }


        #region
        /// <summary>
        /// Static entry point; objParent travels as the request's custom object and comes back in
        /// OpenEliminatePageCallBack.
        /// </summary>
        public static void OpenEliminatePage(GameObject objParent)
        {
            ChampionsManager.Instance.IsShowWaitLayer = true;
            ChampionsManager.Instance.RequestChampionsEliminateRace(OpenEliminatePageCallBack, objParent);
        }

        /// <summary>
        /// On success the parent is remembered in m_objParent so the page can later open the enter
        /// page there. The parent's old children are cleared, and a new page instance is created
        /// and initialised before being attached. On failure nothing is built.
        /// </summary>
        public static void OpenEliminatePageCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                GameObject parent = (GameObject)customObj;
                m_objParent = parent;
                List<ChampionsFightInfo> baQiangSaiInfos = extraObj as List<ChampionsFightInfo>;
                UITools.CleanParentChlid(parent);
                GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/MainSite/UIZhengBaEliminatePage");
                UIZhengBaEliminatePage page = obj.GetComponent<UIZhengBaEliminatePage>();
                page.Init(baQiangSaiInfos);
                UITools.AddChildSafe(obj, parent);
            }
        }
        #endregion

        private void StartRefreshTimer()
        {
            // UpdateTime is registered with an interval of 1000, and the returned id is kept for
            // StopRefreshTimer.
            m_timeId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTime);
        }

        private void StopRefreshTimer()
        {
            if (m_timeId >= 0)
            {
                TimerFactory.GetInstance().Remove(m_timeId);
                m_timeId = -1;
            }
        }

        /* NextTime->CurTime */
        private CurFightTime NextTimeToCurTime(NextFightTime nextTime)
        {
            // Copies the five timing fields into a new CurFightTime; a null nextTime yields one
            // with default fields, which SetStage then compares against.
            CurFightTime curTime = new CurFightTime();
            if (nextTime != null)
            {
                curTime.m_noChangeTime = nextTime.m_noChangeTime;
                curTime.m_endFightTime = nextTime.m_endFightTime;
                curTime.m_startFightTime = nextTime.m_startFightTime;
                curTime.m_waitTime = nextTime.m_waitTime;
                curTime.m_step = nextTime.m_step;
            }
            return curTime;
        }

        /// <summary>
        /// Removes the timer when the page is destroyed, so UpdateTime stops running for this
        /// object.
        /// </summary>
        void OnDestroy()
        {
            StopRefreshTimer();
        }
    }
}
