/*
 * A singleton that drives a login flow. Login opens the account page, prefilled with the last name
 * stored in PlayerPrefs, and hands the page EditorLogin as its callback. EditorLogin sends an HTTP
 * login check and stores the name, and a successful reply closes the page and passes the parsed
 * account info to LoginManager.
 */
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;
namespace CysaVel
{
	public class EditorAccount
	{
		private const string LAST_LOGIN_ACCOUNT = "KEY_LASTACCOUNT";
		private static EditorAccount m_instance;
		private UILoginAccount m_loginAccountPage;

		public static EditorAccount Instance
		{
			get
			{
				if(m_instance == null)
				{
					m_instance = new EditorAccount();
					m_instance.Init();
				}
				return m_instance;
			}
		}
		
		public static void Release()
		{
			if(m_instance != null)
			{
				m_instance.Destory();
			}
			// The next Instance access creates and initializes a fresh object.
			m_instance = null;
		}

		private void Init()
		{
		}
		
		private void Destory()
		{
		}

		/// <summary>
		/// 程序启动
		/// </summary>
		public void Login()
		{
			string lastLoginAccount = GetLastLoginAccount();
			m_loginAccountPage = UIPageManager.Instance.OpenPage("Login/UILoginAccount", string.Empty, true) as UILoginAccount;
			m_loginAccountPage.InitData(lastLoginAccount, EditorLogin);
		}

		public void EditorLogin(string userName)
		{
			SendHttpLoginCheckAccount(userName);
			// The name is saved as soon as the request is sent, before any reply arrives.
			SaveLoginAccount(userName);
		}

		private void SendHttpLoginCheckAccount(string userName)
		{
			CSLoginCheck packet = new CSLoginCheck();
			packet.username = userName;
			NetManager.Instance.SendHttp(OpDefine.CSLoginCheck, packet, OnSendHttpLoginCheckAccount);
		}
		
		/// <summary>
		/// 注册登录
		/// </summary>
		private void OnSendHttpLoginCheckAccount(ReceivedPacket pack, bool bSuccess)
		{
			// On failure nothing happens here, so the page stays open and m_loginAccountPage keeps
			// its reference.
			if(bSuccess)
			{
				if (m_loginAccountPage != null)
				{
					m_loginAccountPage.Close();
					m_loginAccountPage = null;
				}
				SCLoginCheck sclogin = (SCLoginCheck)pack.GetPacketBody(OpDefine.SCLoginCheck);
				LoginAccountInfo accountInfo = new LoginAccountInfo();
				accountInfo.InitData(sclogin.accountInfo);
				LoginManager.Instance.OnAccountLoginSuc(accountInfo);
			}
		}
		
		public string GetLastLoginAccount()
		{
			return PlayerPrefs.GetString(LAST_LOGIN_ACCOUNT, string.Empty);
		}
		
		public void SaveLoginAccount(string account)
		{
			PlayerPrefs.SetString(LAST_LOGIN_ACCOUNT, account);
		}
	}
}
