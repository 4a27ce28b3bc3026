/*
 * Builds one cell of a tournament lineup screen from a list of ChampionsZhenRongHeroInfo, and
 * later reads that cell's heroes back for saving. Init stores the list, the fight type and the
 * gray flag. InitBattleIndex then sets the title label, and InitBattleTeam creates one
 * UIZhengBaHeroIcon per hero. Not-started and group-stage types use the single-hero container, and
 * the three knockout types use the two-hero grid. GetChapionsHero walks the icons recorded in
 * m_showHeroIcons, so it reflects any hero swaps those icons made after Init.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel.PB;

/// <summary>
/// Holds one saved lineup entry. GetChapionsHero fills heroType with the icon's HeroPosType, which
/// is the slot's ChampionHeroPos value and not a kind of hero.
/// </summary>
public class ChapionsHero
{
    public void InitData(int heroId,int heroType)
    {
        this.heroId = heroId;
        this.heroType = heroType;
    }
    public int heroId = 0;
    public int heroType = 0;
}

namespace CysaVel.UI
{
    public class UIZhengBaBattleIndexTeamCell : MonoBehaviour
    {
        public UILabel m_battleIndexLb;
        public GameObject m_oneHeroTeam;
        public GameObject m_twoHeroTeam;

        public UIWidget m_oneHeroWg;
        public UIGrid m_twoHeroGrid;
        public UISprite m_twoHeroBg;

        ChampionsFightType m_fightType;
        /// <summary>
        /// Read by both Init steps. The knockout branches index element 0, so for those fight types
        /// the list needs at least one hero or the indexing throws.
        /// </summary>
        List<ChampionsZhenRongHeroInfo> m_championsHero;
        /// <summary>
        /// Passed unchanged to every icon; when true, icons whose position is locked are grayed.
        /// </summary>
        bool m_isNeedToGrayCanNotChange = false;
        /// <summary>
        /// Holds icons in creation order. GetChapionsHero reads from this list, not from the
        /// children of the containers.
        /// </summary>
        List<UIZhengBaHeroIcon> m_showHeroIcons = new List<UIZhengBaHeroIcon>();
        /// <summary>
        /// Both steps read the fields assigned first. Each call creates new icons and appends them
        /// to m_showHeroIcons.
        /// </summary>
        public void Init(List<ChampionsZhenRongHeroInfo> posHero, ChampionsFightType type,bool isNeedToGrayCanNotChange = false)
        {
            m_fightType = type;
            m_championsHero = posHero;
            m_isNeedToGrayCanNotChange = isNeedToGrayCanNotChange;
            InitBattleIndex();
            InitBattleTeam();
        }

        void InitBattleIndex()
        {
            switch (m_fightType)
            {
                case ChampionsFightType.NoStart:
                    // The label is rewritten for each hero, so it ends up showing the last hero's
                    // ChampionHeroPos. UIZhengBaChangeTeam gives these stages one hero per cell,
                    // so it shows that hero's position.
                    for (int i = 0; i < m_championsHero.Count; i++)
                    {
                        int battleIndex = m_championsHero[i].ChampionHeroPos;
                        // GetCaptialCountString turns the position number into the text that fills
                        // the slot of the localized battleIndex format.
                        m_battleIndexLb.text = string.Format(LanguageManager.Instance.GetText("zhengbaChangeTeam", "battleIndex"), UICommon.GetCaptialCountString(battleIndex));
                        m_oneHeroTeam.SetActive(true);
                        m_twoHeroTeam.SetActive(false);
                    }
                    break;
                case ChampionsFightType.JiFenSaiOne:
                case ChampionsFightType.JiFenSaiTwo:
                case ChampionsFightType.JiFenSaiThree:
                case ChampionsFightType.JiFenSaiFour:
                case ChampionsFightType.JiFenSaiFive:
                case ChampionsFightType.JiFenSaiSix:
                case ChampionsFightType.JiFenSaiSeven:
                    for (int i = 0; i < m_championsHero.Count; i++)
                    {
                        int battleIndex = m_championsHero[i].ChampionHeroPos;
                        m_battleIndexLb.text = string.Format(LanguageManager.Instance.GetText("zhengbaChangeTeam", "battleIndex"), UICommon.GetCaptialCountString(battleIndex));
                        m_oneHeroTeam.SetActive(true);
                        m_twoHeroTeam.SetActive(false);
                    }
                    break;
                case ChampionsFightType.BaQiangSai:
                case ChampionsFightType.SiQiangSai:
                case ChampionsFightType.JueSai:
                    m_oneHeroTeam.SetActive(false);
                    m_twoHeroTeam.SetActive(true);
                    // The title follows the first hero's post, not the fight type. Posts One and
                    // Two read baQiangSai, Three and Four siQiangSai, Five and Six jueSai, and
                    // Seven tiBu. Any other value only logs an error and leaves the label as it
                    // was.
                    switch ((ChampionsZhenRongPostType)m_championsHero[0].ChampionHeroPos)
                    {

                        case ChampionsZhenRongPostType.OnePost:
                        case ChampionsZhenRongPostType.TwoPost:
                            m_battleIndexLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "baQiangSai");
                            break;
                        case ChampionsZhenRongPostType.ThreePost:
                        case ChampionsZhenRongPostType.FourPost:
                            m_battleIndexLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "siQiangSai");
                            break;
                        case ChampionsZhenRongPostType.FivePost:
                        case ChampionsZhenRongPostType.SixPost:
                            m_battleIndexLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "jueSai");
                            break;
                        case ChampionsZhenRongPostType.SevenPost:
                            m_battleIndexLb.text = LanguageManager.Instance.GetText("zhengbaChangeTeam", "tiBu");
                            break;
                        default:
                            LogFact.Inst().LogError("Wrong zhengbasai battle ChampionsHeroPosType");
                            break;
                    }
                    break;
                default:
                    LogFact.Inst().LogError("Wrong zhengbasai battle ChampionsFightType");
                    break;
            }
        }

        void InitBattleTeam()
        {
            switch (m_fightType)
            {
                case ChampionsFightType.NoStart:
                    m_oneHeroTeam.SetActive(true);
                    m_twoHeroTeam.SetActive(false);
                    for (int i = 0; i < m_championsHero.Count; i++)
                    {
                        GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaHeroIcon");
                        if (heroIcon != null)
                        {
                            UIZhengBaHeroIcon heroIconDrag = heroIcon.GetComponent<UIZhengBaHeroIcon>();
                            heroIconDrag.Init(m_championsHero[i], m_isNeedToGrayCanNotChange);
                            // Clearing before each add leaves only the newest icon under
                            // m_oneHeroWg. With the one-hero lists these cells receive, that
                            // newest icon is the only one.
                            UITools.CleanParentChlid(m_oneHeroWg.gameObject);
                            UITools.AddChildAutoDepth(heroIconDrag.gameObject, m_oneHeroWg);
                            m_showHeroIcons.Add(heroIconDrag);
                        }
                    }   
                    break;
                case ChampionsFightType.JiFenSaiOne:
                case ChampionsFightType.JiFenSaiTwo:
                case ChampionsFightType.JiFenSaiThree:
                case ChampionsFightType.JiFenSaiFour:
                case ChampionsFightType.JiFenSaiFive:
                case ChampionsFightType.JiFenSaiSix:
                case ChampionsFightType.JiFenSaiSeven:
                    m_oneHeroTeam.SetActive(true);
                    m_twoHeroTeam.SetActive(false);
                    for (int i = 0; i < m_championsHero.Count; i++)
                    {
                        GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaHeroIcon");
                        if (heroIcon != null)
                        {
                            UIZhengBaHeroIcon heroIconDrag = heroIcon.GetComponent<UIZhengBaHeroIcon>();
                            heroIconDrag.Init(m_championsHero[i], m_isNeedToGrayCanNotChange);
                            UITools.CleanParentChlid(m_oneHeroWg.gameObject);
                            UITools.AddChildAutoDepth(heroIconDrag.gameObject, m_oneHeroWg);
                            m_showHeroIcons.Add(heroIconDrag);
                        }
                    }   
                    break;
                case ChampionsFightType.BaQiangSai:
                case ChampionsFightType.SiQiangSai:
                case ChampionsFightType.JueSai:
                    m_oneHeroTeam.SetActive(false);
                    m_twoHeroTeam.SetActive(true);
                    // Cleared once before the loop, so both heroes of a pair stay under the grid.
                    UITools.CleanParentChlid(m_twoHeroGrid.gameObject);
                    for (int i = 0; i < m_championsHero.Count; i++)
                    {
                        GameObject heroIcon = UITools.CreatObj("UI/Pages/ZhengBa/BattleTeam/UIZhengBaHeroIcon");
                        if (heroIcon != null)
                        {
                            UIZhengBaHeroIcon heroIconDrag = heroIcon.GetComponent<UIZhengBaHeroIcon>();
                            heroIconDrag.Init(m_championsHero[i], m_isNeedToGrayCanNotChange);
                            UITools.AddChild(heroIconDrag.gameObject, m_twoHeroGrid.gameObject);
                            m_showHeroIcons.Add(heroIconDrag);
                        }
                    }
                    // Positions the grid by the number of heroes in the list, not by how many
                    // icons were actually created.
                    SetHeroGridPos(m_championsHero.Count);
                    break;
                default:
                    LogFact.Inst().LogError("Wrong zhengbasai battle ChampionsFightType");
                    break;
            }
        }

        /// <summary>
        /// With two or more heroes the grid moves to local x = -70. With one or none it sits at the
        /// origin. y and z are reset to 0 in both cases.
        /// </summary>
        public void SetHeroGridPos(int childCount)
        {
            if (childCount > 1)
            {
                m_twoHeroGrid.transform.localPosition = new Vector3(-70, 0, 0);
            }
            else
            {
                m_twoHeroGrid.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

        /// <summary>
        /// An icon with no hero gives id 0, and an icon without slot info gives position -1.
        /// </summary>
        public List<ChapionsHero> GetChapionsHero()
        {
            List<ChapionsHero> chapionsHeroLists = new List<ChapionsHero>();
            for (int i = 0; i < m_showHeroIcons.Count; i++)
            {
                ChapionsHero chapionsHero = new ChapionsHero();
                chapionsHero.InitData(m_showHeroIcons[i].HeroId, m_showHeroIcons[i].HeroPosType);
                chapionsHeroLists.Add(chapionsHero);
            }
            return chapionsHeroLists;
        }
    }
}
