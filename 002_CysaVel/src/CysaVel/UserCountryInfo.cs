/*
 * Stores the player's country and title and classifies the title as king, officer or civilian. The
 * int overloads cast raw server values into the enums. The three-argument UpdateData also raises a
 * country-change scene event with the old country, the new country and the title.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 玩家国家信息
    /// </summary>
    public class UserCountryInfo
    {
        private DictCountryEnum m_countryType;
        private DictCountryTitleEnum m_countryTitle;

        public UserCountryInfo()
        { 

        }

        public DictCountryEnum CountryType { get { return m_countryType; } }
        public DictCountryTitleEnum CountryTitle { get { return m_countryTitle; } }

        /// <summary>
        /// Only JINWANG and QIWANG count as king, the same two titles CountryUtil.GetKingTitle
        /// returns. Any other title is false.
        /// </summary>
        public bool IsKing
        {
            get
            {
                switch (CountryTitle)
                {
                    case DictCountryTitleEnum.JINWANG:
                    case DictCountryTitleEnum.QIWANG:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsOfficer
        {
            get
            {
                switch (CountryTitle)
                {
                    case DictCountryTitleEnum.TAISHI:
                    case DictCountryTitleEnum.TAIFU:
                    case DictCountryTitleEnum.TAIBAO:
                    case DictCountryTitleEnum.TAIWEI:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// A title that is not king, not one of the four officers and not NONE fails all three
        /// checks.
        /// </summary>
        public bool IsCivilian
        {
            get
            {
                return CountryTitle == DictCountryTitleEnum.NONE;
            }
        }

        public void InitData(DictCountryEnum countryType, DictCountryTitleEnum countryTitle)
        {
            m_countryType = countryType;
            m_countryTitle = countryTitle;
        }
        public void InitData(int countryType, int countryTitle)
        {
            // Numbers are cast directly. A number with no matching enum name is stored as it is
            // and fails all three title checks.
            m_countryType = (DictCountryEnum)countryType;
            m_countryTitle = (DictCountryTitleEnum)countryTitle;

        }
        public void UpdateData(DictCountryEnum countryType, DictCountryTitleEnum countryTitle)
        {
            InitData(countryType, countryTitle);
        }

        public void UpdateData(int oldCountryType, int newCountryType, int countryTitle)
        {
            // The stored values change before the event is sent, so anything reading this object
            // sees the new country; the old country is carried only in the event.
            InitData(newCountryType, countryTitle);

            SceneEvent_GrowTogic_CountryChange sceneEvent = new SceneEvent_GrowTogic_CountryChange();
            sceneEvent.oldCountryType = (DictCountryEnum)oldCountryType;
            sceneEvent.newCountryType = (DictCountryEnum)newCountryType;
            sceneEvent.countryTitle = (DictCountryTitleEnum)countryTitle;
            SceneEventManager.SendEvent(sceneEvent);
        }
    }

}
