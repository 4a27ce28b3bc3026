/*
 * Country state for the participating phase. It tracks whether the player has voted or signed,
 * whether each action is currently allowed, and the player's own candidate entry. InitData fills
 * these from the server message, and the Update methods change single values afterwards.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState_Participant : CountryState
    {
        private bool m_bVoted;
        private bool m_bSigned;
        private bool m_IsCanSign;
        private bool m_IsCanVote;

        private CountryKingCadidate m_curPlayer;
        public CountryState_Participant()
        { 
            m_stateType = CountryStateType.Participanting;
        }
        public bool IsVoted { get { return m_bVoted; } }
        public bool IsSigned { get { return m_bSigned; } }

        public bool IsCanSign { get { return m_IsCanSign; } }
        public bool IsCanVote { get { return m_IsCanVote; } }


        public CountryKingCadidate CurPlayerCadidate { get { return m_curPlayer; } }

        public void InitData(MyCountryState.ParticipantStateInfo stateInfo)
        {
            m_countryType = (DictCountryEnum)stateInfo.country;
            m_stateEndTime = stateInfo.stateEndTime;
            m_bVoted = stateInfo.voted;
            m_bSigned = stateInfo.signed;
            // Starts with an empty candidate object; UpdateMyCadidateInfo replaces it with the
            // real data later.
            m_curPlayer = new CountryKingCadidate();
            m_IsCanSign = stateInfo.canSign;
            m_IsCanVote = stateInfo.canVote;
        }

        public void UpdateVotedState(bool isVoted)
        {
            m_bVoted = isVoted;
        }

        public void UpdateSignedState(bool isSigned)
        {
            m_bSigned = isSigned;
        }

        public void UpdateMyCadidateInfo(CountryKingCadidate cadiate)
        {
            m_curPlayer = cadiate;
        }
    }
}
