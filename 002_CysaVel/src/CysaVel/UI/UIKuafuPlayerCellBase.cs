/*
 * Fills the shared player fields of a cell from a PlayerSimpleInfo: hero icon, name, fight power,
 * level, server, region, button text and country sprite. Every widget is optional. Null labels, a
 * null icon root or a null country sprite are skipped, so a prefab can carry only some of them.
 * Subclasses call Init(playerInfo, btnText) and then change what they need.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIKuafuPlayerCellBase : MonoBehaviour
    {
        public UIWidget m_iconRoot;
        public UILabel m_nameLab;
        public UILabel m_fightPowerLab;
        public UILabel m_fightPowerValueLab;
        public UILabel m_levelLab;
        public UILabel m_serverLab;
        public UILabel m_regionLab;
        public UILabel m_buttonLab;
        public UISprite m_countrySp;

        /// <summary>
        /// The icon made by the last Init call, protected so that subclasses can reach it. Each
        /// Init call adds a new icon under m_iconRoot.
        /// </summary>
        protected GameObject m_heroIcon;

        public void Init(CysaVel.PB.PlayerSimpleInfo playerInfo, string btnText)
        {
            if (m_iconRoot != null)
            {
                // Builds a default hero from the captain hero id only to draw its icon.
                var heroData = HeroManager.Instance.GenerateDefalutHero(playerInfo.captainHeroId);
                var heroIcon = IconFact.CreateHeroIcon(heroData);
                m_heroIcon = heroIcon.gameObject;
                UITools.AddChildAutoDepth(m_heroIcon, m_iconRoot);
                m_heroIcon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }

            SetLabelValue(m_nameLab, playerInfo.nickName);
            SetLabelValue(m_fightPowerLab, LanguageManager.Instance.GetText("team", "fightpower"));
            SetLabelValue(m_fightPowerValueLab, playerInfo.fightPower.ToString());
            // For example, level 45 shows as "Lv.45".
            SetLabelValue(m_levelLab, "Lv." + playerInfo.level.ToString());
            // The server index is followed by the localized server-number suffix; the region label
            // below works the same way with the region suffix.
            SetLabelValue(m_serverLab, playerInfo.serverIndex.ToString() + LanguageManager.Instance.GetText("login", "serverNum"));
            SetLabelValue(m_buttonLab, btnText);
            SetLabelValue(m_regionLab, playerInfo.regionIndex.ToString() + LanguageManager.Instance.GetText("Kuafu", "region"));

            if (m_countrySp != null)
            {
                m_countrySp.spriteName = GetCountryNameSp((DictCountryEnum)playerInfo.countryType);
            }
        }

        private void SetLabelValue(UILabel label, string text)
        {
            if (label != null)
            {
                label.text = text;
            }
        }

        /// <summary>
        /// Only Jin and Qi map to sprite names. Any other value returns an empty string, which is
        /// still assigned as the sprite name.
        /// </summary>
        private string GetCountryNameSp(DictCountryEnum type)
        {
            var nameSp = string.Empty;
            switch (type)
            {
                case DictCountryEnum.Jin:
                    nameSp = "liaotian_txt_jinguo";
                    break;
                case DictCountryEnum.Qi:
                    nameSp = "liaotian_txt_jiguo";
                    break;
            }

            return nameSp;
        }
    }
}
