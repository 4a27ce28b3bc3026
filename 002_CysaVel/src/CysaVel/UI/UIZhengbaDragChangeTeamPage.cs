/*
 * Shows one player's champions-contest lineup page, either read-only or editable for the current
 * player. The static openers map a contest step to a show type and ask ChampionsManager for the
 * lineup, passing a DragChangeTeamPageInfo as the custom object. The callback opens the page and
 * hands that step and flag to Init. Init fixes the stage, writes it back into the lineup info,
 * sets the title sprite and embeds a UIZhengBaChangeTeam view in m_screenInfo. The page reloads
 * when the team page closes over it, and stops the embedded view's timer on Close.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    /// <summary>
    /// Carries the read-only flag and the contest step from an opener to
    /// OnRequestChampionsZhenRongBack inside the request's custom object.
    /// </summary>
    public struct DragChangeTeamPageInfo
    {
        private bool isOnlyCheck;

        public bool IsOnlyCheck
        {
            get { return isOnlyCheck; }
            set { isOnlyCheck = value; }
        }

        private int step;

        public int Step
        {
            get { return step; }
            set { step = value; }
        }
    }

    public class UIZhengbaDragChangeTeamPage : UIPage
    {
        /// <summary>
        /// Show types sent with lineup requests; Normal is 0, which is also what openers send when
        /// no stage case matches.
        /// </summary>
        public enum PageShowType
        {
            Normal,
            Review,
            TopThree,
        }

        public UIWidget m_topBar;
        public UISprite m_titleSp;

        public GameObject m_screenInfo;

        PreviewPlayerSimple m_player;
        ChampionsFightType m_curStage;
        ChampionsZhenRongInfo m_championsZhenRongInfo;

        /// <summary>
        /// Kept so Refresh can rebuild in the same mode; true means view only.
        /// </summary>
        bool m_isOnlyCheck = true;

        public UIZhengbaDragChangeTeamPage()
        {
        }

        //Init
        public void Init(ChampionsZhenRongInfo info, bool isOnlyCheck = true, int step = -1)
        {
            m_player = info.Player;
            //防止单挑赛前预览队伍报错
            if (step != -1)
            {
                // A step of -1 means none was given, so the lineup's own BattleStage is used
                // instead.
                m_curStage = (ChampionsFightType)step;
            }
            else
            {
                m_curStage = (ChampionsFightType)info.BattleStage;
            }

            m_championsZhenRongInfo = info;
            //Battle更新小组赛队伍数据拿的是step，现在不用step来获取，阵容信息用的BattleStage，所以暂时在这里赋值
            m_championsZhenRongInfo.BattleStage = (int)m_curStage;

            m_isOnlyCheck = isOnlyCheck;

            InitTitleSp();
            InitScreenInfo();
        }

        public void Refresh(ChampionsZhenRongInfo info)
        {
            // Passes the current stage as the step, so the reloaded lineup keeps the stage on
            // screen instead of its own BattleStage, and the read-only mode is kept.
            Init(info, m_isOnlyCheck,(int)m_curStage);
        }

        void InitTitleSp()
        {
            switch(m_curStage)
            {
                case ChampionsFightType.NoStart: //初始状态-备战中
                    m_titleSp.spriteName = "zhengba_img_zi1";
                    break;
                case ChampionsFightType.JiFenSaiOne:
                case ChampionsFightType.JiFenSaiTwo:
                case ChampionsFightType.JiFenSaiThree:
                case ChampionsFightType.JiFenSaiFour:
                case ChampionsFightType.JiFenSaiFive:
                case ChampionsFightType.JiFenSaiSix:
                case ChampionsFightType.JiFenSaiSeven:
                case ChampionsFightType.BaQiangSai:
                case ChampionsFightType.SiQiangSai:
                case ChampionsFightType.JueSai:
                case ChampionsFightType.End:
                case ChampionsFightType.ShowTime:
                    // The third title is used only when the lineup belongs to the logged-in player
                    // and the page is editable; another player's team, or any read-only view, gets
                    // the second.
                    if (m_player.Uid == UserManager.Instance.CurPlayer.Uid && !m_isOnlyCheck)
                    {
                        m_titleSp.spriteName = "zhengba_img_zi3";
                    }
                    else 
                    {
                        m_titleSp.spriteName = "zhengba_img_zi2";
                    }


                    break;
                default:
                    // Unlisted stages only log; the sprite keeps its previous name but is still
                    // resized below.
                    LogFact.Inst().LogError("Wrong zhengbasai battle type");
                    break;
            }
            m_titleSp.MakePixelPerfect();
        }

        void InitScreenInfo()
        {
            // Every stage gets the change-team view on this page.
            ShowChangeTeamPage();
        }

        void ShowChooseTeamPage()
        {
            UITools.CleanParentChlid(m_screenInfo);
            GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengbaChooseTeam");
            if (obj != null)
            {
                UIZhengbaChooseTeam _comp = obj.GetComponent<UIZhengbaChooseTeam>();
                if(_comp != null)
                {
                    _comp.Init();
                    UITools.AddChild(obj, m_screenInfo);
                }
            }
        }

        void ShowChangeTeamPage()
        {
            UITools.CleanParentChlid(m_screenInfo);
            GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaChangeTeam");
            if (obj != null)
            {
                UIZhengBaChangeTeam _comp = obj.GetComponent<UIZhengBaChangeTeam>();
                if (_comp != null)
                {
                    _comp.Init(m_championsZhenRongInfo, m_isOnlyCheck);
                    UITools.SetDepth(obj, 3);
                    UITools.AddChild(obj, m_screenInfo);
                }
            }
        }

        public override void Close()
        {
            base.Close();
            // Stops the embedded change-team view's timer after closing; if m_screenInfo holds no
            // such view, nothing more happens.
            if (m_screenInfo.GetComponentInChildren<UIZhengBaChangeTeam>() != null)
            {
                UIZhengBaChangeTeam changeTeam = m_screenInfo.GetComponentInChildren<UIZhengBaChangeTeam>();
                changeTeam.RemoveTimer();
            }
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            // The name checked below is the path UIZhengbaTeamPage is opened with, so only that
            // page closing triggers a reload from ChampionsManager's current lineup.
            base.OnCoverPageRemove(coverPage);

            //打开阵容之后首先判断是否是从编辑阵容界面回来的
            if (coverPage.name == "ZhengBa/BattleTeam/UIZhengbaTeamPage")
            {
                //从编辑界面回来之后，就只显示当前阵容，编辑界面中不涉及到队伍的切换了
                Refresh(ChampionsManager.Instance.ChampionsZhenRongInfo);
            }
                
        }

        #region request & send
        public static void OnRequestChampionsZhenRongBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ChampionsZhenRongInfo info = extraObj as ChampionsZhenRongInfo;
                // An empty BattleHeros list means the player has no team, so a message is shown
                // instead of the page; non-zero error codes do nothing.
                if(info.BattleHeros.Count > 0)
                {
                    UIPage uiPage = UIPageManager.Instance.OpenPage("ZhengBa/BattleTeam/UIZhengbaDragChangeTeamPage", string.Empty, true);

                    if (uiPage != null)
                    {
                        UIZhengbaDragChangeTeamPage page = uiPage.GetComponent<UIZhengbaDragChangeTeamPage>();
                        if (page != null)
                        {
                            // customObj must be a boxed DragChangeTeamPageInfo; both openers below
                            // pass one, and unboxing null or another type throws.
                            DragChangeTeamPageInfo t = (DragChangeTeamPageInfo)customObj;
                            page.Init(info, t.IsOnlyCheck,t.Step);
                        }
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhengbaChangeTeam", "outRaceNoTeam"));
                }
            }
        }


        //玩家可修改调整界面
        public static void OpenBuZhengChangePage(long playerId, int step = -1)
        {
            DragChangeTeamPageInfo t = new DragChangeTeamPageInfo();
            t.Step = step;
            t.IsOnlyCheck = false;


            // Pre-contest and points-round stages give Normal, and the eight, four and final
            // rounds give Review. Any other value, including the default step -1, leaves 0, which
            // is also Normal.
            Battle.ChampionsFightType stage = (Battle.ChampionsFightType)t.Step;
            int showType = 0;
            switch (stage)
            {
                case Battle.ChampionsFightType.NoStart: //初始状态-备战中
                case Battle.ChampionsFightType.JiFenSaiOne:
                case Battle.ChampionsFightType.JiFenSaiTwo:
                case Battle.ChampionsFightType.JiFenSaiThree:
                case Battle.ChampionsFightType.JiFenSaiFour:
                case Battle.ChampionsFightType.JiFenSaiFive:
                case Battle.ChampionsFightType.JiFenSaiSix:
                case Battle.ChampionsFightType.JiFenSaiSeven:
                    showType = (int)PageShowType.Normal;
                    break;
                case Battle.ChampionsFightType.BaQiangSai:
                case Battle.ChampionsFightType.SiQiangSai:
                case Battle.ChampionsFightType.JueSai:
                    showType = (int)PageShowType.Review;
                    break;
            }
            // The page type sent here is always Normal, and the page opens editable.
            ChampionsManager.Instance.RequestChampionsZhenRong(playerId, showType, (int)PageShowType.Normal, OnRequestChampionsZhenRongBack, t);
        }

        //玩家不可修改界面
        public static void OpenBuZhengPageOnlyCheck(long playerId, int step = -1, int pageType = (int)PageShowType.Normal)
        {
            DragChangeTeamPageInfo t = new DragChangeTeamPageInfo();
            t.Step = step;
            t.IsOnlyCheck = true;


            // Same mapping as the editable opener except that NoStart is not listed; it still ends
            // as 0, so Normal.
            Battle.ChampionsFightType stage = (Battle.ChampionsFightType)t.Step;
            int showType = 0;
            switch (stage)
            {
                case Battle.ChampionsFightType.JiFenSaiOne:
                case Battle.ChampionsFightType.JiFenSaiTwo:
                case Battle.ChampionsFightType.JiFenSaiThree:
                case Battle.ChampionsFightType.JiFenSaiFour:
                case Battle.ChampionsFightType.JiFenSaiFive:
                case Battle.ChampionsFightType.JiFenSaiSix:
                case Battle.ChampionsFightType.JiFenSaiSeven:
                    showType = (int)PageShowType.Normal;
                    break;
                case Battle.ChampionsFightType.BaQiangSai:
                case Battle.ChampionsFightType.SiQiangSai:
                case Battle.ChampionsFightType.JueSai:
                    showType = (int)PageShowType.Review;
                    break;
            }
            // Unlike the editable opener, this one passes the caller's page type through.
            ChampionsManager.Instance.RequestChampionsZhenRong(playerId, showType, pageType, OnRequestChampionsZhenRongBack, t);

        }
        #endregion
    }
}
