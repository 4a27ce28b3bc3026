/*
 * Shows the champions gamble list and keeps it up to date. SerOpenChampionsGamblePage checks the
 * betting window and asks ChampionsManager for gamble data; GetGambleInfoCallBack then opens this
 * page only if there is at least one candidate. On open, Init reads the manager's
 * ChampionsGambleInfo, fills the headers and the top bar, and builds one ChampionGamblePlayerCell
 * per candidate. While no bet is placed and betting is still open, a timer asks the server for
 * updates and RefreshData pushes the bet state to every cell, and cells also call RefreshData
 * after a successful bet. OnDestroy stops the timer and releases the manager's gamble data.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI 
{
    public class ChampionGamblePage : UIPage 
    {
        public UILabel       m_ranktitle;
        public UILabel       m_playernametitle;
        public UILabel       m_ratetitle;
        public UILabel       m_gamebletitle;
        public UIGrid        m_grid;
        public UIScrollView  m_scrol;
        public UIWidget      m_top;
        private ChampionsGambleInfo m_gambleData;
        private List<ChampionGamblePlayerCell> m_celldatas;

        private int m_timerid;
        public static void SerOpenChampionsGamblePage()
        {
            // Outside the betting window no request is sent and only a localized notice pops up.
            if (ChampionsManager.Instance.ChampionsGambleInfo.IsCanGambleTime)
            {
                ChampionsManager.Instance.RequesetChampionGambleInfo(GetGambleInfoCallBack, null);
            }
            else
            { 
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenbagamble","gambleisover"));
            }
        }

        //请求竞猜信息回调
        private static void GetGambleInfoCallBack(int errorCode, object extraObj, object customObj)
        {
            // A non-zero error code is ignored here, so neither the page nor a message is shown.
            if (errorCode == 0)
            {
                if (ChampionsManager.Instance.ChampionsGambleInfo.GamblePlayerInfo != null && ChampionsManager.Instance.ChampionsGambleInfo.GamblePlayerInfo.Count > 0)
                {
                    UIPageManager.Instance.OpenPage("ZhengBa/ChampionGamblePage", string.Empty, true);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenbagamble", "nogamblePlayer"));
                }
            }
        }
       
        //初始化UI
        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
         }

        public void Init()
        {
            m_gambleData = ChampionsManager.Instance.ChampionsGambleInfo;
            m_ranktitle.text      = LanguageManager.Instance.GetText("zhenbagamble", "ranktitletile");
            m_playernametitle.text= LanguageManager.Instance.GetText("zhenbagamble", "playernametitle");
            m_ratetitle.text      = LanguageManager.Instance.GetText("zhenbagamble", "ratetitle");
            m_gamebletitle.text   = LanguageManager.Instance.GetText("zhenbagamble", "gambletitle");

            SetTopBar();
            CreatCell();

            // The timer starts only when the player has not bet, betting is open and no timer is
            // running; an m_timerid of 0 means no timer, the value CleanTimer restores.
            if (!m_gambleData.IsGamble && m_gambleData.IsCanGambleTime && m_timerid == 0)
            {
                // Each tick calls UpdateAllCellInfo, which removes the timer itself once a bet
                // exists or the betting window has closed.
                m_timerid = TimerFactory.GetInstance().CreateAndStart(10000
                    , new Void_String(UpdateAllCellInfo)
                    , true   //动态修改时间
                    , false  //显示界面时间定制
                    , true);  //不受进度影响
            }  
        }

        //设置货币栏
        private void SetTopBar()
        {
            List<TopBar.TopType> topList = new List<TopBar.TopType>() {TopBar.TopType.MONEY,TopBar.TopType.RUBY };
            UICommon.CreatTopBar(topList, m_top.gameObject.GetComponent<UIWidget>(), 20, TopBar.ShowType.SHOP);
        }
        //创建Cell
        private void CreatCell()
        {
            if (m_gambleData.GamblePlayerInfo == null)
            {
                return;
            }
            m_celldatas = new List<ChampionGamblePlayerCell>();
            foreach (var c in m_gambleData.GamblePlayerInfo)
            {
                // Every candidate gets its own prefab instance, set up with the current bet flag
                // and with RefreshData as its after-bet callback.
                ChampionGamblePlayerCell cc = UITools.CreatObj("UI/Pages/ZhengBa/ChampionGamblePlayerCell").GetComponent<ChampionGamblePlayerCell>();
                cc.Init(c,m_gambleData.IsGamble,RefreshData);
                UITools.AddChild(cc.gameObject, m_grid.gameObject);
                m_celldatas.Add(cc);
            }

            // Reposition runs once, after all cells are parented, so the grid lays them out
            // together.
            m_grid.enabled = true;
            m_grid.Reposition();
        }

        private void UpdateAllCellInfo(string s)
        {
            if (m_gambleData != null )
            {
                if (!m_gambleData.IsGamble && m_gambleData.IsCanGambleTime)
                {
                    ChampionsManager.Instance.RequestUpdateGamblePlayerInfo(OnSerUpdate, null);
                }
                else
                { 
                    CleanTimer();
                }
            }

        }

        private void OnSerUpdate(int errorCode, object extraObj, object customObj) 
        {
            if (errorCode == 0)
            {
                RefreshData();
            } 
        }

        public void RefreshData()
        {
            // Cells are never rebuilt here; each one only receives the current IsGamble flag and
            // redraws its buttons and labels.
            if (m_gambleData == null)
            {
                return;
            }
            foreach (var c in m_celldatas)
            {
                c.RefreshGamble(m_gambleData.IsGamble);
            } 
        }

        private void OnDestroy()
        {
            // The timer is removed before the gamble data is released, so no update request is
            // started for a destroyed page.
            CleanTimer();
            ChampionsManager.Instance.ReleaseChampionGambleInfo();
        }
        private void CleanTimer()
        {
            if (m_timerid != 0)
            {
                TimerFactory.GetInstance().Remove(m_timerid);
                m_timerid = 0;
            } 
        }
    }
}
