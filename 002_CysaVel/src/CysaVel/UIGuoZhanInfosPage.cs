/*
 * Builds the country war overview page from a single SCCountryWarInfo message. Init fills the
 * static captions, the next-war notice, the participation rate, one log row per past war, the
 * daily reward icons, and the visibility of the go and claim buttons. The go button opens the
 * status panel. The claim button sends the daily reward request and registers the handler that
 * hides the button once a reply arrives.
 */
using System;
using CysaVel;
using CysaVel.PB;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel
{
    public class UIGuoZhanInfosPage : UIPage
    {
        public UILabel m_labGuozhanXinxi;
        public UILabel m_labGuozhanZhankuang;
        public UILabel m_labGuozhanJiangli;
        public UILabel m_labRateText;
        public UILabel m_labCanzhan;
        public UILabel m_labLingqu;

        public UILabel m_labTime;
        public UILabel m_labDefence;
        public UILabel m_labResult;
        public UIGrid m_grid;
        public UILabel m_labNotice;
        public UILabel m_labRate;
        public GameObject m_btnGo;
        public GameObject m_btnLingqu;
        public UIGrid m_rewardGrid;


        public void Init(SCCountryWarInfo msg)
        {
            m_labGuozhanXinxi.text = LanguageManager.Instance.GetText("countryWar", "cwXinxi");
            m_labGuozhanZhankuang.text = LanguageManager.Instance.GetText("countryWar", "cwZhankuang");
            m_labGuozhanJiangli.text = LanguageManager.Instance.GetText("countryWar", "cwJiangli");
            m_labRateText.text = LanguageManager.Instance.GetText("countryWar", "cwRate");
            m_labCanzhan.text = LanguageManager.Instance.GetText("countryWar", "cwCanzhan");
            m_labLingqu.text = LanguageManager.Instance.GetText("countryWar", "cwReward");

            m_labTime.text = LanguageManager.Instance.GetText("countryWar", "cwTime");
            m_labDefence.text = LanguageManager.Instance.GetText("countryWar", "cwDefence");
            m_labResult.text = LanguageManager.Instance.GetText("countryWar", "cwResult");


            // Country 1 is named Jin and any other value is named Qi, wrapped in red color markup.
            string country = "[e53434]" + (msg.nextWarCountry == 1 ? LanguageManager.Instance.GetText("rank", "countryJin") : LanguageManager.Instance.GetText("rank", "countryQi")) + "[-]";
            string time = "[69cb6c]" + msg.nextWarDay + LanguageManager.Instance.GetText("countryWar", "tianhou");
            // Zero days replaces the colored count with the plain "today" text. For example, 3
            // shows as the count 3 followed by the "days later" text.
            if (msg.nextWarDay == 0)
            {
                time = LanguageManager.Instance.GetText("countryWar", "today");
            }
            // The "nextTip" text takes the time as {0} and the country as {1}.
            m_labNotice.text = string.Format(LanguageManager.Instance.GetText("countryWar", "nextTip"), time, country);
            // The percentage is truncated, so 45.8 displays as "45%".
            m_labRate.text = ((int)msg.percentage).ToString() + "%";

            int n = 0;
            foreach (CountryWarLog w in msg.warLog)
            {
                GameObject matGo = UITools.CreatObj("UI/Pages/GuoZhan/ResultLine");
                UITools.AddChild(matGo, m_grid.gameObject);
                ResultLine line = matGo.GetComponent<ResultLine>();
                // Rows 0, 2, 4 and so on hide their background, which gives alternating striped
                // rows.
                if ((n % 2) == 0)
                    line.m_bg.enabled = false;

                DateTime dd = ServerTimerTool.UtcToDateTime(w.date);
                // The date has no zero padding, so a month of 3 shows as "3" and not "03".
                line.m_labTime.text = dd.Year + "-" + dd.Month + "-" + dd.Day;
                line.m_labDefend.text = w.country == 1 ? LanguageManager.Instance.GetText("rank", "countryJin") : LanguageManager.Instance.GetText("rank", "countryQi");
                line.m_labResult.text = GuoZhanMgr.Inst.GetResultStr(w.result);
                n++;
            }
            m_grid.Reposition();

            var g = msg.rewards;
            foreach (SelectedItem d in g)
            {
                ItemIcon reward = IconFact.CreateRewardItemIcon(new Reward(d.classId, d.objId, d.number));
                UITools.AddChild(reward.gameObject, m_rewardGrid.gameObject);

                reward.SetShowGoodsTip();
                reward.transform.localScale = Vector3.one * 0.65f;
            }

            // The go button shows only while a war is running. The claim button shows only until
            // the daily reward has been taken.
            m_btnGo.SetActive(msg.battling);
            m_btnLingqu.SetActive(!msg.dailyRewardGot);
        }

        public void OnCanZhanClick()
        {
            UIPageManager.Instance.OpenPage("GuoZhan/UIGuoZhanInfoPage", string.Empty);
        }

        public void OnCloseClick()
        {
            this.Close();
        }

        public void OnHelpClick()
        {

        }
        public void OnLingquClick()
        {
            CSGetCountryWarDailyReward m_pDataSource = new CSGetCountryWarDailyReward();
            MainSocketController.Instance.Send(OpDefine.CSGetCountryWarDailyReward, m_pDataSource);
            SCGetCountryWarDailyRewardHandler.s_callback = OnReceiveDailyReward;
        }
        public void OnReceiveDailyReward(object ipacket)
        {
            // Unity's overloaded null check also treats a destroyed object as null, so a reply
            // that arrives after the page is gone does nothing here.
            if (m_btnLingqu != null)
            {
                m_btnLingqu.SetActive(false);
            }
        }

    }
}
