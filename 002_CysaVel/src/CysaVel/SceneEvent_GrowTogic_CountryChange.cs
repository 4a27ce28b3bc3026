/*
 * Scene event tagged SceneEvent_GrowTogic_CountryChange that carries old and new DictCountryEnum
 * values and a DictCountryTitleEnum title.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 国家改变
     * */
    public class SceneEvent_GrowTogic_CountryChange : SceneEvent
    {
        public DictCountryEnum oldCountryType;
        public DictCountryEnum newCountryType;
        public DictCountryTitleEnum countryTitle;
        public SceneEvent_GrowTogic_CountryChange()
            : base(Type.SceneEvent_GrowTogic_CountryChange)
        { }
    }
}
