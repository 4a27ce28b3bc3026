/*
 * Shows a player's profile from a PlayerDetailInfo: the captain icon, name and level, team hero
 * icons, summed fight power and a table of info lines. DoOpen only fills the fixed texts, so
 * RefreshData or FreshData must be called afterwards. RefreshData rebuilds the PreviewPlayerSimple
 * used to look up heroes, title, country and union, and LoadHero and AddLine read it. In
 * cross-server mode, the first team block shows the arena team and its power together with region
 * and server labels, the other team blocks are hidden, and the rank lines are left out.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// Component on the InfoLine prefab; AddLine fills its key and value labels.
    /// </summary>
    public class InfoLine : MonoBehaviour
    {
        public UILabel m_labKey;
        public UILabel m_labValue;
        public UISprite m_icon;
    }

    public class UIPlayerInfoPage : CysaVel.UI.UIPage
    {
        public UIWidget m_heroIconAnchor;
        public UILabel m_labName;
        public UILabel m_lvTitle;
        public UILabel m_labLv;
        public UILabel m_labKuafuRegion;
        public UILabel m_labKuafuServer;
        public UITable m_table;

        public List<GameObject> m_teamRootList;
        public List<UIWidget> m_fubenNodes;
        public List<UIWidget> m_arenaNodes;
        public UIWidget m_yewaiNode;

        public UILabel m_fubenTeamTitle;
        public UILabel m_arenaTeamTitle;
        public UILabel m_yeWaiTeamTitle;

        public UILabel m_fubenPowerTitle;
        public UILabel m_arenaPowerTitle;
        public UILabel m_yewaiPowerTitle;

        public UILabel m_fubenCaptainLb, m_fubenviceCaptainLb, m_arenaCaptainLb, m_arenaviceCaptainLb, m_yewaiCaptainLb;

        public UILabel m_labFubenPower, m_labArenaPower, m_labYewaiPower;

        /// <summary>
        /// Set by each RefreshData; it chooses the cross-server layout and whether AddInfoLines
        /// adds the rank lines.
        /// </summary>
        private bool m_isForKuafu;
        /// <summary>
        /// Rebuilt on every RefreshData; LoadHero and AddLine use it, so they only work after
        /// RefreshData has run.
        /// </summary>
        private PreviewPlayerSimple preview;
        /// <summary>
        /// Kept for AddLine, which reads the level, power and arena ranks from it.
        /// </summary>
        private PlayerDetailInfo m_detailInfo;

        protected override void DoOpen()
        {
            base.DoOpen();
            InitText();
        }

        private void InitText()
        {
            // The level title is the localized word followed by the localized colon symbol.
            m_lvTitle.text = LanguageManager.Instance.GetText("common", "level") + LanguageManager.Instance.GetText_Symbol(":");
            m_fubenTeamTitle.text = LanguageManager.Instance.GetText("playerInfo", "fubenTeam");
            m_arenaTeamTitle.text = LanguageManager.Instance.GetText("playerInfo", "arenaTeam");
            m_yeWaiTeamTitle.text = LanguageManager.Instance.GetText("playerInfo", "yewaiTeam");

            m_fubenPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");
            m_arenaPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");
            m_yewaiPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");

            m_fubenCaptainLb.text = LanguageManager.Instance.GetText("playerInfo", "mainCaptain");
            m_fubenviceCaptainLb.text = LanguageManager.Instance.GetText("playerInfo", "viceCaptain");
            m_arenaCaptainLb.text = LanguageManager.Instance.GetText("playerInfo", "mainCaptain");
            m_arenaviceCaptainLb.text = LanguageManager.Instance.GetText("playerInfo", "viceCaptain");
            m_yewaiCaptainLb.text = LanguageManager.Instance.GetText("playerInfo", "mainCaptain");
        }

        /// <summary>
        /// Adapts the server reply to RefreshData, always in the normal (not cross-server) view.
        /// </summary>
        public void FreshData(SCGetPlayerDetailInfoMessage msg)
        {
            RefreshData(msg.playerDetailInfo, false);
        }

        public void RefreshData(PlayerDetailInfo info, bool iskuafu = false)
        {
            m_isForKuafu = iskuafu;
            m_detailInfo = info;
            // The fields are stored before this check; a null info logs an error and leaves every
            // label as it was.
            if (info == null)
            {
                LogFact.Inst().LogError("PlayerDetailInfo is null");
                return;
            }

            PlayerSimpleInfo simInfo = info.simpleInfo;

            preview = new PreviewPlayerSimple();
            preview.InitData(simInfo);

            // Falls back to a generated default hero when the preview lacks the captain; when both
            // give null, no captain icon is added.
            Hero herod = preview.GetHero(info.capatainHeroId);
            if (herod == null)
            {
                herod = HeroManager.Instance.GenerateDefalutHero(info.capatainHeroId);
            }
            if (herod != null)
            {
                CysaVel.UI.HeroIcon icon = CysaVel.UI.IconFact.CreateHeroIcon(herod);
                UITools.AddChildAutoDepth(icon.gameObject, m_heroIconAnchor);
                // The captain icon is drawn at 0.92 scale, slightly larger than the 0.8 used for
                // team slots.
                icon.transform.localScale = Vector3.one * 0.92f;
            }
            m_labName.text = simInfo.nickName;
            m_labLv.text = simInfo.level.ToString();

            TeamInfo team = new TeamInfo();
            // TeamInfo turns the captain id and the two team lists into slot-keyed dictionaries
            // and an MMO captain id.
            team.InitData(info.capatainHeroId, info.pveTeam, info.arenaTeam);
            //根据服务器发的数据重绘队伍
            if (!m_isForKuafu)
            {
                LoadTeam(m_fubenNodes, team.FubenTeam);
                LoadTeam(m_arenaNodes, team.ArenaTeam);
                LoadHero(m_yewaiNode, team.MMOCaptainHeroId);
            }

            int fubenPower = 0;
            // Only heroes the preview can resolve add power; generated default heroes are not
            // counted. For example, with slots {0:101, 1:102} and only 101 known, the total is
            // just hero 101's FubenValue.
            foreach (int id in team.FubenTeam.Values)
            {
                Hero hero = preview.GetHero(id);
                if (hero != null)
                {
                    fubenPower += hero.FightPower.FubenValue;
                }
            }
            m_labFubenPower.text = fubenPower.ToString();

            int arenaPower = 0;
            foreach (int id in team.ArenaTeam.Values)
            {
                Hero hero = preview.GetHero(id);
                if (hero != null)
                {
                    arenaPower += hero.FightPower.ArenaValue;
                }
            }
            m_labArenaPower.text = arenaPower.ToString();

            //为跨服重新布局
            if (m_isForKuafu)
            {
                // The fuben slot nodes are reused for the arena team, and the fuben power label is
                // overwritten with the arena power total.
                LoadTeam(m_fubenNodes, team.ArenaTeam);
                m_labKuafuRegion.text = simInfo.regionIndex + LanguageManager.Instance.GetText("Kuafu", "region");
                m_labKuafuServer.text = simInfo.serverIndex + LanguageManager.Instance.GetText("login", "serverNum");
                m_fubenTeamTitle.text = LanguageManager.Instance.GetText("Kuafu", "cansaizhenrong");
                m_labFubenPower.text = arenaPower.ToString();

                // Hides every team root except index 0, the one now showing the arena team.
                for (int i = 0; i < m_teamRootList.Count; i++)
                {
                    if (i > 0)
                    {
                        m_teamRootList[i].SetActive(false);
                    }
                }
            }
            else if (herod != null)
            {
                // Reached only in the normal view; herod is used only when a captain hero exists.
                m_labYewaiPower.text = herod.FightPower.MMOValue.ToString();
            }


            //添加属性行
            AddInfoLines();
        }

        /// <summary>
        /// Fills slots 0 to 3 only: a missing slot key is skipped and keys above 3 are ignored. For
        /// example, {0:5, 2:9, 4:7} loads heroes into nodes[0] and nodes[2] only.
        /// </summary>
        public void LoadTeam(List<UIWidget> nodes, Dictionary<int, int> team)
        {
            for (int i = 0; i < 4; ++i)
            {
                if (!team.ContainsKey(i))
                {
                    continue;
                }

                LoadHero(nodes[i], team[i]);
            }
        }

        /// <summary>
        /// Each call adds a new icon under the node at 0.8 scale, using the same default-hero
        /// fallback as the captain.
        /// </summary>
        private void LoadHero(UIWidget node, int heroId)
        {
            Hero herod = preview.GetHero(heroId);
            if (herod == null)
            {
                herod = HeroManager.Instance.GenerateDefalutHero(heroId);
            }
            if (herod != null)
            {
                CysaVel.UI.HeroIcon icon = CysaVel.UI.IconFact.CreateHeroIcon(herod);
                UITools.AddChildAutoDepth(icon.gameObject, node);
                icon.transform.localScale = Vector3.one * 0.8f;
            }
            // The "HeroBg" child is hidden even when no hero could be made for this slot.
            Transform tm = node.transform.FindChild("HeroBg");
            if (tm != null)
            {
                tm.gameObject.SetActive(false);
            }
        }

        public override void DoClose()
        {
            base.DoClose();
        }

        public void OnCloseClick()
        {
            Close();
        }



        public void OnRenameClick()
        {
            CysaVel.UI.UIPageManager.Instance.OpenPage("PlayerInfo/UIRenamePage", string.Empty);
        }


        /// <summary>
        /// Title, country and union lines are always added; the three rank lines appear only
        /// outside cross-server mode, and the table is repositioned after they are all in place.
        /// </summary>
        private void AddInfoLines()
        {
            AddLine(INFO_TYPE.JUNXIAN);
            AddLine(INFO_TYPE.GUOJIA);
            AddLine(INFO_TYPE.GONGHUI);

            if (!m_isForKuafu)
            {
                AddLine(INFO_TYPE.LV_RANK);
                AddLine(INFO_TYPE.POWER_RANK);
                AddLine(INFO_TYPE.JINGJI_RANK);
            }
            m_table.Reposition();
        }

        private void AddLine(INFO_TYPE type)
        {
            // Each call creates a new line object under the table.
            GameObject obj = UITools.CreatObj("UI/Pages/PlayerInfo/InfoLine");
            UITools.AddChild(obj, m_table.gameObject);
            InfoLine comp = obj.GetComponent<InfoLine>();
            switch(type)
            {
                case INFO_TYPE.JUNXIAN:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "junXian") + LanguageManager.Instance.GetText_Symbol(":");
                    comp.m_labValue.text = preview.MyTitle.Name;
                    break;
                case INFO_TYPE.GUOJIA:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "country") + LanguageManager.Instance.GetText_Symbol(":");
                    // Any country type other than these two is shown as having no country.
                    if (preview.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                    {
                        comp.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "countryJin");
                    }
                    else if (preview.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                    {
                        comp.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "countryQi");
                    }
                    else
                    {
                        comp.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "haveNoCountry");
                    }
                    break;
                case INFO_TYPE.GONGHUI:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "union") + LanguageManager.Instance.GetText_Symbol(":");
                    comp.m_labValue.text = preview.UnionName;
                    break;
                case INFO_TYPE.LV_RANK:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "levelRank") + LanguageManager.Instance.GetText_Symbol(":");
                    comp.m_labValue.text = RankStr(m_detailInfo.levelRank);
                    break;
                case INFO_TYPE.POWER_RANK:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "fightPowerRank") + LanguageManager.Instance.GetText_Symbol(":");
                    comp.m_labValue.text = RankStr(m_detailInfo.fightPowerRank);
                    break;
                case INFO_TYPE.JINGJI_RANK:
                    comp.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "arenaRank") + LanguageManager.Instance.GetText_Symbol(":");
                    comp.m_labValue.text = RankStr(m_detailInfo.arenaRank);
                    break;
            }
        }

        /// <summary>
        /// A negative rank shows the "rank too low" text, while zero and positive values are
        /// printed as numbers: -1 gives the text, and 57 gives "57".
        /// </summary>
        private string RankStr(int rank)
        {
            if (rank < 0)
            {
                return LanguageManager.Instance.GetText("playerInfo", "rankTooLow");
            }

            return rank.ToString();
        }
    }
}
