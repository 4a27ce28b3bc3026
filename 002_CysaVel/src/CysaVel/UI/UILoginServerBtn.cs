/*
 * Fills one server entry's labels and state marker. The static GetStateSpriteName maps a server
 * state to its sprite and is also used by UILoginPage.SetServer.
 */
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
	public class UILoginServerBtn : MonoBehaviour
	{
		public UILabel m_serverIndex;
		public UILabel m_serverName;
		public UILabel m_serverLoginTime;
		public UISprite m_stateMark;

		public void SetServerIndex (string index)
		{
			if (m_serverIndex != null) {
				m_serverIndex.text = index;
			}
		}

		public void SetServerName (string name)
		{
			if (m_serverName != null) {
				m_serverName.text = name;
			}
		}

		public void SetLoginTime (string time)
		{
            m_serverLoginTime.text = time;
		}

		public void SetStateMark (int type)
		{
			if (m_stateMark == null) {
				return;
			}
			m_stateMark.spriteName = GetStateSpriteName (type);
		}

		public static string GetStateSpriteName (int type)
		{
			string spritename = string.Empty;
			switch (type) {
			case (int)Server.ServerState.SERVER_STATE_RECOMMEND:
				spritename = "ditu_img_jiaobiao_03";
				break;
			case (int)Server.ServerState.SERVER_STATE_NORMAL:
				spritename = "ditu_img_jiaobiao_04";
				break;
			case (int)Server.ServerState.SERVER_STATE_MAINTAIN:
				spritename = "ditu_img_jiaobiao_01";
				break;
			case (int)Server.ServerState.SERVER_STATE_CONGESTION:
				spritename = "ditu_img_jiaobiao_02";
				break;
			// Unknown states fall back to the recommend sprite.
			default:
				spritename = "ditu_img_jiaobiao_03";
				break;
			}
			return spritename;
		}
	}
}
