/*
 * Shows the cooldown and daily uses of an activity from TruckManager's truckInfo and starts it on
 * a button press. DoOpen marks the page not done, sets the plain texts, and requests data. The
 * reply appends the cooldown and the daily use counts and marks the page done. Update keeps the
 * cooldown label current, and OnClickBtn checks the limits before closing pages and starting the
 * guide.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITruckPage : UIPage
    {
        public UILabel m_stateLab;
        public UILabel m_cdTimeLab;
        public UILabel m_timeLab;
        public UILabel m_btnLab;

        protected override void DoOpen()
        {
            base.DoOpen();

            // Set true only by a successful reply; after an error the page never reports done.
            PageIsDone = false;

            InitInfo();

            GetServerData();
        }

        void InitInfo()
        {
            m_stateLab.text = LanguageManager.Instance.GetText("Truck", "shuoming");
            m_cdTimeLab.text = LanguageManager.Instance.GetText("Truck", "cdTime");
            m_timeLab.text = LanguageManager.Instance.GetText("Truck", "time");
            m_btnLab.text = LanguageManager.Instance.GetText("Truck", "quren");
        }

        void RefreshData()
        {
            m_cdTimeLab.text = LanguageManager.Instance.GetText("Truck", "cdTime") + TruckManager.Instance.truckInfo.GetCdTimeDesc();
            // Remaining uses over the daily maximum, for example the time text followed by "1/3".
            m_timeLab.text = LanguageManager.Instance.GetText("Truck", "time") + TruckManager.Instance.truckInfo.dailyCanUseTimes + "/" + TruckManager.Instance.truckInfo.dailyMaxTimes;
        }

        void GetServerData()
        {
            TruckManager.Instance.GetTruckInfo(EnterTruckCallBack);
        }

        void EnterTruckCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshData();
                PageIsDone = true;
            }
        }

        /// <summary>
        /// The gates run in order: info loaded, cooldown ended, a use left, and not a non-leader
        /// team member. Missing info does nothing; every other failure shows its own pop-up.
        /// </summary>
        public void OnClickBtn()
        {
            if (TruckManager.Instance.truckInfo != null)
            {
                if (TruckManager.Instance.truckInfo.IsCdEnd())
                {
                    if (TruckManager.Instance.truckInfo.dailyCanUseTimes > 0)
                    {
                        if(TeamManager.Instance.IsInTeam && (TeamManager.Instance.IsMyselfLeader() == false))
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
                            return;
                        }
                        Close();
                        // Checked after this page's Close: the current page is closed as well when
                        // it is a PlayMethodPage or a GoodsGetInfoPage.
                        if (UIPageManager.Instance.CurPage.GetType() == typeof(PlayMethodPage) || UIPageManager.Instance.CurPage.GetType() == typeof(GoodsGetInfoPage))
                        {
                            UIPageManager.Instance.ClosePage(UIPageManager.Instance.CurPage);
                        }
                        TruckManager.Instance.OnTruckGuide();
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck", "noTime"));
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Truck", "cdTimeing"));
                }
            }
        }

        void Update()
        {
            UpdateCdTime();
        }

        /// <summary>
        /// Once info exists, the cooldown label is rewritten every frame with either the remaining
        /// time or the ready text.
        /// </summary>
        void UpdateCdTime()
        {
            if (TruckManager.Instance.truckInfo != null)
            {
                if (TruckManager.Instance.truckInfo.IsCdEnd() == false)
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("Truck", "cdTime") + TruckManager.Instance.truckInfo.GetCdTimeDesc();
                }
                else
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("Truck", "canDo");
                }
            }
        }
    }
}
