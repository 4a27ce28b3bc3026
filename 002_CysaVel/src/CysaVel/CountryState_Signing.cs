/*
 * Country state for the signing phase, holding only whether the player has signed. InitData loads
 * it from the server message, and UpdateSignedState changes it afterwards.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState_Signing : CountryState
    {
        private bool m_isSigned;

        public CountryState_Signing()
        { 
            m_stateType = CountryStateType.Signing;
        }
        public bool IsSigned { get { return m_isSigned; } }
        public bool IsVoted { get { return m_isSigned; } }

        public void InitData(MyCountryState.SigningStateInfo stateInfo)
        {
            m_countryType = (DictCountryEnum)stateInfo.country;
            m_stateEndTime = stateInfo.stateEndTime;
            m_isSigned = stateInfo.isSigned;
        }

        public void UpdateSignedState(bool isSigned)
        {
            m_isSigned = isSigned;
        }
    }
}
