/*
 * Sets up a title badge from a country title id. The same id is looked up in the title dictionary
 * and cast to DictCountryTitleEnum to choose the background sprites and enable the name
 * background. GetLabColor supplies the NGUI colour tag placed before the title name.
 * CountryTitleShowOrHide toggles the whole object.
 */
using System;
using UnityEngine;
using CysaVel;

namespace Battle
{
    public class CountryTitleBar : MonoBehaviour
    {
        public UILabel m_countryTitleNameLab;
        public UISprite m_countryTitleNameBgSpr;
        public UISprite m_countryTitleBgSpr;

        public void Init(int officeId)
        {
            DictCountryTitle.Model dictModel = DictDataManager.Instance.dictCountryTitle.GetModel(officeId);
            // An id that matches none of the listed enum members changes nothing, so the sprites
            // and the label keep whatever they held before.
            switch ((DictCountryTitleEnum)officeId)
            {
                //布衣百姓无背景色带
                case DictCountryTitleEnum.NONE:
                    // NONE only disables the name background; the label text and the title
                    // background sprite stay as they were, and dictModel is not read.
                    m_countryTitleNameBgSpr.enabled = false;
                    break;
                //太师
                case DictCountryTitleEnum.TAISHI:
                    // Each rank from TAISHI to QIWANG pairs steps_back_11 to 16 with
                    // countryTitle_back_1 to 6, in the same order.
                    m_countryTitleBgSpr.spriteName = "steps_back_11";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_1";
                    m_countryTitleNameBgSpr.enabled = true;
                    // The colour tag is prepended with no closing [-], so for TAISHI the label
                    // becomes [8aec7d] followed by titleName, and that colour runs to the end of
                    // the text.
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.TAISHI) + dictModel.titleName;
                    break;
                //太傅
                case DictCountryTitleEnum.TAIFU:
                    m_countryTitleBgSpr.spriteName = "steps_back_12";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_2";
                    m_countryTitleNameBgSpr.enabled = true;
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.TAIFU) + dictModel.titleName;
                    break;
                //太保
                case DictCountryTitleEnum.TAIBAO:
                    m_countryTitleBgSpr.spriteName = "steps_back_13";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_3";
                    m_countryTitleNameBgSpr.enabled = true;
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.TAIBAO) + dictModel.titleName;
                    break;
                //太尉
                case DictCountryTitleEnum.TAIWEI:
                    m_countryTitleBgSpr.spriteName = "steps_back_14";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_4";
                    m_countryTitleNameBgSpr.enabled = true;
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.TAIWEI) + dictModel.titleName;
                    break;
                //晋王
                case DictCountryTitleEnum.JINWANG:
                    m_countryTitleBgSpr.spriteName = "steps_back_15";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_5";
                    m_countryTitleNameBgSpr.enabled = true;
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.JINWANG) + dictModel.titleName;
                    break;
                //齐王
                case DictCountryTitleEnum.QIWANG:
                    m_countryTitleBgSpr.spriteName = "steps_back_16";
                    m_countryTitleNameBgSpr.spriteName = "countryTitle_back_6";
                    m_countryTitleNameBgSpr.enabled = true;
                    m_countryTitleNameLab.text = GetLabColor(DictCountryTitleEnum.QIWANG) + dictModel.titleName;
                    break;
            }
        }

        /// <summary>
        /// Returns an empty string for NONE and for any unlisted value, which leaves the name in
        /// the label's default colour.
        /// </summary>
        public String GetLabColor(DictCountryTitleEnum type)
        {
            String val = string.Empty;
            switch (type)
            {
                case DictCountryTitleEnum.TAISHI:
                    val = "[8aec7d]";
                    break;
                case DictCountryTitleEnum.TAIFU:
                    val = "[f1acf5]";
                    break;
                case DictCountryTitleEnum.TAIBAO:
                    val = "[f08dda]";
                    break;
                case DictCountryTitleEnum.TAIWEI:
                    val = "[f2da67]";
                    break;
                case DictCountryTitleEnum.JINWANG:
                    val = "[c5ec96]";
                    break;
                case DictCountryTitleEnum.QIWANG:
                    val = "[f4c869]";
                    break;
            }
            return val;
        }

        public void CountryTitleShowOrHide(bool isShow)
        {
            gameObject.SetActive(isShow);
        }

        public void Destroy()
        {
        }
    }
}
