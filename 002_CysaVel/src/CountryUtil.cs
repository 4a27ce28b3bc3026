/*
 * Maps a country to its king title: Jin and Qi each have their own king title, and every other
 * country gets NONE.
 */
using UnityEngine;
using CysaVel;
using CysaVel.PB;

public class CountryUtil
{
    public CountryUtil()
    { }

    public static DictCountryTitleEnum GetKingTitle(DictCountryEnum countryType)
    {
        switch (countryType)
        {
            case DictCountryEnum.Jin:
                return DictCountryTitleEnum.JINWANG;
            case DictCountryEnum.Qi:
                return DictCountryTitleEnum.QIWANG;
            default:
                return DictCountryTitleEnum.NONE;
        }
    }
}
