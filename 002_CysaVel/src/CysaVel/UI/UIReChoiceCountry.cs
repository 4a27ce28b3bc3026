/*
 * Lets the player move to the other country or have the system reassign one, and shows what the
 * move gains or costs. OpenReChoiceCountryPage asks the server for the cost of migrating to the
 * other country. Its callback opens this page, copies the returned reward lists into the two lists
 * Init placed in m_rewards, and builds the texts. Jin and Qi clicks only change the selection,
 * while confirm or the system option opens a confirmation box. Accepting sends at most one migrate
 * request: it first leaves a team where needed, and sends nothing while the player is in a union.
 * A successful move ends in a forced relogin.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIReChoiceCountry : UIPage
    {
        public UILabel m_confirmLb;
        public UILabel m_countryJinDec;
        public UILabel m_countryQiDes;
        public GameObject m_selectedSpJin;
        public GameObject m_selectedSpQi;
        public UILabel m_systemReward;
        public UILabel m_cancelBtn;
        /// <summary>
        /// Target chosen as a DictCountryEnum value; it starts as the player's own country.
        /// </summary>
        int m_country;

        private List<Reward> m_reChoiceReward = new List<Reward>();
        private List<Reward> m_systemRechoiceReward = new List<Reward>();
        /// <summary>
        /// Holds the same two list objects as the fields above, country reward first and system
        /// reward second, so filling an entry also fills the matching field.
        /// </summary>
        private List<List<Reward>> m_rewards = new List<List<Reward>>();
        bool m_isSendToMigrateCountry = false;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();

        }

        /// <summary>
        /// Write-only; every assignment also refreshes the two selection markers.
        /// </summary>
        int CountryState
        {
            set
            {
                m_country = value;
                UpdateSelectedState();
            }
        }

        /// <summary>
        /// Replaces the list object. m_rewards still holds the list that Init added, so a value set
        /// after Init is not the list the open callback fills.
        /// </summary>
        public List<Reward> ReChoiceReward
        {
            set
            {
                m_reChoiceReward = value;
            }
        }

        public List<Reward> SystemReChoiceReward
        {
            set
            {
                m_systemRechoiceReward = value;
            }
        }

        void InitRewardInfo()
        {
            InitCountryDec();
            InitSystemRechoiceReward();
        }

        public void Init()
        {
            // OnOpenChoiceCountryPageCallBack copies by index, so index 0 receives the country
            // reward and index 1 the system reward. Each call of Init adds both lists again.
            m_rewards.Add(m_reChoiceReward);
            m_rewards.Add(m_systemRechoiceReward);
            // The player's current country starts out selected.
            CountryState = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;

            InitText();
        }

        void InitText()
        {
            m_confirmLb.text = LanguageManager.Instance.GetText("common", "OKSpace");
            m_cancelBtn.text = LanguageManager.Instance.GetText("common", "cancelSpace");
        }

        private void UpdateSelectedState()
        {
            // Any value other than Jin or Qi, ZhongLi included, hides both markers.
            switch ((DictCountryEnum)m_country)
            {
                case DictCountryEnum.Jin:
                    m_selectedSpJin.SetActive(true);
                    m_selectedSpQi.SetActive(false);
                    break;
                case DictCountryEnum.Qi:
                    m_selectedSpJin.SetActive(false);
                    m_selectedSpQi.SetActive(true);
                    break;
                default:
                    m_selectedSpJin.SetActive(false);
                    m_selectedSpQi.SetActive(false);
                    break;
            }
        }

        void InitCountryDec()
        {
            // The player's own country gets the current-country line in its own label. The other
            // country's label gets the cost text built below.
            int curCountry = (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType;
            string comDes = string.Empty;
            switch ((DictCountryEnum)curCountry)
            {
                case DictCountryEnum.Jin:
                    // [ffffff] and [-] are NGUI colour tags that show the country name in white.
                    m_countryJinDec.text = LanguageManager.Instance.GetText("country", "curCountry") + "[ffffff]" + "  " + LanguageManager.Instance.GetText("country", "jin") +LanguageManager.Instance.GetText("country","countryWord")+"[-]";
                    comDes = LanguageManager.Instance.GetText("country", "qi");
                    break;
                case DictCountryEnum.Qi:
                    m_countryQiDes.text = LanguageManager.Instance.GetText("country", "curCountry") + "[ffffff]" + "  " + LanguageManager.Instance.GetText("country", "qi") + LanguageManager.Instance.GetText("country", "countryWord") + "[-]";
                    comDes = LanguageManager.Instance.GetText("country", "jin");
                    break;
            }
            string strDec = string.Empty;
            if (m_reChoiceReward != null && m_reChoiceReward.Count > 0)
            {
                // Only the first reward is described. A positive count uses the get text. Zero or
                // a negative count uses the takeOff text with the sign flipped, so -200 shows as
                // 200.
                if (m_reChoiceReward[0].Num > 0)
                {
                    strDec = string.Format(LanguageManager.Instance.GetText("country", "chooseOtherCountryGetRuby"), comDes, LanguageManager.Instance.GetText("country", "get"), m_reChoiceReward[0].Num, UICommon.GetItemName(m_reChoiceReward[0]));
                }
                else
                {
                    strDec = string.Format(LanguageManager.Instance.GetText("country", "chooseOtherCountryGetRuby"), comDes, LanguageManager.Instance.GetText("country", "takeOff"), -m_reChoiceReward[0].Num, UICommon.GetItemName(m_reChoiceReward[0]));
                }
            }
            // With an empty reward list, strDec stays empty and clears the other country's label.
            switch ((DictCountryEnum)curCountry)
            {
                case DictCountryEnum.Jin:
                    m_countryQiDes.text = strDec;
                    break;
                case DictCountryEnum.Qi:
                    m_countryJinDec.text = strDec;
                    break;
            }
        }


        void InitSystemRechoiceReward()
        {
            string rewardDec = string.Empty;
            if (m_systemRechoiceReward != null)
            {
                foreach (Reward itemReward in m_systemRechoiceReward)
                {
                    // Each reward adds its count in one colour and its name in another, with no
                    // separator between rewards.
                    rewardDec = rewardDec + "[dd6733]" + itemReward.Num + "[-]" + "[251207FF]" + UICommon.GetItemName(itemReward) + "[-]";
                }

            }
            // An empty list blanks the label instead of showing the template.
            if (m_systemRechoiceReward.Count > 0)
            {
                m_systemReward.text = string.Format(LanguageManager.Instance.GetText("country", "changeSystemCountryDecs"), rewardDec);
            }
            else
            {
                m_systemReward.text = string.Empty;
            }
        }

        public void OnClickJin()
        {
            CountryState = (int)DictCountryEnum.Jin;
        }

        public void OnClickQi()
        {
           CountryState = (int)DictCountryEnum.Qi;
        }

        public void OnClickSystem()
        {
            // Sets the field directly and bypasses the CountryState setter. The markers keep the
            // previous choice while the system option goes straight to confirmation.
            m_country = (int)DictCountryEnum.ZhongLi;
            OpenComfirmBox();
        }

        public void OnClickConfirm()
        {
            OpenComfirmBox();
        }

        void OpenComfirmBox()
        {
            string ok = LanguageManager.Instance.GetText("common", "OKSpace");
            string strCanel = LanguageManager.Instance.GetText("common", "cancelSpace");
            string title = LanguageManager.Instance.GetText("common", "notice");
            string contanl = string.Empty;
            // Picks the prompt text: ZhongLi asks about a system reassignment, and Jin and Qi name
            // the target country.
            switch (m_country)
            {
                case (int)DictCountryEnum.ZhongLi:
                    contanl = LanguageManager.Instance.GetText("country", "isRechooseBySystem");
                    break;
                case (int)DictCountryEnum.Jin:
                    contanl = string.Format(LanguageManager.Instance.GetText("country", "isToCountry"), LanguageManager.Instance.GetText("country", "jin"));
                    break;
                case (int)DictCountryEnum.Qi:
                    contanl = string.Format(LanguageManager.Instance.GetText("country", "isToCountry"), LanguageManager.Instance.GetText("country", "qi"));
                    break;
                default:
                    LogFact.Inst().LogError("wrong type m_country" + m_country);
                    break;
            }
            // Choosing the player's current country just closes the page, with no prompt and no
            // request.
            if(m_country == (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
            {
                Close();
                return;
            }

            BoxManager.intance.CreateTextTipWithTitle(ok, strCanel, title, contanl, (bool isDone) =>
                {
                    if (isDone)
                    {
                        SendMigrateCountry();
                    }
                }, false);
        }

        void SendMigrateCountry()
        {
            // Checked again when the box is accepted, before anything is sent.
            if (m_country == (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
            {
                Close();
                return;
            }
            // A team member outside any union registers OnSendMigrateCountry as TeamManager's
            // country-change callback and then asks to leave the team.
            if(TeamManager.Instance.IsInTeam && UserManager.Instance.CurPlayer.UnionId == 0)
            {
                TeamManager.Instance.CountryChangeCallBack = OnSendMigrateCountry;
                TeamManager.Instance.QuitTeam(TeamManager.Instance.TeamId);
            }

            // A union member only gets the exitUnion message and nothing is sent. A player who is
            // not in a team sends at once.
            if (UserManager.Instance.CurPlayer.UnionId != 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "exitUnion"));
            }
            else if (!TeamManager.Instance.IsInTeam)
            {
                // m_isSendToMigrateCountry makes sure only one migrate request is sent.
                OnSendMigrateCountry();
            }
        }

        private void OnExitUnionCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                OnSendMigrateCountry();
                ShopManager.Instance.UpdateGuildShopState(0);
            }
        }

        private void OnMigrateCountryCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // On success, the team callback is cleared and the single button of the box calls
                // ReloginTools.GameRelogin. A failure leaves the page open.
                Close();
                TeamManager.Instance.CountryChangeCallBack = null;
                string ok = LanguageManager.Instance.GetText("country", "reLogin");
                string contanl = LanguageManager.Instance.GetText("country", "reChoiceCountryNeedReLogin");
                string title = LanguageManager.Instance.GetText("common", "notice");
                BoxManager.intance.CreatOneButtonBox(ok, contanl, title, (bool isDone) =>
                {
                   ReloginTools.GameRelogin();
                });
            }
        }


        public void OnSendMigrateCountry()
        {
            // The flag is set before the request goes out and is never cleared in this class.
            // After a failure, this page sends nothing more, whether the call comes directly or
            // through TeamManager.
            if (!m_isSendToMigrateCountry)
            {
                m_isSendToMigrateCountry = true;
                CountryManager.Instance.MigrateCountry(m_country, OnMigrateCountryCallBack);
            }
        }

        public static void OpenReChoiceCountryPage()
        {
            // Asks the cost of moving to the other of the two countries. Any other country type
            // only logs a warning, and no page opens.
            switch (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType)
            {
                case DictCountryEnum.Jin:
                    CountryManager.Instance.GetMigrateCost((DictCountryEnum)DictCountryEnum.Qi, OnOpenChoiceCountryPageCallBack);
                    break;
                case DictCountryEnum.Qi:
                    CountryManager.Instance.GetMigrateCost((DictCountryEnum)DictCountryEnum.Jin, OnOpenChoiceCountryPageCallBack);
                    break;
                default:
                    LogFact.Inst().LogWarning("not have the country type");
                    break;
            }
        }

        public static void OnOpenChoiceCountryPageCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // The page is opened before the reward lists are read. The copy below finds
                // entries in m_rewards only once Init has run on this page.
                UIPage countryPage = UIPageManager.Instance.OpenPage("CountryBattle/UIReChoiceCountry");
                List<List<Reward>> rewards = extraObj as List<List<Reward>>;
                if (rewards != null && countryPage != null)
                {
                    UIReChoiceCountry uiPage = countryPage as UIReChoiceCountry;

                    // Copies each returned list into the matching page list, limited by both
                    // counts, so extra entries on either side are ignored. For example, three
                    // returned lists fill only the two page lists.
                    for (int i = 0; i < rewards.Count && i < uiPage.m_rewards.Count; i++)
                    {
                        uiPage.m_rewards[i].AddRange(rewards[i]);
                    }
                    // Texts are built only after the rewards are in place. If the result or the
                    // page is null, no reward text is set.
                    uiPage.InitRewardInfo();
                }
            }
        }
    }
}
