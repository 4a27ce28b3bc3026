/*
 * Runs the tournament entry page, a three-tab screen whose content is built under m_screen. Every
 * tab change goes through OnTabValueChange, which records the previous tab in m_beforeType and
 * then dispatches. The main tab requests tournament entry and picks a sub-page by the current
 * fight stage, the my-race tab opens the schedule, and the review tab is allowed only in some
 * stages. A failed review request rolls the tab back through a coroutine. The page itself is
 * opened by the static CreateZhengbaMainPage, which requests entry first and opens the page only
 * on success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using CysaVel.PB;

// <summary>
// 锦标赛 入口页
// </summary>
namespace CysaVel.UI {
    public class UIZhengBaMainPage : UIPage {
        public UILabel m_mainRace;
        public UILabel m_myRace;
        public UILabel m_reView;
        public UITab m_tab;
        public GameObject m_screen;

        /// <summary>
        /// Tab currently shown. m_beforeType holds the tab before the last change, and ResetTab
        /// restores that one.
        /// </summary>
        private ShowType m_curType;
        public ShowType m_beforeType;

        private ChampionsInfo m_info = new ChampionsInfo();

        /// <summary>
        /// Values match tab indices because OnTabValueChange casts the index straight to this enum:
        /// 0 is MAIN, 1 MYRACE, 2 REVIEW.
        /// </summary>
        public enum ShowType {
            MAIN,
            MYRACE,
            REVIEW,
        }

        protected override void DoOpen() {
            base.DoOpen();
            m_info = ChampionsManager.Instance.ChampionsInfo;
            InitTabShow();
            InitTabText();
        }

        private void InitTabShow() {
            m_curType = ShowType.MAIN;
            m_beforeType = m_curType;
            // The page starts on MAIN (index 0), and OnTabValueChange is handed to m_tab as its
            // change handler.
            m_tab.Init((int)(m_curType), OnTabValueChange);
        }

        private void InitTabText() {
            m_mainRace.text = LanguageManager.Instance.GetText("zhengba", "tabMainSite");
            m_myRace.text = LanguageManager.Instance.GetText("zhengba", "tabMyschedule");
            m_reView.text = LanguageManager.Instance.GetText("zhengba", "tabReview");

        }

        // 按战况显示不同的界面
        private void EnterChampionsCallBack(int errorCode, object extraObj, object customObj) {
            if (errorCode == 0) {
                // NoStart, ShowTime and any unlisted stage show the entry arena. JiFenSaiOne to
                // JiFenSaiSeven show the log page. BaQiangSai, SiQiangSai, JueSai and END show the
                // elimination page. A nonzero error code shows nothing.
                switch (ChampionsManager.Instance.ChampionsInfo.ChampionsFightType) {
                    case Battle.ChampionsFightType.NoStart:
                        UIZhengBaMainArena.OpenEnterPage(m_screen);
                        break;

                    case Battle.ChampionsFightType.JiFenSaiOne:
                    case Battle.ChampionsFightType.JiFenSaiTwo:
                    case Battle.ChampionsFightType.JiFenSaiThree:
                    case Battle.ChampionsFightType.JiFenSaiFour:
                    case Battle.ChampionsFightType.JiFenSaiFive:
                    case Battle.ChampionsFightType.JiFenSaiSix:
                    case Battle.ChampionsFightType.JiFenSaiSeven:
                        UIZhengBaLogPage.OpenLogPage(m_screen);
                        break;

                    case Battle.ChampionsFightType.BaQiangSai:
                    case Battle.ChampionsFightType.SiQiangSai:
                    case Battle.ChampionsFightType.JueSai:
                    case Battle.ChampionsFightType.END:
                        UIZhengBaEliminatePage.OpenEliminatePage(m_screen);
                        break;

                    case Battle.ChampionsFightType.ShowTime:
                        UIZhengBaMainArena.OpenEnterPage(m_screen);
                        break;
                    default:
                        UIZhengBaMainArena.OpenEnterPage(m_screen);
                        break;
                }
            }
        }

        // 主竞技场
        private void ShowMainRace() {
            // The stage is read only when this request answers, in EnterChampionsCallBack. A
            // failed request leaves m_screen unchanged while the tab stays on MAIN.
            ChampionsManager.Instance.IsShowWaitLayer = true;
            ChampionsManager.Instance.RequestEnterChampions(EnterChampionsCallBack);
        }

        private bool ShowMyRace() {
            return UIMySchedule.OpenPage(m_screen);
        }

        private bool ShowReview() {
            // 现在请求重播时，战况都已经严格限定了
            switch (ChampionsManager.Instance.ChampionsInfo.ChampionsFightType) {
                case Battle.ChampionsFightType.NoStart:
                case Battle.ChampionsFightType.END:
                case Battle.ChampionsFightType.ShowTime:
                    ChampionsManager.Instance.OpenReview(ShowReview);
                    return true;

                default:
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("reciew", "tabTip"));

                    return false;
            }
        }

        /// <summary>
        /// Callback for OpenReview. On success it clears m_screen and fills it with a Review prefab
        /// initialised from the ReviewInfo carried in extraObj. On failure the tab is rolled back
        /// to m_beforeType.
        /// </summary>
        private void ShowReview(int errorCode, object extraObj, object customObj) {
            if (errorCode == 0) {
                // 打开回放页面
                UITools.CleanParentChlid(m_screen);

                ChampionsManager.ReviewInfo reviewInfo = extraObj as ChampionsManager.ReviewInfo;

                GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/Review/Review");

                UITools.AddChildSafe(obj.gameObject, m_screen.gameObject);
                obj.GetComponent<YesterdayReview>().Init(reviewInfo);
            }
            else {
                TabBeforeStatus();
            }
        }

        public bool OnTabValueChange(int index) {
            bool isCanChoose = true;
            // m_beforeType is saved before m_curType changes, so a later ResetTab returns to the
            // tab shown before this click.
            m_beforeType = m_curType;
            m_curType = (ShowType)index;

            switch (m_curType) {
                case ShowType.MAIN:
                    ShowMainRace();
                    break;

                case ShowType.MYRACE:
                    isCanChoose = ShowMyRace();

                    break;

                case ShowType.REVIEW:
                    isCanChoose = ShowReview();
                    break;
            }
            // MAIN always returns true, even though its content arrives later through the
            // callback.
            return isCanChoose;
        }

        public void OnClickExchange() {
        }

        public void OnClickRank() {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.RANK)) {
                UIPageNeedOpenManager.OpenRankPage((int)UIRankPage.ShowType.ZHENGBA);
            }
        }

        public void OnClickRule() {
            UIChampionRulesPage.OpenChampionRulePage();
        }


        // 创建锦标赛主页面
        public static void CreateZhengbaMainPage() {
            ChampionsManager.Instance.IsShowWaitLayer = true;
            ChampionsManager.Instance.RequestEnterChampions(GetChampionsInfo);
        }

        public static void GetChampionsInfo(int errorCode, object extraObj, object customObj) {
            if (errorCode == 0) {
                UIZhengBaMainPage page = UIPageManager.Instance.OpenPage("ZhengBa/UIZhengBaMainPage") as UIZhengBaMainPage;
            }
            else {
                // A failure is only logged, and only when Unity's logger is enabled; no page
                // opens.
                if (Debug.logger.logEnabled)
                    LogFact.Inst().LogError("RequestEnterChampions is error");
            }
        }

        public void TabBeforeStatus() {
            StartCoroutine(ResetTab());
        }

        public IEnumerator ResetTab() {
            // The tab is restored only after ten end-of-frame waits, and m_curType is then set
            // back to match it.
            for (int i = 0; i < 10; i++) {
                yield return new WaitForEndOfFrame();
            }
            m_tab.ResetToIndex((int)m_beforeType);
            m_curType = m_beforeType;
            yield return null;
        }

        public void TabToIndex(int type) {
            m_tab.ResetToIndex(type);
            m_curType = ShowType.REVIEW;
        }

        public void OnClickBackBtn() {
            Close();
        }

        void OnDestroy() {
        }
    }
}
