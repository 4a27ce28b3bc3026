/*
 * Country state for the voting phase, holding whether the player has voted. InitData loads it from
 * the server message, and UpdateVotedState changes it afterwards.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState_Voting : CountryState
    {
        private bool m_bVoted;

        public CountryState_Voting()
        { 
            m_stateType = CountryStateType.Voting;
        }
        public bool IsVoted { get { return m_bVoted; } }

        public void InitData(MyCountryState.VotingStateInfo stateInfo)
        {
            m_countryType = (DictCountryEnum)stateInfo.country;
            m_stateEndTime = stateInfo.stateEndTime;
            m_bVoted = stateInfo.voted;
        }

        public void UpdateVotedState(bool isVoted)
        {
            m_bVoted = isVoted;
        }
    }
}
