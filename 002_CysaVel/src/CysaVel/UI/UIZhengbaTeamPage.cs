/*
 * Opens the champions-contest team page and chooses its body by stage: before the contest it
 * embeds the editable choose-team view, and during the rounds a read-only change-team view. It can
 * open from ChampionsManager's cached lineup or after a server request, and both static paths skip
 * opening when the page is already up. Its page path is the one UIZhengbaDragChangeTeamPage
 * watches for, so closing this page makes that one reload.
 */
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIZhengbaTeamPage : UIPage
    {
        public UIWidget m_topBar;
        public UISprite m_titleSp;

        public GameObject m_screenInfo;

        PreviewPlayerSimple m_player;
        ChampionsFightType m_curStage;
        ChampionsZhenRongInfo m_championsZhenRongInfo;

        public UIZhengbaTeamPage()
        {
        }

        //Init
        public void Init(PreviewPlayerSimple player, ChampionsFightType type)
        {
            m_player = player;
            m_curStage = type;
            // This overload takes the stage from the argument but the lineup from
            // ChampionsManager's cache.
            m_championsZhenRongInfo = ChampionsManager.Instance.ChampionsZhenRongInfo;

            InitTitleSp();
            InitScreenInfo();
        }

        public void Init(ChampionsZhenRongInfo info)
        {
            m_player = info.Player;
            m_curStage = (ChampionsFightType)info.BattleStage;
            m_championsZhenRongInfo = info;

            InitTitleSp();
            InitScreenInfo();
        }

        void InitTitleSp()
        {
            // The title is the same pre-battle sprite for every stage.
            m_titleSp.spriteName = "zhengba_img_zi1";
            m_titleSp.MakePixelPerfect();
        }

        void InitScreenInfo()
        {
            // Only NoStart gives the editable picker, while the points, eight, four and final
            // rounds show the lineup read-only. Other stages such as End or ShowTime only log an
            // error and leave m_screenInfo as it was.
            switch(m_curStage)
            {
                case ChampionsFightType.NoStart: //初始状态-备战中
                        ShowChooseTeamPage();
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
                    ShowChangeTeamPage();
                    break;
                default:
                    LogFact.Inst().LogError("Wrong zhengbasai battle type");
                    break;
            }
        }

        void ShowChooseTeamPage()
        {
            UITools.CleanParentChlid(m_screenInfo);
            GameObject obj = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengbaChooseTeam");
            if (obj != null)
            {
                UIZhengbaChooseTeam _comp = obj.GetComponent<UIZhengbaChooseTeam>();
                if (_comp != null)
                {
                    // The picker reads its lineup from ChampionsManager itself, not from
                    // m_championsZhenRongInfo.
                    _comp.Init();

                    UITools.AddChildSafe(obj, m_screenInfo);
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
                    // Passes true as the view-only flag, so this page never edits during the
                    // rounds.
                    _comp.Init(m_championsZhenRongInfo, true);

                    UITools.AddChild(obj, m_screenInfo);
                }
            }
        }

        #region request & send

        public static void OnRequestChampionsZhenRongBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Returns without opening when the page already exists, so repeated replies don't
                // stack copies.
                if(UIPageManager.Instance.GetPage("ZhengBa/BattleTeam/UIZhengbaTeamPage") != null)
                {
                    return;
                }

                UIPage uiPage = UIPageManager.Instance.OpenPage("ZhengBa/BattleTeam/UIZhengbaTeamPage", string.Empty, true);
                
                if (uiPage != null)
                {
                    UIZhengbaTeamPage page = uiPage.GetComponent<UIZhengbaTeamPage>();
                    if (page != null)
                    {
                        ChampionsZhenRongInfo info = extraObj as ChampionsZhenRongInfo;
                        page.Init(info);
                    }
                }
            }
        }


        public static void OpenBuZhengPage()
        {
            // Opens straight from the cached lineup with no request, and only while its
            // BattleStage is 0.
            if (ChampionsManager.Instance.ChampionsZhenRongInfo.BattleStage == 0)
            {
                if (UIPageManager.Instance.GetPage("ZhengBa/BattleTeam/UIZhengbaTeamPage") != null)
                {
                    return;
                }

                UIPage uiPage = UIPageManager.Instance.OpenPage("ZhengBa/BattleTeam/UIZhengbaTeamPage", string.Empty, true);

                if (uiPage != null)
                {
                    UIZhengbaTeamPage page = uiPage.GetComponent<UIZhengbaTeamPage>();
                    if (page != null)
                    {
                        ChampionsZhenRongInfo info = ChampionsManager.Instance.ChampionsZhenRongInfo;
                        page.Init(info);
                    }
                }
            }
        }

        public static void OpenBuZhengPageSendServer()
        {
            // Checks the contest info's fight type rather than the lineup's stage, then requests
            // the current player's lineup with Normal show and page types. No custom object is
            // passed, and this callback never reads one.
            if (ChampionsManager.Instance.ChampionsInfo.ChampionsFightType == Battle.ChampionsFightType.NoStart)
            {
                int zhenRongType = (int)UIZhengbaDragChangeTeamPage.PageShowType.Normal;
                ChampionsManager.Instance.RequestChampionsZhenRong(UserManager.Instance.CurPlayer.Uid, zhenRongType, (int)UIZhengbaDragChangeTeamPage.PageShowType.Normal, OnRequestChampionsZhenRongBack, null);   
            }
        }
        #endregion
    }
}
