/*
 * Shows the cooldown and daily uses of an activity from DamageManager and starts the activity on a
 * button press. DoOpen marks the page not done, writes the plain label texts, and asks the manager
 * for data. The callback adds the cooldown and the use counts and marks the page done. Update
 * rewrites the cooldown label every frame once data exists.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIDamagePage : UIPage
    {
        public UILabel m_stateLab;
        public UILabel m_cdTimeLab;
        public UILabel m_timeLab;
        public UILabel m_btnLab;

        protected override void DoOpen()
        {
            base.DoOpen();

            // Stays false until a successful reply arrives, and any error code leaves it false.
            PageIsDone = false;

            InitInfo();

            GetServerData();
        }

        void InitInfo()
        {
            m_stateLab.text = LanguageManager.Instance.GetText("Damage", "shuoming");
            m_cdTimeLab.text = LanguageManager.Instance.GetText("Damage", "cdTime");
            m_timeLab.text = LanguageManager.Instance.GetText("Damage", "time");
            m_btnLab.text = LanguageManager.Instance.GetText("Damage", "quren");
        }

        void RefreshData()
        {
            m_cdTimeLab.text = LanguageManager.Instance.GetText("Damage", "cdTime") + DamageManager.Instance.damageInfo.GetCdTimeDesc();
            // Uses show as remaining over maximum; for example, 2 left of 5 gives the time text
            // followed by "2/5".
            m_timeLab.text = LanguageManager.Instance.GetText("Damage", "time") + DamageManager.Instance.damageInfo.dailyCanUseTimes + "/" + DamageManager.Instance.damageInfo.dailyMaxTimes;
        }

        void GetServerData()
        {
            DamageManager.Instance.GetDamageInfo(EnterDamageCallBack);
        }

        void EnterDamageCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                RefreshData();
                PageIsDone = true;
            }
        }

        /// <summary>
        /// The gates run in order: data loaded, cooldown ended, at least one use left, and either
        /// not in a team or the team leader. Each failed gate shows a pop-up, except missing data,
        /// which does nothing.
        /// </summary>
        public void OnClickBtn()
        {
            if (DamageManager.Instance.damageInfo != null)
            {
                if (DamageManager.Instance.damageInfo.IsCdEnd())
                {
                    if (DamageManager.Instance.damageInfo.dailyCanUseTimes > 0)
                    {
                        if(TeamManager.Instance.IsInTeam && (TeamManager.Instance.IsMyselfLeader() == false))
                        {
                            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "notLeaderTip"));
                            return;
                        }
                        Close();
                        // The current page is read after this page's Close; when it is a
                        // PlayMethodPage, it is closed too before the guide starts.
                        if (UIPageManager.Instance.CurPage.GetType() == typeof(PlayMethodPage))
                        {
                            UIPageManager.Instance.ClosePage(UIPageManager.Instance.CurPage);
                        }
                        DamageManager.Instance.OnDamageGuide();
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Damage", "noTime"));
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Damage", "cdTimeing"));
                }
            }
        }

        void Update()
        {
            UpdateCdTime();
        }

        /// <summary>
        /// While the cooldown runs, the label repeats the cooldown text from RefreshData; after it
        /// ends, the label switches to the ready text.
        /// </summary>
        void UpdateCdTime()
        {
            if (DamageManager.Instance.damageInfo != null)
            {
                if (DamageManager.Instance.damageInfo.IsCdEnd() == false)
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("Damage", "cdTime") + DamageManager.Instance.damageInfo.GetCdTimeDesc();
                }
                else
                {
                    m_cdTimeLab.text = LanguageManager.Instance.GetText("Damage", "canDo");
                }
            }
        }
    }
}
