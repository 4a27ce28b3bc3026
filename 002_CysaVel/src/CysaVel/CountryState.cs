/*
 * Base type for the player's country state, holding country type, state type and state end time.
 * The constructor sets ZhongLi, None and 0. GenrateState turns a MyCountryState packet into the
 * subclass for its stateType and initialises it from the matching sub-message.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState
    {
        protected DictCountryEnum m_countryType;
        protected CountryStateType m_stateType;

        protected long m_stateEndTime;

        public CountryState()
        {
            m_countryType = DictCountryEnum.ZhongLi;
            m_stateType = CountryStateType.None;
            m_stateEndTime = 0;
        }

        public DictCountryEnum CountryType { get { return m_countryType; } }
        public CountryStateType StateType { get { return m_stateType; } }
        public long StateEndTime { get { return m_stateEndTime; } }

        /// <summary>
        /// Returns null when stateType matches none of the listed cases.
        /// </summary>
        public static CountryState GenrateState(MyCountryState myCountryState)
        {
            CountryState state = null;
            switch (myCountryState.stateType)
            {
                // NON builds a CountryState_None and reads no sub-message.
                case MyCountryState.CountryStateType.NON:
                    state = new CountryState_None();
                    break;
                // Each case reads only the sub-message named after its own state, such as
                // governedState for GOVERNED.
                case MyCountryState.CountryStateType.GOVERNED:
                {
                    CountryState_Governed cinstate = new CountryState_Governed();
                    cinstate.InitData(myCountryState.governedState);
                    state = cinstate;
                }
                    break;
                case MyCountryState.CountryStateType.SIGNING:
                {
                    CountryState_Signing signingState = new CountryState_Signing();
                    signingState.InitData(myCountryState.signingState);
                    state = signingState;
                }
                    break;
                case MyCountryState.CountryStateType.VOTING:
                {
                    CountryState_Voting votingState = new CountryState_Voting();
                    votingState.InitData(myCountryState.votingState);
                    state = votingState;
                }
                    break;
                case MyCountryState.CountryStateType.PARTICIPANT:
                {
                    CountryState_Participant participantState = new CountryState_Participant();
                    participantState.InitData(myCountryState.participantState);
                    state = participantState;
                }
                    break;
                default:
                    break;
            }
            return state;
        }
    }
}
