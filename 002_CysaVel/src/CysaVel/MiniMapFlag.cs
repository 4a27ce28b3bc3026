/*
 * Drives one flag marker on the battle minimap from a SceneWarFlag update: it picks the colour
 * sprite, sets the HP slider and toggles a highlight effect. UpdateFlagInfo is the entry point. It
 * works out whether the flag's country is the attacking country, chooses colours by battle type,
 * decides the effect, and then turns spareHP into a fraction for SetHpPercent. The effect rules
 * read five static ownership fields shared by every MiniMapFlag instance, so one flag's effect can
 * depend on the last reported state of the others.
 */
using UnityEngine;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class MiniMapFlag : MonoBehaviour
    {
        /// <summary>
        /// 旗子模式
        /// </summary>
        public enum FlagType
        {
            YELLOW = 0,
            BLUE,
            RED
        }

        public GameObject m_yellow;
        public GameObject m_blue;
        public GameObject m_red;

        public UISlider m_hpSlider_Blue;
        public UISlider m_hpSlider_Red;

        public GameObject m_flagEffect;

        /// <summary>
        /// 旗帜当前阵营是否是 攻击方
        /// </summary>
        public bool isBelong2Attacker;


        /**********************************问题旗子显示特效start*********************/
        private static bool m_isOutBelong = false;
        /// <summary>
        /// Shared by all instances, each of these statics, along with m_isOutBelong above, records
        /// whether its flag was held by the attacker at its last update. Mid and Main read them, so
        /// results depend on the order in which updates arrive, and the values persist until they
        /// are overwritten.
        /// </summary>
        private static bool m_isLeftBelong = false;
        private static bool m_isRightBelong = false;
        private static bool m_isMidBelong = false;
        private static bool m_isMainBelong = false;

        /// <summary>
        /// Starts at a value matching no FlagType, so the first SetFlagType call always activates
        /// one sprite instead of returning early.
        /// </summary>
        private FlagType m_curType = (FlagType)99999;
        public void SetFlagType(FlagType type)
        {
            // Repeated calls with the same type return here, so the three SetActive calls run only
            // on a change.
            if (m_curType == type)
                return;

            m_curType = type;

            m_yellow.SetActive(m_curType == FlagType.YELLOW);
            m_blue.SetActive(m_curType == FlagType.BLUE);
            m_red.SetActive(m_curType == FlagType.RED);
        }

        public void UpdateFlagInfo(SceneWarFlag info)
        {
            int country = info.country;
            isBelong2Attacker = info.country == GuoZhanMgr.Inst.m_attackCountryId;
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                // In a country battle, country 1 shows blue and country 2 red; any other value
                // leaves the previous sprite.
                if (country == 1)
                {
                    SetFlagType(FlagType.BLUE);
                }
                else if (country == 2)
                {
                    SetFlagType(FlagType.RED);
                }

                // Taken when the local player's country is the attacker; here the effect shows on
                // flags the attacker does not hold, subject to the Mid and Main conditions.
                if((int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == GuoZhanMgr.Inst.m_attackCountryId)
                {
                    if (info.flagId == (int)DictFlagNoEnum.FlagOut)
                    {
                        m_isOutBelong = isBelong2Attacker;
                        if (!isBelong2Attacker)
                        {
                            ShowEffect();
                        }
                        else
                        {
                            HideEffect();
                        }
                    }
                    else if (info.flagId == (int)DictFlagNoEnum.FlagLeft)
                    {
                        m_isLeftBelong = isBelong2Attacker;
                        if (!isBelong2Attacker)
                        {
                            ShowEffect();
                        }
                        else
                        {
                            HideEffect();
                        }
                    }
                    else if (info.flagId == (int)DictFlagNoEnum.FlagRight)
                    {
                        m_isRightBelong = isBelong2Attacker;
                        if (!isBelong2Attacker)
                        {
                            ShowEffect();
                        }
                        else
                        {
                            HideEffect();
                        }
                    }
                    else if (info.flagId == (int)DictFlagNoEnum.FlagMid)
                    {
                        // Mid shows the effect only if the attacker holds at least one of Out,
                        // Left or Right and does not hold Mid; otherwise it is hidden.
                        m_isMidBelong = isBelong2Attacker;
                        if (m_isOutBelong || m_isLeftBelong || m_isRightBelong)
                        {
                            if (!isBelong2Attacker)
                            {
                                ShowEffect();

                            }
                            else
                            {
                                HideEffect();
                            }
                        }
                        else
                        {
                            HideEffect();
                        }
                    }
                    else if (info.flagId == (int)DictFlagNoEnum.FlagMain)
                    {
                        // Example: Left and Mid held by the attacker with Main not held gives the
                        // effect; if Mid is not held, Main's effect is hidden whatever else is
                        // held.
                        m_isMainBelong = isBelong2Attacker;
                        if ((m_isOutBelong || m_isLeftBelong || m_isRightBelong)
                            && m_isMidBelong)
                        {
                            if (!isBelong2Attacker)
                            {
                                ShowEffect();

                            }
                            else
                            {
                                HideEffect();
                            }
                        }
                        else
                        {
                            HideEffect();
                        }
                    }
                }
                else
                {
                    // For a defending player the rule flips: any flag held by the attacker shows
                    // the effect, with no dependence on the other flags.
                    if (isBelong2Attacker)
                    {
                        ShowEffect();
                    }
                    else
                    {
                        HideEffect();
                    }

                }

            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                //红血攻城旗子拥有者顺序固定，且图标用比分图标
                SetFlagType(isBelong2Attacker ? FlagType.BLUE : FlagType.RED);
            }

            // Max HP comes from the flag's country-war dictionary entry, through its commonAttrID,
            // and the hp of that common-attribute entry.
            int commonAttrID = DictDataManager.Instance.dictCountryWarFlag.GetModel(info.flagId).commonAttrID;
            int totalHp = (int)DictCommonAttributeManager.Instance.GetMemeryModel(commonAttrID).hp;

            float percent = (float)info.spareHP / totalHp;
            // Only the upper end is clamped. Example: spareHP 3000 with totalHp 2000 gives 1.5,
            // shown as 1; spareHP 500 gives 0.25.
            percent = (percent > 1f) ? 1f : percent;
            SetHpPercent(country, percent);
        }

        /// <summary>
        /// 设置血量百分比
        /// </summary>
        /// <param name="value"></param>
        public void SetHpPercent(int flagCountry, float value)
        {
            // A country battle picks the slider by the flag's country (2 red, 1 blue) and shows
            // only that one; other country values change nothing.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle)
            {
                if (flagCountry == 2)
                {
                    m_hpSlider_Red.value = value;
                    m_hpSlider_Blue.gameObject.SetActive(false);
                    m_hpSlider_Red.gameObject.SetActive(true);

                }
                else if (flagCountry == 1)
                {
                    m_hpSlider_Blue.value = value;
                    m_hpSlider_Blue.gameObject.SetActive(true);
                    m_hpSlider_Red.gameObject.SetActive(false);

                }
            }
            else if (SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle)
            {
                //红血攻城旗子拥有者顺序固定，且图标用比分图标
                if (!isBelong2Attacker)
                {
                    // A flag not held by the attacker writes the red slider and hides blue without
                    // changing red's active state; an attacker flag always shows a full blue
                    // slider and ignores value.
                    m_hpSlider_Red.value = value;
                    m_hpSlider_Blue.gameObject.SetActive(false);
                }
                else
                {
                    m_hpSlider_Red.gameObject.SetActive(false);
                    m_hpSlider_Blue.gameObject.SetActive(true);
                    m_hpSlider_Blue.value = 1;
                }
            }
        }

        public void ShowEffect()
        {
            m_flagEffect.SetActive(true);
        }

        public void HideEffect()
        {
            m_flagEffect.SetActive(false);
        }
    }
}
