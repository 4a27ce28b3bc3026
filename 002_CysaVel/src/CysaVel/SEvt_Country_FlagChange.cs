namespace CysaVel
{
    /// <summary>
    /// 旗标归属改变
    /// </summary>
    public class SEvt_Country_FlagChange : SceneEvent
    {
        /// <summary>
        /// 旗标id
        /// </summary>
        public int flagId;
        /// <summary>
        /// 旗标归属原始国家
        /// </summary>
        public int oldCountryId;
        /// <summary>
        /// 旗标归属原
        /// </summary>
        public int countryId;

        /// <summary>
        /// Carries the flag together with its old and new owning countries.
        /// </summary>
        public SEvt_Country_FlagChange()
            : base(Type.SEvt_Country_Flag_Change)
        {

        }
    }

}
