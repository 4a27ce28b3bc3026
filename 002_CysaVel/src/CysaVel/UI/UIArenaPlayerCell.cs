/*
 * Fills one opponent or hero row in the arena list: rank badge, name, level, power, captain icon
 * and, for cross-server types, arena and server ids.
 */
using CysaVel.PB;

using UnityEngine;

namespace CysaVel.UI
{
	public class UIArenaPlayerCell : MonoBehaviour
	{
		public UILabel m_rankLb;
		public UISprite m_rankSp;

		public UIWidget m_heroWg;
		public UILabel m_playerName;
		public UILabel m_playerLv;
		public UILabel m_powerTitleLb;
		public UILabel m_powerLb;
		public UITabCell m_tab_cell;
		public UIDragScrollView m_drag;

		private ArenaPlayer m_player;
		public UILabel m_serLb;

		public void Init(ArenaPlayer player, int index, Kuafutype t = Kuafutype.DEFAULT)
		{
			// The arena and server ids label is filled only for the two cross-server tianti types;
			// otherwise it keeps its prefab text.
			if (t == Kuafutype.AllArenaTianti || t == Kuafutype.KuafuTianti)
			{
				m_serLb.text = string.Format(LanguageManager.Instance.GetText("arena", "arenaAndSer"), player.Arenaid, player.Serverid);
			}
			// The tab index ties this cell to its position in the player list, which
			// OnPlayerTabChange uses for lookup.
			m_tab_cell.index = index;
			m_player = player;
			int rank = m_player.CurArenaRank;
			m_rankLb.text = rank.ToString();
			// Ranks 1 to 3 use a sprite named from the rank, so rank 2 shows "liaotian_img_2".
			// Higher ranks show the number label instead.
			m_rankLb.gameObject.SetActive(rank > 3);
			m_rankSp.gameObject.SetActive(rank <= 3);
			if (rank <= 3)
			{
				m_rankSp.spriteName = "liaotian_img_" + rank.ToString();
			}
			m_playerName.text = m_player.Name;
			m_playerLv.text = LanguageManager.Instance.GetText("common", "level") + m_player.Level.ToString();
			m_powerTitleLb.text = LanguageManager.Instance.GetText("arena", "powerTitle");
			m_powerLb.text = "[i]" + m_player.ArenaFightPower.ToString() + "[-]";

			// A missing captain key, or a null hero under that key, logs an error and leaves the
			// icon slot empty.
			if (player.Heros.ContainsKey(m_player.CaptainHeroId))
			{
				Hero hero = player.Heros[m_player.CaptainHeroId];
				if (hero == null)
				{
					LogFact.Inst().LogError("未知队长英雄ID：" + m_player.CaptainHeroId);
					return;
				}

				HeroManager.Instance.GenerateDefalutHero(m_player.CaptainHeroId);
				HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
				UITools.AddChildAutoDepth(icon.gameObject, m_heroWg);
				icon.SetSize(90, 90);
			}
			else
			{
				LogFact.Inst().LogError("未知英雄ID：" + m_player.CaptainHeroId);
			}
		}
	}
}
