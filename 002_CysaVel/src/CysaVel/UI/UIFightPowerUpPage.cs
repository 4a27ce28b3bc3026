/*
 * Page for a fight-power activity with four tabs. OpenFightPowerUpPage requests the activity info
 * first and opens the page only when the reply code is 0. On open, Init localizes the tab labels,
 * names each tab button by its index so OnTabClick can parse it back, shows tab 0 and the days
 * left, and starts a one-second countdown if the end time is still ahead. The countdown timer is
 * removed in both DoClose and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIFightPowerUpPage : UIPage
    {
        public GameObject m_tabContentRoot;
        public List<GameObject> m_tabBtnList;
        public List<UILabel> m_tabBtnWordList;
        public UILabel m_dayNum;
        public UILabel m_countDownLb;

        /// <summary>
        /// Stays -1 unless the countdown starts. DoClose and OnDestroy pass it to Remove either
        /// way.
        /// </summary>
        private int m_timerId = -1;
        private long m_endTime;

        protected override void DoOpen()
        {
            base.DoOpen();

            Init();
        }

        public override void DoClose()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
            base.DoClose();
        }

        void OnDestroy()
        {
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        void Init()
        {
            // Label i gets names[i], so m_tabBtnWordList can hold at most four entries.
            string[] names = { "tabActivityReward", "tabFightPowerRank", "tabBossIntroduce", "tabActivityRule" };
            for (int i = 0; i < m_tabBtnWordList.Count; i++)
            {
                m_tabBtnWordList[i].text = LanguageManager.Instance.GetText("fightPowerUp", names[i]);
            }

            for (int i = 0; i < m_tabBtnList.Count; i++)
            {
                // The index stored as the name is what OnTabClick parses back into a tab number.
                m_tabBtnList[i].name = i.ToString();
                UITools.AddEventListenerClick(m_tabBtnList[i], OnTabClick);
            }
            // Needs at least one tab button; tab 0 is shown by default.
            OnTabClick(m_tabBtnList[0]);

            int leftDays = FpuActivityManager.Instance.LeftDays;
            // A negative count leaves the day label as it was.
            if (leftDays >= 0)
            {
                m_dayNum.text = leftDays.ToString();
            }

            //活动剩余时间
            m_countDownLb.text = LanguageManager.Instance.GetText("fightPowerUp", "ended");
            m_endTime = FpuActivityManager.Instance.ActivityEndTime;
            if (m_endTime > ServerTimerTool.ServerUtcNow)
            {
                // Fills the label right away instead of waiting for the first timer tick. The
                // callback ignores its argument.
                OnCountDownUpdate(string.Empty);
                m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, OnCountDownUpdate, true, false, true);
            }
        }

        //倒计时刷新回调方法
        void OnCountDownUpdate(string str)
        {
            m_countDownLb.text = FpuActivityManager.Instance.TimeStr;
        }

        /// <summary>
        /// Clears the content root, maps index 0–3 to a tab prefab, creates it and calls Show. Any
        /// other index leaves path as the bare folder.
        /// </summary>
        void OnTabClick(GameObject obj)
        {
            //先清空
            UITools.CleanParentChlid(m_tabContentRoot);
            //然后根据索引添加对应UI图
            int index = int.Parse(obj.name);
            //根据索引生成对应ui页面
            string path = "UI/Pages/FightPowerUp/";
            switch (index)
            {
                case 0:
                    path += "TabActivityReward";
                    break;
                case 1:
                    path += "TabFightPowerRank";
                    break;
                case 2:
                    path += "TabBossIntroduce";
                    break;
                case 3:
                    path += "TabActivityRule";
                    break;
                default:
                    break;
            }
            GameObject cell = UITools.CreatObj(path);
            UITools.AddChildSafe(cell, m_tabContentRoot);
            UIFightPowerUpTabBase t = cell.GetComponent<UIFightPowerUpTabBase>();
            t.Show();
            cell.transform.localPosition = Vector3.zero;
            cell.transform.localScale = Vector3.one;
        }

        public static void OpenFightPowerUpPage()
        {
            FpuActivityManager.Instance.SendGetFpuActivityInfo((suc, obj, obj2) =>
            {
                if (suc == 0)
                {
                    UIPageManager.Instance.OpenPage("FightPowerUp/UIFightPowerUpPage");
                }
            });
        }
    }
}
