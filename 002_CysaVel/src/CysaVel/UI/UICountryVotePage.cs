/*
 * Shows the list of candidates for country king. While candidates can still join, it also shows
 * the player's own rank, the player's vote count, a name search and a countdown to the end of the
 * state. DoOpen reads the country state from the page options. Init, or RreshData, then sorts the
 * candidates by rank and builds one cell per candidate through FlushInfo: ten at once and the rest
 * in a coroutine. It then starts a timer and shows the vote amount. m_cadidates keeps the shown
 * list, so clearing the search box can rebuild it after a search has replaced the grid with one
 * cell. The timer started in InitTimer is removed again in DoClose or OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UICountryVotePage : UIPage
    {
        public UISprite m_titleSp;
        public UILabel m_RankLb;
        public UILabel m_PlayerNameLb;
        public UILabel m_GetCountLb;
        public UILabel m_UnionNameLb;
        public UIScrollView m_ScrollView;
        public UIGrid m_Grid;
        public UILabel m_SignUpLb;
        public UISprite m_SignUpBtn;
        const int MAX_CADIDATE_NUM = 100;
        /// <summary>
        /// Number of cells FlushInfo creates in one go; DelayLoad creates the cells after these.
        /// </summary>
        const int ONE_CADIDATE_NUM = 10;
        int cadidateIndex = 1;

        public UILabel m_leftTimeTitle;
        public UILabel m_leftTime;
        public GameObject m_leftObj;

        public GameObject m_myInfo;
        public UILabel m_myRankTitle;
        public UILabel m_myRank;
        public UILabel m_myGetTitle;
        public UILabel m_myGetNum;

        public GameObject m_voteBar;

        public GameObject m_find;
        public UILabel m_findTitle;
        public UIInput m_playerName;

        public UILabel m_voteAmountLb;
        public UISprite m_voteSprite;
		
		/// <summary>
		/// Keeps its previous value unless the CountryState option matches one of the three handled
		/// values. Init treats only Participanting specially.
		/// </summary>
		CountryStateType m_CountryState;
		/// <summary>
		/// Copy of the candidates shown by the last Init, filled by FlushInfo and DelayLoad. A
		/// search result never enters it, so OnDeleteFindPlayerName can rebuild the full list from
		/// it.
		/// </summary>
		List<CountryKingCadidate> m_cadidates;
        /// <summary>
        /// Passed to every cell that LoadCadidateCell creates; Init sets it to true before any cell
        /// is built.
        /// </summary>
        bool isShowVoteBtn = false;
        /// <summary>
        /// The pending DelayLoad run, kept so that a new FlushInfo can stop it before loading
        /// another list.
        /// </summary>
        Coroutine m_loadCoroutine = null;

        /// <summary>
        /// Timer handle from InitTimer. Zero means no timer was created, so DoClose and OnDestroy
        /// skip the removal.
        /// </summary>
        int timeId;
        int m_updateTime = 500;
        /// <summary>
        /// End of the participation state, in the same units as ServerTimerTool.ServerUtcNow.
        /// DoUpdate divides the difference by 1000 to get whole seconds.
        /// </summary>
        long endTime;
        /// <summary>
        /// Gate for DoUpdate. InitTimer sets it and DoClose clears it, so a tick that arrives after
        /// closing changes nothing.
        /// </summary>
        bool isCanUpdateTime = false;

        protected override void DoOpen()
        {
            base.DoOpen();
            // Without this option, the state from an earlier open stays in place. Int32.Parse
            // throws a FormatException if the option is not a whole number.
            if (m_options.ContainsKey("CountryState"))
            {
                if(Int32.Parse(m_options["CountryState"]) == (int)DictCountryStateEnum.Signing)
			    {
				    m_CountryState = CountryStateType.Signing;
			    }
			    if(Int32.Parse(m_options["CountryState"]) == (int)DictCountryStateEnum.Voting)
			    {
				    m_CountryState = CountryStateType.Voting;
			    }
			    if(Int32.Parse(m_options["CountryState"]) == (int)DictCountryStateEnum.Participanting)
			    {
				    m_CountryState = CountryStateType.Participanting;
			    }
            }
            InitText();
        }
		
		public void Init(List<CountryKingCadidate> cadidates)
		{
            UITools.CleanParentChlid(m_Grid.gameObject);
            // Sorts the caller's list in place by ascending rank, which is also the order the
            // cells are added to the grid. For example, ranks 3, 1, 2 become 1, 2, 3.
            cadidates.Sort((a,b)=>a.Rank - b.Rank);

            isShowVoteBtn = true;

            if (m_CountryState == CountryStateType.Participanting)
            {
                // Assumes the current state object is a CountryState_Participant. The as cast
                // gives null otherwise, and the reads below depend on it.
                CountryState_Participant ParticipantState = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Participant;
                m_leftObj.transform.localPosition = new Vector3(240f, 445f, 0f);
                m_SignUpBtn.gameObject.SetActive(false);
                endTime = ParticipantState.StateEndTime;
                isShowVoteBtn = true;
                m_leftTimeTitle.text = LanguageManager.Instance.GetText("country", "signLeftTime");

                m_myInfo.gameObject.SetActive(true);
                m_find.gameObject.SetActive(true);
                // A rank of zero or below means the player is not on the list, so a localized
                // not-in-list text replaces the number.
                if (ParticipantState.CurPlayerCadidate.Rank > 0)
                {
                    m_myRank.text = ParticipantState.CurPlayerCadidate.Rank.ToString();
                }
                else
                {
                    m_myRank.text = LanguageManager.Instance.GetText("arena", "rankNotInList");
                }
                m_myGetNum.text = ParticipantState.CurPlayerCadidate.VateNum.ToString();

            }
            // The field gets a fresh list before FlushInfo refills it from the argument. When
            // OnDeleteFindPlayerName passes m_cadidates itself, the argument still refers to the
            // old list, so the refill reads the old entries and not the new empty list.
            m_cadidates = null;
            m_cadidates = new List<CountryKingCadidate>();
            FlushInfo(cadidates);
            // Starts the countdown that DoUpdate shows; the returned id is the one DoClose and
            // OnDestroy remove later.
            InitTimer();
            RefreshVoteAmount();

            // The CountryVoteIconOnOff module switch decides on every Init whether the vote bar is
            // shown.
            if (ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.CountryVoteIconOnOff))
            {
                m_voteBar.SetActive(true);
            }
            else
            {
                m_voteBar.SetActive(false);
            }
        }

        public void FlushInfo(List<CountryKingCadidate> cadidates)
        {
            // A null list leaves both the grid and m_cadidates as they are.
            if (cadidates == null) return;
            // Stops a still-running DelayLoad from an earlier call, so it does not keep adding
            // cells from the previous list.
            if (m_loadCoroutine != null)
            {
                StopCoroutine(m_loadCoroutine);
                m_loadCoroutine = null;
            }

            for (int i = 0; i < cadidates.Count; i++)
            {
                if(i >= ONE_CADIDATE_NUM)
                {
                    break;
                }
                if (m_cadidates != null)
                {
                    m_cadidates.Add(cadidates[i]);
                }
                LoadCadidateCell(cadidates[i]);
            }
            
            // The grid is enabled and laid out after the first batch, so these cells are
            // positioned before the coroutine adds more.
            m_Grid.enabled = true;
            m_Grid.Reposition();

            // For example, with 25 candidates, cells 0 to 9 are built above and DelayLoad builds
            // cells 10 to 24, starting at index 10.
            if(cadidates.Count > ONE_CADIDATE_NUM)
            {
                m_loadCoroutine = StartCoroutine(DelayLoad(ONE_CADIDATE_NUM, cadidates));
            }
        }

        IEnumerator DelayLoad(int index, List<CountryKingCadidate> cadidates)
        {
            // Counts the cells built in this run and stops at ONE_CADIDATE_NUM. The first yield
            // comes after ten cells, and every later cell yields again, so the remaining cells
            // then arrive one per frame.
            int startIndex = 0;
            for (int i = index; i < cadidates.Count; i++)
            {
                if (m_cadidates != null)
                {
                    m_cadidates.Add(cadidates[i]);
                }
                LoadCadidateCell(cadidates[i]);
                if (startIndex < ONE_CADIDATE_NUM)
                    startIndex++;
                if (startIndex >= ONE_CADIDATE_NUM)
                {
                    index = 0;
                    m_Grid.Reposition();
                    yield return i;
                }
            }
            // Final layout once every remaining cell exists.
            m_Grid.Reposition();
            yield return null;
        }

        void InitTimer()
        {
            timeId = TimerFactory.GetInstance().CreateAndStart(m_updateTime, DoUpdate, true, false, true);
            isCanUpdateTime = true;
        }

        void DoUpdate(string str = "")
        {
            if (!isCanUpdateTime)
            {
                return;
            }

            // Milliseconds left, cut down to whole seconds. For example, 3,725,000 ms gives 3725
            // s, which splits into 1 hour, 2 minutes and 5 seconds. It shows as 1:2:05, because
            // only the seconds field is zero-padded.
            long deltaTime = (endTime - ServerTimerTool.ServerUtcNow) / 1000;
            if (deltaTime > 0)
            {
				long hour = deltaTime / 60 / 60;
				long min = (deltaTime / 60) % 60;
				long sec = deltaTime % 60;
                string timeText = string.Format("{0}:{1}:{2:D2}", hour, min, sec);
                if (m_leftTime != null)
                    m_leftTime.text = timeText;
            }
            else
            {
                // Once the end time is reached, the countdown title is hidden and the time text is
                // cleared; DoUpdate never shows them again.
                if (m_leftTimeTitle != null)
                    m_leftTimeTitle.gameObject.SetActive(false);
                if (m_leftTime != null)
                m_leftTime.text = string.Empty;
            }
        }

        private void InitText()
        {
            m_RankLb.text = LanguageManager.Instance.GetText("country", "rank");
            m_PlayerNameLb.text = LanguageManager.Instance.GetText("country", "candidatePlayer");
            m_GetCountLb.text = LanguageManager.Instance.GetText("country", "gainVotes");
            m_UnionNameLb.text = LanguageManager.Instance.GetText("country", "blengUnion");
            m_SignUpLb.text = LanguageManager.Instance.GetText("country", "signUp");

            m_myRankTitle.text = LanguageManager.Instance.GetText("rank", "myRank");
            m_myGetTitle.text = LanguageManager.Instance.GetText("country", "gainVotes");

            m_findTitle.text = LanguageManager.Instance.GetText("country", "findSpace");
            // The input's own label carries the search hint text. If the input has no UILabel, it
            // is left as it is.
            UILabel labelCom = m_playerName.GetComponent<UILabel>();
            if (labelCom != null)
                labelCom.text = LanguageManager.Instance.GetText("country", "inputFindPlayerName");
        }
		
		/// <summary>
		/// Same as Init; the sign-up result and the clearing of the search box both rebuild the
		/// page through it.
		/// </summary>
		public void RreshData(List<CountryKingCadidate> cadidateList)
		{
			Init(cadidateList);
		}
		
		void LoadCadidateCell(CountryKingCadidate cadidate)
		{
            GameObject CandidateCellObj = UITools.CreatObj("UI/Pages/CountryBattle/UICountryCandidateCell");
            if (CandidateCellObj)
            {
                UICountryCandidateCell countryCandidateCell = CandidateCellObj.GetComponent<UICountryCandidateCell>();
                if(countryCandidateCell)
                {
                    // Each cell receives the candidate's rank, the vote-button flag and the scroll
                    // view it sits in.
                    countryCandidateCell.Init(cadidate, cadidate.Rank, isShowVoteBtn, m_ScrollView);
                }
            }
            UITools.AddChild(CandidateCellObj, m_Grid.gameObject);
		}

        public void RefreshVoteAmount()
        {
            if(m_voteAmountLb)
            {
                m_voteAmountLb.text = CountryManager.Instance.CurCountryInfo.CadidateAmount.ToString();
            }
            if(m_voteSprite)
            {
                m_voteSprite.spriteName = UICommon.GetEconomySprName(EconomyEnum.Vote);
                // Resizes the sprite to the economy icon just assigned.
                m_voteSprite.MakePixelPerfect();
            }
        }

        public void OnClickSignUp()
        {
            string desc = LanguageManager.Instance.GetText("country", "isSignUp");
            string needCount = CountryManager.Instance.GetSignCostRuby().ToString();
            string needTitle = LanguageManager.Instance.GetText("country", "signUpCostRuby");
            string title = LanguageManager.Instance.GetText("common", "notice");

            BoxManager.intance.CreatNeedEcomTwoBtnBox(needTitle, ShowEconomyEnum.Ruby, needCount, desc, OnSignUp, title);

        }
        private void OnSignUp(bool isOk)
        {
            if (!isOk) return;
            // The ruby balance is checked on the client first. The apply request is sent only when
            // the balance covers the sign-up cost; otherwise a no-ruby message is shown.
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= CountryManager.Instance.GetSignCostRuby())
            {
                CountryManager.Instance.CandidateApply(OnSignUpCallBack);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "noRuby"));
            }
        }

        public void OnSignUpCallBack(int errorCode, object extraObj, object customObj)
        {
            // On success, the returned candidate list rebuilds the whole page through RreshData;
            // on an error code, nothing changes.
            if (errorCode == 0)
            {
                List<CountryKingCadidate> cadidateList = extraObj as List<CountryKingCadidate>;
                RreshData(cadidateList);
            }
        }

        public void OnClickFindPlayer()
        {
            // Only a non-empty name starts a server search; an empty one just shows the prompt
            // text.
            if (m_playerName.value != string.Empty)
            {
                CountryManager.Instance.SearchCountryCandidatePlayer(m_playerName.value, OnClickFindCallBack);
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "inputFindPlayerName"));
            }
        }
        public void OnClickFindCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                if (extraObj != null)
                {
                    // A found player replaces the grid contents with a single cell. m_cadidates is
                    // left untouched so OnDeleteFindPlayerName can restore the full list.
                    UITools.CleanParentChlid(m_Grid.gameObject);
                    LoadCadidateCell(extraObj as CountryKingCadidate);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("country", "notFindPlayer"));
                }
            }
        }

        public void OnDeleteFindPlayerName()
        {
            // Rebuilds the full list only once the search box is empty again.
            if (m_playerName.value == string.Empty)
            {
                RreshData(m_cadidates);
            }
        }

        public override void DoClose()
        {
            base.DoClose();
            // Clearing isCanUpdateTime as well makes any tick that still arrives return early.
            if (timeId != 0)
            {
                TimerFactory.GetInstance().Remove(timeId);
                isCanUpdateTime = false;
            }
        }

		private void OnDestroy()
		{
            // Also removes the timer when the page is destroyed without going through DoClose.
            if (timeId != 0)
            {
                TimerFactory.GetInstance().Remove(timeId);
            }
		}
    }
}
