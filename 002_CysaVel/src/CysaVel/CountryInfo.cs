using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// Holds the player's current country state object, country skill and candidate counters.
    /// UpdateData swaps in a new state built by CountryState.GenrateState. The Update* methods
    /// forward to the state's subclass only when StateType matches, so calls made in any other
    /// state are ignored.
    /// </summary>
    public class CountryInfo
    {
        private int m_cadidateAmount;
        private int m_cadidateCostNext;
        /// <summary>
        /// Starts as CountryState_None, so the getters below have an object to read before the
        /// first UpdateData.
        /// </summary>
        private CountryState m_countryState = new CountryState_None();
        private CountrySkill m_countrySkill = new CountrySkill();

        public DictCountryEnum CountryType
        {
            get
            {
                return m_countryState.CountryType;
            }
        }

        public CountryStateType StateType {
            get { return m_countryState.StateType; }
        }

        public CountryState CurCountryState
        {
            get { return m_countryState; }
        }



        /// <summary>
        /// Gives a title only in the Governed state, where it looks up the current player's Uid.
        /// Every other state returns NONE.
        /// </summary>
        public DictCountryTitleEnum MyCountryTitle
        {
            get {
                if (this.StateType == CountryStateType.Governed)
                {
                    CountryState_Governed tempState = (CountryState_Governed)CurCountryState;
                    return tempState.GetPlayerCountryTitle(UserManager.Instance.CurPlayer.Uid);
                }
                else
                {
                    return DictCountryTitleEnum.NONE;
                }
            }
        }

        public CountrySkill MyCountrySkill
        {
            get { return m_countrySkill; }
        }

        /// <summary>
        /// Negative values are clamped, so setting -3 stores 0.
        /// </summary>
        public int CadidateAmount
        {
            get {
                return m_cadidateAmount;
            }
            set {
                if (value < 0)
                {
                    m_cadidateAmount = 0;
                }
                else
                {
                    m_cadidateAmount = value;
                }
            }
        }
        /// <summary>
        /// Unlike CadidateAmount, any value is stored as given.
        /// </summary>
        public int CadidateCost
        {
            get
            {
                return m_cadidateCostNext;
            }
            set { m_cadidateCostNext = value; }
        }

        public void UpdateHuangEn(HuangEnHaoDangInfo info)
        {
            m_countrySkill.UpdateHuangEn(info);
        }
        public void UpdateTunLiang(BeiZhanTunLiangInfo info)
        {
            m_countrySkill.UpdateTunLiang(info);
        }

        /// <summary>
        /// The whole state object is replaced, so data set earlier through UpdateSignedState,
        /// UpdateHuangBang and the like does not carry over.
        /// </summary>
        public void UpdateData(CysaVel.PB.MyCountryState myCountryState)
        {
            m_countryState = CountryState.GenrateState(myCountryState);
        }

        /// <summary>
        /// The cast relies on StateType being Governed only for a CountryState_Governed object.
        /// </summary>
        public void UpdateHuangBang(string huangBang)
        {
            if (this.StateType == CountryStateType.Governed)
            {
                ((CountryState_Governed)CurCountryState).UpdateHuangBang(huangBang);
            }
        }

        public void UpdateGuanBang(string guanBang)
        {
            if (this.StateType == CountryStateType.Governed)
            {
                ((CountryState_Governed)CurCountryState).UpdateGuanBang(guanBang);
            }
        }

        /// <summary>
        /// Only the Participanting state passes the flag on. In any other state it is dropped.
        /// </summary>
        public void UpdateSignedState(bool isSigned)
        {
            if (StateType == CountryStateType.Participanting)
            {
                ((CountryState_Participant)CurCountryState).UpdateSignedState(isSigned);
            }
        }
        public void UpdateVotedState(bool isVoted)
        {
            if (StateType == CountryStateType.Participanting)
            {
                ((CountryState_Participant)CurCountryState).UpdateVotedState(isVoted);
            }
        }
        public void UpdateMyCadidateInfo(CountryKingCadidate candidate)
        {
            if (StateType == CountryStateType.Participanting)
            {
                ((CountryState_Participant)CurCountryState).UpdateMyCadidateInfo(candidate);
            }
        }
    }

    /// <summary>
    /// Plain row for one entry of a country war ranking.
    /// </summary>
    public class CountryWarReusltRankInfo
    {
        public int rank;
        public string playername;
        public int viplev;
        public int killCount;
        public int country;
    }

    /// <summary>
    /// One king candidate with vote count and rank. InitData builds a new PreviewPlayerSimple on
    /// each call.
    /// </summary>
    public class CountryKingCadidate
    {
        private PreviewPlayerSimple m_user;
        private int m_vateNum;
        private int m_rank;

        public PreviewPlayerSimple CurUser
        {
            get { return m_user; }
        }

        public int VateNum
        {
            get { return m_vateNum; }
        }
        public int Rank
        {
            get { return m_rank; }
        }

        public void InitData(CysaVel.PB.KingCadidateInfo kingCadidateInfo)
        {
            m_user = new PreviewPlayerSimple();
            m_user.InitData(kingCadidateInfo.playerInfo);
            m_vateNum = kingCadidateInfo.voteNum;
            m_rank = kingCadidateInfo.rank;
        }
    }
}
