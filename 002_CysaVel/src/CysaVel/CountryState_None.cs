/*
 * Default country state: type None, country ZhongLi and no end time.
 */
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState_None : CountryState
    {
        public CountryState_None()
        {
            m_stateType = CountryStateType.None;
            m_countryType = DictCountryEnum.ZhongLi;
            m_stateEndTime = 0;
        }
    }
}
