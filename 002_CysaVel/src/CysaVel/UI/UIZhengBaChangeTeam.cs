/*
 * Shows one player's tournament lineup, lets the local player rearrange it by dragging, and sends
 * the new order to ChampionsManager. Init records the info, the time after which changes stop and
 * the check-only flag. IsShowSelf then picks the own-player or other-player header, InitHeroGrid
 * builds the team cells, and IsOnlyCheck toggles the editing controls and may start the countdown.
 * The countdown runs on a TimerFactory timer that calls DoUpdate every m_updateTime ms;
 * RemoveTimer stops it on back and on destroy. Saving gathers heroes from m_teamCell in creation
 * order and is refused once NoChangeTime has passed.
 */
using System;
using UnityEngine;
using CysaVel.PB;
using System.Collections.Generic;
using CysaVel;

namespace CysaVel.UI
{
    public class UIZhengBaChangeTeam : MonoBehaviour
    {

        public GameObject m_selfInfo;
        public GameObject m_otherObj;

        public UILabel m_dragToChange;
        public UILabel m_timer;
        public UILabel m_countDownWord;

        public UILabel m_playerName;
        public UILabel m_playerState;
        public UILabel m_battleState;
        public UILabel m_backBtn;
        public UILabel m_saveBtn;
        public UISprite m_innerBg;

        public UIGrid m_heroGrid;
        public GameObject m_btnObj;
        public GameObject m_tiBuObj;

        public GameObject m_lock;

        /// <summary>
        /// Copied from NoChangeTime. It is compared with ServerTimerTool.ServerUtcNow and the
        /// difference is divided by 1000 to get seconds, so both values are treated as
        /// milliseconds.
        /// </summary>
        long m_endTime;
        /// <summary>
        /// Interval in milliseconds between DoUpdate calls.
        /// </summary>
        private int m_updateTime = 500;
        ChampionsZhenRongInfo m_championsZhengRongInfo;
        private int timeId = -1;
        /// <summary>
        /// Cells in the order InitHeroGrid creates them, which is ascending ChampionHeroPos. In
        /// knockout stages the substitute cell is created last.
        /// </summary>
        private List<UIZhengBaBattleIndexTeamCell> m_teamCell = new List<UIZhengBaBattleIndexTeamCell>();

        PreviewPlayerSimple m_player;
        bool m_isOnlyCheck = true;
        public void Init(ChampionsZhenRongInfo info, bool isOnlyCheck = true)
        {
            m_championsZhengRongInfo = info;
            m_player = m_championsZhengRongInfo.Player;
            m_endTime = info.NoChangeTime;
            IsShowSelf();

            // Must be set before InitHeroGrid, which passes !m_isOnlyCheck to every cell as the
            // gray flag. As a result, locked heroes are grayed only while editing.
            m_isOnlyCheck = isOnlyCheck;

            InitHeroGrid();
            IsOnlyCheck(m_isOnlyCheck);
        }

        void IsShowSelf()
        {
            // Viewing one's own lineup hides the timer here. ShowCountDown shows it again if the
            // countdown starts with time left.
            if (m_player.Uid == UserManager.Instance.CurPlayer.Uid)
            {
                m_selfInfo.SetActive(true);
                m_otherObj.SetActive(false);
                m_timer.gameObject.SetActive(false);
                m_dragToChange.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "dragToChange");
                m_backBtn.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "backSpace");
                m_saveBtn.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "confirmToSaveTeam");
            }
            else
            {
                m_selfInfo.SetActive(false);
                ShowLineInfo();
            }
        }

        void ShowLineInfo()
        {
            if (m_championsZhengRongInfo.IsOnLine)
            {
                m_playerState.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "onLine");
            }
            if (!m_championsZhengRongInfo.IsOnLine)
            {
                m_playerState.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "offLine");
            }
            // Builds the battleState text, then a colon, then the failTime format with
            // WinTimeCount in slot 0 and FailTime in slot 1.
            m_battleState.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "battleState") + LanguageManager.Instance.GetText_Symbol(":") +
                                 string.Format(LanguageManager.Instance.GetText("zhengbaChangeTeam", "failTime"), m_championsZhengRongInfo.WinTimeCount, m_championsZhengRongInfo.FailTime);
            m_playerName.text = m_player.Name + "   " + LanguageManager.Instance.GetText("zhengbaChangeTeam", "lv") + m_player.Level;
            m_otherObj.SetActive(true);
        }

        /// <summary>
        /// Passing true locks the view: the drag hint and buttons hide and m_lock shows. Passing
        /// false starts the countdown and reveals the controls.
        /// </summary>
        public void IsOnlyCheck(bool isShow)
        {
            m_isOnlyCheck = isShow;
            if (!isShow)
            {
                ShowCountDown();
            }
            m_dragToChange.gameObject.SetActive(!isShow);
            m_btnObj.SetActive(!isShow);
            m_lock.SetActive(isShow);

            // A check-only view of one's own lineup also fills and shows the other-player panel
            // with the player's own name, level and record.
            if (isShow && m_player.Uid == UserManager.Instance.CurPlayer.Uid)
            {
                ShowLineInfo();
            }
        }

        void InitHeroGrid()
        {
            UITools.CleanParentChlid(m_heroGrid.gameObject);
            // Works on a copy, so the sort below leaves the order of the info's BattleHeros
            // untouched.
            List<ChampionsZhenRongHeroInfo> preHero = new List<ChampionsZhenRongHeroInfo>(m_championsZhengRongInfo.BattleHeros);
            preHero.Sort(delegate (ChampionsZhenRongHeroInfo a, ChampionsZhenRongHeroInfo b)
            {
                // Sorts ascending by ChampionHeroPos, so positions 3, 1, 2 become 1, 2, 3.
                return a.ChampionHeroPos - b.ChampionHeroPos;
            });
            switch ((ChampionsFightType)m_championsZhengRongInfo.BattleStage)
            {
                case ChampionsFightType.NoStart:
                    // Four cells of width 217.2 per row, with one hero per cell in these stages.
                    m_heroGrid.maxPerLine = 4;
                    m_heroGrid.cellWidth = 217.2f;
                    for (int i = 0; i < preHero.Count; i++)
                    {
                        List<ChampionsZhenRongHeroInfo> posHero = new List<ChampionsZhenRongHeroInfo>();
                        posHero.Add(preHero[i]);
                        GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaBattleIndexTeamCell");
                        if (heroIcon != null)
                        {
                            UIZhengBaBattleIndexTeamCell otherIcon = heroIcon.GetComponent<UIZhengBaBattleIndexTeamCell>();
                            otherIcon.Init(posHero, (ChampionsFightType)m_championsZhengRongInfo.BattleStage, !m_isOnlyCheck);
                            UITools.AddChild(heroIcon, m_heroGrid.gameObject);
                            m_teamCell.Add(otherIcon);
                        }
                    }
                    break;
                case ChampionsFightType.JiFenSaiOne:
                case ChampionsFightType.JiFenSaiTwo:
                case ChampionsFightType.JiFenSaiThree:
                case ChampionsFightType.JiFenSaiFour:
                case ChampionsFightType.JiFenSaiFive:
                case ChampionsFightType.JiFenSaiSix:
                case ChampionsFightType.JiFenSaiSeven:
                    m_heroGrid.maxPerLine = 4;
                    m_heroGrid.cellWidth = 217.2f;
                    for (int i = 0; i < preHero.Count; i++)
                    {
                        List<ChampionsZhenRongHeroInfo> posHero = new List<ChampionsZhenRongHeroInfo>();
                        posHero.Add(preHero[i]);
                        GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaBattleIndexTeamCell");
                        if (heroIcon != null)
                        {
                            UIZhengBaBattleIndexTeamCell otherIcon = heroIcon.GetComponent<UIZhengBaBattleIndexTeamCell>();
                            otherIcon.Init(posHero, (ChampionsFightType)m_championsZhengRongInfo.BattleStage, !m_isOnlyCheck);
                            UITools.AddChild(heroIcon, m_heroGrid.gameObject);
                            m_teamCell.Add(otherIcon);
                        }
                    }
                    break;
                case ChampionsFightType.BaQiangSai:
                case ChampionsFightType.SiQiangSai:
                case ChampionsFightType.JueSai:
                    // Three pair cells of width 318.6 per row. The substitute goes to m_tiBuObj
                    // instead of the grid.
                    m_heroGrid.maxPerLine = 3;
                    m_heroGrid.cellWidth = 318.6f;
                    // Take heroes two at a time. A pair is built only if an element exists after
                    // it (i + 2 < Count); otherwise a hero before the last one goes alone to the
                    // grid, so the last hero always goes alone to m_tiBuObj as the
                    // substitute. With seven heroes that gives three pairs and one substitute;
                    // with an even count the last pair is split.
                    for (int i = 0; i < preHero.Count; i = i + 2)
                    {
                        List<ChampionsZhenRongHeroInfo> posHero = new List<ChampionsZhenRongHeroInfo>();
                        if (i + 1 < preHero.Count)
                        {
                            posHero.AddRange(preHero.GetRange(i, i + 2 < preHero.Count ? 2 : 1));
                            // With six heroes, i = 4 takes hero 4 alone and steps back to 3. The
                            // loop's += 2 then lands on 5, the last index, which takes the else
                            // branch.
                            if (i + 2 == preHero.Count) i = i - 1;
                            GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaBattleIndexTeamCell");
                            if (heroIcon != null)
                            {
                                UIZhengBaBattleIndexTeamCell otherIcon = heroIcon.GetComponent<UIZhengBaBattleIndexTeamCell>();
                                otherIcon.Init(posHero, (ChampionsFightType)m_championsZhengRongInfo.BattleStage, !m_isOnlyCheck);
                                UITools.AddChild(heroIcon, m_heroGrid.gameObject);
                                m_teamCell.Add(otherIcon);
                            }
                        }
                        else
                        {
                            posHero.Add(preHero[i]);
                            GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaBattleIndexTeamCell");
                            if (heroIcon != null)
                            {
                                UIZhengBaBattleIndexTeamCell otherIcon = heroIcon.GetComponent<UIZhengBaBattleIndexTeamCell>();
                                otherIcon.Init(posHero, (ChampionsFightType)m_championsZhengRongInfo.BattleStage, !m_isOnlyCheck);
                                UITools.AddChild(heroIcon, m_tiBuObj);
                                m_teamCell.Add(otherIcon);
                            }
                        }
                    }
                    break;
                // These stages build no cells, so the grid stays empty after the clear above.
                case ChampionsFightType.End:
                case ChampionsFightType.ShowTime:
                    break;
                default:
                    LogFact.Inst().LogError("Wrong zhengbasai battle ChampionsFightType");
                    break;
            }
            // Enabling and repositioning after all AddChild calls lays out the new cells using the
            // maxPerLine and cellWidth set above.
            m_heroGrid.enabled = true;
            m_heroGrid.Reposition();
        }

        public void OnClickBack()
        {
            // Closes only when this component sits under a UIPage. The timer is removed first so
            // DoUpdate stops firing.
            UIPage page = GetComponentInParent<UIPage>();
            if (page != null)
            {
                RemoveTimer();
                page.Close();
            }
        }

        public void OnClickSaveTeam()
        {
            //看秒数够不够
            m_endTime = m_championsZhengRongInfo.NoChangeTime;
            // Reads NoChangeTime from the info again rather than using the copy made in Init. If
            // that time is earlier than server now, the save is refused with a popup.
            if (m_endTime < ServerTimerTool.ServerUtcNow)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "beginBattleCannotChange"));
                return;
            }

            List<ChapionsHero> getList = new List<ChapionsHero>();
            // Joins each cell's heroes in m_teamCell order, so the list sent follows sorted
            // position order with any substitute last.
            for (int i = 0; i < m_teamCell.Count; i++)
            {
                List<ChapionsHero> chapionsHero = m_teamCell[i].GetChapionsHero();
                getList.AddRange(chapionsHero);
            }
            // Passes null as the custom object; the result arrives in OnClickSaveTeamCallBack.
            ChampionsManager.Instance.SaveChampionsZhenRong(getList, OnClickSaveTeamCallBack, null);
        }

        public void OnClickSaveTeamCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only errorCode 0 shows a message; any other code produces nothing here.
            if (errorCode == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "saveSucceed"));
            }
        }


        #region
        public void ShowCountDown()
        {
            // The timer is created whatever time remains. If none is left, the first DoUpdate
            // hides the countdown labels.
            timeId = TimerFactory.GetInstance().CreateAndStart(m_updateTime, DoUpdate, true, false, true);
            // For example, 90,500 ms left gives 90 s, because the cast truncates toward zero.
            int sec = (int)((m_endTime - ServerTimerTool.ServerUtcNow) / 1000);

            if (sec > 0)
            {
                m_countDownWord.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "countDown");
                m_timer.gameObject.SetActive(true);
                m_countDownWord.gameObject.SetActive(true);
            }
        }

        void DoUpdate(string str)
        {
            // Skips the update once the label object has been destroyed while the timer is still
            // firing.
            if (m_timer != null)
            {
                int sec = (int)((m_endTime - ServerTimerTool.ServerUtcNow) / 1000);

                if (sec > 0)
                {
                    m_timer.text = UICommon.DivisionTimeDescFormat(sec, ":");
                }
                else
                {
                    // When time runs out, both countdown labels are hidden, while the timer itself
                    // keeps running until RemoveTimer.
                    m_countDownWord.gameObject.SetActive(false);
                    m_timer.gameObject.SetActive(false);
                }
            }
        }

        public void RemoveTimer()
        {
            if (timeId != 0)
            {
                TimerFactory.GetInstance().Remove(timeId);
                timeId = -1;
            }
        }

        /// <summary>
        /// Stops the timer when this object is destroyed, so its callback no longer reaches the
        /// component.
        /// </summary>
        void OnDestroy()
        {
            RemoveTimer();
        }

        #endregion
    }
}
