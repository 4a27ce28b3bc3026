/*
 * Fills one player row from a PreviewPlayerSimple with localized labels, name, level, fight power
 * and a captain-hero icon scaled to 0.55 under m_head. The isQieCuo flag stored by Init decides
 * both whether a team-status badge appears and what a click does, so Init must run before
 * OnClickBtn.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class TeamFriendCell : MonoBehaviour {
		public UIWidget m_head;
		public UILabel m_name;
		public UILabel m_levelWord;
		public UILabel m_level;
		public UILabel m_power;
		public UILabel m_inviteWord;

		public UISprite m_cap;

		private long m_playerId;
		
		private Void_Object m_inviteCallback;

		private bool m_isQieCuo;

		public void Init(PreviewPlayerSimple player, Void_Object cb,bool isQieCuo)
		{
			m_isQieCuo = isQieCuo;
			m_inviteCallback = cb;
			m_playerId = player.Uid;
			m_inviteWord.text = LanguageManager.Instance.GetText("team", "invite");
			m_levelWord.text = LanguageManager.Instance.GetText("common", "level")+":";
			m_name.text = player.Name;
			m_level.text = player.Level + "";
			m_power.text = player.FightPower + "";

			float m_iconScale = 0.55f;

			Hero hero = HeroManager.Instance.GenerateDefalutHero(player.CaptainHeroId);
			HeroIcon icon = IconFact.CreateHeroIcon(hero, null);
			UITools.AddChildAutoDepth(icon.gameObject, m_head);
			icon.transform.localScale = new Vector3(m_iconScale, m_iconScale, m_iconScale);

			SetCap((int)player.TeamStatus);
		}

		void SetCap(int TeamStatus)
		{
			// Hidden first so the badge shows only in QieCuo mode and only for Captain or Member;
			// NotInTeam and any other status leave it hidden.
			m_cap.gameObject.SetActive(false);
			if(m_isQieCuo)
			{
				switch (TeamStatus)
				{
				case (int)TeamMemberState.NotInTeam:
			
					m_cap.gameObject.SetActive(false);
					break;
				case (int)TeamMemberState.Captain:
			
					m_cap.gameObject.SetActive(true);
					m_cap.spriteName = "qiecuo_img_duizhang";
					m_cap.MakePixelPerfect();
					break;
				case (int)TeamMemberState.Member:
			
					m_cap.gameObject.SetActive(true);
					m_cap.spriteName = "qiecuo_img_duiyuan";
					m_cap.MakePixelPerfect();
					break;
				default:
					break;
				}
			}
		}

		public void OnClickBtn()
		{
			if(m_isQieCuo)
			{
				// In QieCuo mode a click only checks the player: no invite, popup or callback.
				QieCuoDataManager.Instance.CheckQieCuoPlayer(m_playerId,null);
			}
			else
			{				
				TeamManager.Instance.InviteTeam(m_playerId);
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "inviteSended"));
				// The callback, when given, receives this row's GameObject after the invite is
				// sent.
				if(m_inviteCallback != null)
				m_inviteCallback(gameObject);
			}
		}
	}
}
