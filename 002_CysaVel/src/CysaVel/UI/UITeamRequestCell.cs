/*
 * Shows one pending join request as a row: the captain hero's icon scaled to 0.8, plus name, level
 * and fight power. Its two buttons send agree or refuse for the row's player Uid to TeamManager.
 * Only reject destroys the row, then calls the owner's callback so the list can re-lay itself out.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITeamRequestCell : MonoBehaviour
    {
        public GameObject m_iconRoot;
        public UILabel m_playerName;
        public UILabel m_playerLevel;
        public UILabel m_playerFightPower;
        public UILabel m_fightPowerWord;
        public UILabel m_rejectWord;
        public UILabel m_agreeWord;
        PreviewPlayerSimple m_info;
        /// <summary>
        /// Called after a reject so the owning list can reposition its grid.
        /// </summary>
        Void_Void m_rejectCallback;

        public void Init(PreviewPlayerSimple info, Void_Void callback)
        {
            m_rejectCallback = callback;
            m_info = info;

            m_fightPowerWord.text = LanguageManager.Instance.GetText("team", "fightpower");
            m_rejectWord.text = LanguageManager.Instance.GetText("team", "reject");
            m_agreeWord.text = LanguageManager.Instance.GetText("team", "agree");
            // A default hero is built from the captain hero id only to render the icon.
            Hero hero = HeroManager.Instance.GenerateDefalutHero(info.CaptainHeroId);
            HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
            UITools.AddChildAutoDepth(icon.gameObject, m_iconRoot.GetComponent<UIWidget>());
            icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_playerName.text = info.Name;
            m_playerLevel.text = info.Level.ToString();
            m_playerFightPower.text = info.FightPower.ToString();
        }

        public void OnAgreeBtn()
        {
            TeamManager.Instance.AgreeJoinRequest(m_info.Uid);
        }

        /// <summary>
        /// The refusal is sent before the row is destroyed and the callback runs.
        /// </summary>
        public void OnRejectBtn()
        {
            TeamManager.Instance.RefuseJoinRequest(m_info.Uid);
            Destroy(gameObject);
            if (m_rejectCallback != null)
            {
                m_rejectCallback();
            }
        }
    }
}
