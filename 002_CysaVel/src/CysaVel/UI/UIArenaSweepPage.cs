/*
 * Shows arena sweep results one battle at a time. OpenSweepPage requests the results from
 * ArenaManager, and the callback re-sets the main page's shown player, checks the list, opens this
 * page and calls Init. Init builds every result row hidden and starts the ShowSweepCell coroutine.
 * That coroutine waits for layout, then reveals one row every 1.2 seconds with a scale tween while
 * springing the scroll view downward. DoClose stops the coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CysaVel.UI {

    public class UIArenaSweepPage : UIPage {
        [SerializeField]
        private UILabel labSweepState;
        [SerializeField]
        private UILabel labBtnEnter;
        [SerializeField]
        private UILabel labWarning;
        [SerializeField]
        private UIScrollView scrollView;
        [SerializeField]
        private UIGrid grid;
        [SerializeField]
        private GameObject objlock;
        /// <summary>
        /// Rows in battle order; ShowSweepCell reveals them by index.
        /// </summary>
        private List<UIArenaSweepCell> cells;

        /// <summary>
        /// Number of rows revealed so far, which MoveScrollToBottom uses to size the scroll target.
        /// </summary>
        private int showAmount;
        private Coroutine m_coroutine;

        /// <summary>
        /// Scroll position recorded after the reset; every later spring target adds to it.
        /// </summary>
        private Vector3 m_scrollOrginPos;

        public void Init(List<PB.ArenaSweepInfo> sweepInfo) {
            cells = new List<UIArenaSweepCell>();
           
            labBtnEnter.text = LanguageManager.Instance.GetText("common", "OK");
            labWarning.text = LanguageManager.Instance.GetText("arena", "arenaSweepWarning");
            objlock.SetActive(false);
  
            showAmount = 0;
            CreateSweepCell(sweepInfo);
            ShowSweepCell();
        }

        private void CreateSweepCell(List<PB.ArenaSweepInfo> sweepInfo) {
            // Null or empty input returns before the coroutine starts, which leaves no rows and
            // the state label unset.
            if (sweepInfo == null) {
                return;
            }
            if (sweepInfo.Count <= 0) {
                return;
            }
            for (int i = 0; i < sweepInfo.Count; i++) {
                GameObject cell = UITools.CreatObj("UI/Pages/Arena/UIArenaSweepCell");
                // Rows start hidden, and the coroutine shows them one by one.
                cell.SetActive(false);
                UITools.AddChild(cell, grid.gameObject);
                UIArenaSweepCell sweepcell =  cell.GetComponent<UIArenaSweepCell>();
                // Battle numbers start at 1.
                sweepcell.Init(i + 1, sweepInfo[i]);
                cells.Add(sweepcell);
            }
              
            m_coroutine = RunCoroutine.Run(ShowSweepCell());
        }

        private IEnumerator ShowSweepCell() {
            labSweepState.text = LanguageManager.Instance.GetText("arena", "arenaSweeping");
            // The two single-frame waits let the grid lay out before the scroll view resets, and
            // let the reset settle before its position is taken as the origin.
            grid.repositionNow = true;
            yield return null;
            scrollView.ResetPosition();
            yield return null;
            m_scrollOrginPos = scrollView.transform.localPosition;
            for (int i = 0; i < cells.Count; i++) {
                if (cells[i] != null) {
                    cells[i].gameObject.SetActive(true);
                    showAmount++;
                    TweenScale ts = TweenScale.Begin(cells[i].gameObject, 0.3f, Vector3.one);
                    ts.from = new Vector3(0.8f,0.8f,0.8f);
                    MoveScrollToBottom();
                    // There is no wait after the final row, so the end text follows one frame
                    // later.
                    if(i < cells.Count - 1)
                        yield return new WaitForSeconds(1.2f);
                }
            }
            yield return null;
            labSweepState.text = LanguageManager.Instance.GetText("arena", "arenaSweepEnd");

        }

        private void MoveScrollToBottom() {

            // Springs only once the revealed rows are taller than the view. With cells of height
            // 100 in a 400-high view, 5 rows give 500 > 400 and a target at the origin; 6 rows
            // give the origin plus 100.
            if (showAmount * grid.cellHeight > scrollView.panel.GetViewSize().y) {
                SpringPanel.Begin(scrollView.gameObject, new Vector3(scrollView.transform.localPosition.x, m_scrollOrginPos.y + grid.cellHeight * (showAmount - 5), scrollView.transform.localPosition.z), 15f);
               
            }
        }

        public override void DoClose() {
            base.DoClose();
            // Stops the reveal so it no longer touches rows of a closed page.
            if (m_coroutine != null) {
                RunCoroutine.Stop(m_coroutine);
                m_coroutine = null;
            }
        }

        #region static
        public static void OpenSweepPage(long playerId) {
            ArenaManager.Instance.SendArenaSweepInfo(playerId, OnGetArenaSweepInfoCallback);
        }

        private static void OnGetArenaSweepInfoCallback(int success, object extraObj, object customObj) {
            if (success != 0) {
                return;
            }
            //更新玩家数据
			UIArenaMainPage page = UIPageManager.Instance.GetPage<UIArenaMainPage>();
            // Assigning the property its own value runs its setter again, which re-applies the
            // shown player on the main page.
            page.ShowPlayer = page.ShowPlayer;
            List<CysaVel.PB.ArenaSweepInfo> infos = extraObj as List<CysaVel.PB.ArenaSweepInfo>;
            // A missing or empty list logs a warning and opens nothing.
            if (infos == null) {
                LogFact.Inst().LogWarning("竞技场战斗扫荡信息是空,请确认");
                return;
            }
            if (infos.Count <= 0) {
                LogFact.Inst().LogWarning("竞技场战斗扫荡信息是空,请确认");
                return;
            }
            UIPage p = UIPageManager.Instance.OpenPage("Arena/UIArenaSweepPage", string.Empty, true);
            UIArenaSweepPage sweepPage = p as UIArenaSweepPage;
            sweepPage.Init(infos);
        }
        #endregion
    }



}
