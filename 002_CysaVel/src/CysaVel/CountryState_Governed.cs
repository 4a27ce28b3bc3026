/*
 * Country state for the governed phase: keeps the HuangBang and GuanBang strings and a map from
 * title to the player holding it. InitData builds that map from the server message, and
 * GetOfficial and GetPlayerCountryTitle read it. InitData must be called before either lookup,
 * because the map is only created there.
 */
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class CountryState_Governed : CountryState
    {
        private Dictionary<DictCountryTitleEnum, PreviewPlayerSimple> m_titleUsers;
        private string m_huangBang;
        private string m_guanBang;

        public CountryState_Governed()
        { 
            m_stateType = CountryStateType.Governed;
        }

        public void InitData(MyCountryState.GovernedStateInfo stateInfo)
        {
            m_countryType = (DictCountryEnum)stateInfo.country;
            m_stateEndTime = stateInfo.stateEndTime;
            m_huangBang = stateInfo.huangbang;
            m_guanBang = stateInfo.guanbang;

            m_titleUsers = new Dictionary<DictCountryTitleEnum, PreviewPlayerSimple>();


            // The two arrays are parallel. Index 0 pairs the king with the title from
            // CountryUtil.GetKingTitle, so for a country without a king title the king is stored
            // under NONE. The four officials follow in order. Null seats are skipped, so the map
            // can hold fewer than five entries.
            PlayerSimpleInfo[] users = { stateInfo.king, stateInfo.taishi, stateInfo.taifu, stateInfo.taibao, stateInfo.taiwei };
            DictCountryTitleEnum[] countryTitles = { CountryUtil.GetKingTitle(m_countryType), DictCountryTitleEnum.TAISHI, DictCountryTitleEnum.TAIFU, DictCountryTitleEnum.TAIBAO, DictCountryTitleEnum.TAIWEI };

            for(int i = 0;i < countryTitles.Length;++i){
                if(users[i] != null){
                    PreviewPlayerSimple playerSimple = new PreviewPlayerSimple();
                    playerSimple.InitData(users[i]);
                    m_titleUsers.Add(countryTitles[i], playerSimple);
                }
            }
        }

        public void UpdateHuangBang(string huangBang)
        {
            m_huangBang = huangBang;
        }

        public void UpdateGuanBang(string guanBang)
        {
            m_guanBang = guanBang;
        }

        public string HuangBang { get { return m_huangBang; } }

        public string GuanBang { get { return m_guanBang; } }

        /// <summary>
        /// Returns null for any title that has no holder in the map.
        /// </summary>
        public PreviewPlayerSimple GetOfficial(DictCountryTitleEnum officialType)
        {
            if (m_titleUsers.ContainsKey(officialType))
            {
                return m_titleUsers[officialType];
            }

            return null;
        }

        /// <summary>
        /// Linear scan over at most five holders. Returns the first title whose holder has this
        /// uid, or NONE when the player holds no seat.
        /// </summary>
        public DictCountryTitleEnum GetPlayerCountryTitle(long playerId)
        {
            foreach (var kvp in m_titleUsers)
            {
                if (kvp.Value.Uid == playerId)
                {
                    return kvp.Key;
                }
            }

            return DictCountryTitleEnum.NONE;
        }
    }
}
