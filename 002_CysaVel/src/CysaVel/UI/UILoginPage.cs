/*
 * Login screen that shows version, server and privacy-consent widgets and passes button presses to
 * callbacks its owner registers through the three Set*CallBack methods. DoOpen chooses which
 * buttons are visible from the language type and platform id, then HgShowPage applies the _HG
 * layout over those choices. On the AND3002 and EDT0000 platforms the consent toggle gates
 * OnEnterGameBtn through CanEnterGame. The replay button starts a coroutine that plays a
 * full-screen movie. The resource version label tracks VersionConfig through a static event
 * removed in OnDestroy.
 */
using System;
using CysaVel.UI;
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
	public class UILoginPage : UIPage
	{
		public UILabel m_vertion;
		public UILabel m_resVersion;
		public UILabel m_tip;
		public GameObject m_serverObj;
		public UILabel m_serverIndex;
		public UILabel m_serverName;
		public UISprite m_serverState;
		public UILabel m_clickChange;
		public UILabel m_secretPolicyLb;
		public UILabel m_secretConfirmLb;
		public UIToggle m_secretToggle;
        public GameObject m_secretPart;
		public GameObject m_NoticeBtn;
		public GameObject m_EnterGameBtn;
		public GameObject m_buliangModelGm;
		public GameObject m_replayCGBtn;
		public GameObject m_UerBtn;
		private GameObject m_buliangshuai;
		public GameObject m_yyb_login;

		private GameObject m_bgEffect;
		private Void_Void m_noticeCallBack;
		private Void_Void m_enterGameCallBack;
		private Void_Void m_changeServerCallBack;
		/// <summary>
		/// Starts true, so the consent toggle opens checked and entering is allowed until the
		/// player unchecks it.
		/// </summary>
		private bool isSecretConfirm = true;
		private bool isneedChnageUser = false;
		public GameObject m_swichGm;

		public GameObject m_hgVideo;
		public GameObject m_hgbg;
		
		protected override void DoOpen ()
		{
			UIEventListener.Get(m_replayCGBtn).onClick = OnReplayCGBtnClick;
			UIEventListener.Get(m_UerBtn).onClick = OnClickUerBtnCallBack;
			UIEventListener.Get(m_swichGm).onClick = OnClickUerBtnCallBack;
			
			UIEventListener.Get(m_hgVideo).onClick = OnReplayCGBtnClick;
			
			// VN and XM show the user-switch button in place of the CG replay button.
			isneedChnageUser = Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame(Main.VersionLangueType._XM);
			m_replayCGBtn.gameObject.SetActive(!isneedChnageUser);
			m_UerBtn.gameObject.SetActive(isneedChnageUser);
			m_swichGm.gameObject.SetActive(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._YN) || PlatformSDK.Instance.IsPlatformId("AND0052"));

			m_vertion.text = LanguageManager.Instance.GetText ("login", "vertionCode") + VersionConfig.appVersion;
			SetResVersion (VersionConfig.resVersion);
			m_tip.text = LanguageManager.Instance.GetText ("login", "tips");
			m_clickChange.text = LanguageManager.Instance.GetText ("login", "changeServer");

			m_secretConfirmLb.text = LanguageManager.Instance.GetText ("login", "secretConfirm");
			m_secretPolicyLb.text = LanguageManager.Instance.GetText ("login", "secretPolicy");
			m_secretToggle.value = isSecretConfirm;
			if (PlatformSDK.Instance.IsPlatformId("AND3002") || PlatformSDK.Instance.IsPlatformId ("EDT0000"))
				m_secretPart.SetActive (true);
			else
				m_secretPart.SetActive (false);

			// Runs after the language toggles above so that the _HG branch can hide those buttons
			// again.
			HgShowPage ();
			VersionConfig.onResVersionChange += SetResVersion;
			base.DoOpen ();
		}

		private void HgShowPage ()
		{
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
			{
				m_replayCGBtn.gameObject.SetActive(false);
				m_UerBtn.gameObject.SetActive(false);
				m_swichGm.gameObject.SetActive(false);
				m_hgVideo.gameObject.SetActive(true);
				m_hgbg.gameObject.SetActive(true);
			} else
			{
				m_hgVideo.gameObject.SetActive(false);
				m_hgbg.gameObject.SetActive(false);
			}
			// Special channels show the _HG background whatever the language.
			if(PlatformSDK.Instance.IsSpecialChannelHide())
				m_hgbg.gameObject.SetActive(true);
		}

		private void OnClickUerBtnCallBack(GameObject go)
		{
			PlatformSDK.Instance.UserSwitch ();
		}

		private void OnDestroy ()
		{
			VersionConfig.onResVersionChange -= SetResVersion;
		}

		private void OnReplayCGBtnClick(GameObject go)
		{
            RunCoroutine.Run(PlayVideo());
		}

        IEnumerator PlayVideo()
        {
            // Records that the CG has been played before the movie starts.
            PlayerPrefs.SetInt("play_cg", 1);
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Start PlayVideo: cg/badman_cg.mp4, " + Time.realtimeSinceStartup);
            }
            // Waits for the end of a frame before starting the movie; the finish log is written
            // after PlayFullScreenMovie returns.
            yield return new WaitForEndOfFrame();
            Handheld.PlayFullScreenMovie("cg/badman_cg.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
            if (Debug.logger.logEnabled)
            {
                LogFact.Inst().LogMsg("Finish PlayVideo: cg/badman_cg.mp4, " + Time.realtimeSinceStartup);
            }
            yield return new WaitForEndOfFrame();
        }
        
		private void SetResVersion (int version)
		{
			if (m_resVersion != null) {
				m_resVersion.text = LanguageManager.Instance.GetText ("login", "resVersion") + version;
			}
		}

		private void CreatModel()
		{
			// Queues an async load and starts the loader; OnLoadBuliangshuaiFinfsh receives the
			// asset.
			ResLoadMgrFact.Inst().AddRes(ELoaderType.eLoadComResAsync,"Models/buliangshuai_ui_login",OnLoadBuliangshuaiFinfsh);
			ResLoadMgrFact.Inst().StartLoad(null);
		}

		private void OnLoadBuliangshuaiFinfsh(string name, object gm)
		{
			// A null asset leaves the model slot empty. Otherwise the copy is parented under
			// m_buliangModelGm and loops its idle_1_1 animation.
			if(gm != null)
			{
				m_buliangshuai  = GameObject.Instantiate(gm as UnityEngine.Object)as GameObject;
				UITools.AddChild(m_buliangshuai, m_buliangModelGm);
				UITools.PlayModelAni(string.Empty, m_buliangshuai, WrapMode.Loop, "idle_1_1");
			}
		}

		public void SetNoticeCallBack(Void_Void callBack)
		{
			m_noticeCallBack = callBack;
		}

		public void SetEnterGameCallBack(Void_Void callBack)
		{
			m_enterGameCallBack = callBack;
		}

		public void SetChangeServerCallBack(Void_Void callBack)
		{
			m_changeServerCallBack = callBack;
		}

        public void OnNoticeBtn() {
            if (m_noticeCallBack != null) {
                m_noticeCallBack();
            }
        }

		public void OnEnterGameBtn()
		{
			// Without consent on the gated platforms a popup is shown and the callback is skipped.
			if (!CanEnterGame())
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("login", "secretTip"));
				return;
			}
			if (m_enterGameCallBack != null)
			{
				m_enterGameCallBack();
			}
		}

		public void OnChangeServer()
		{
			if (m_changeServerCallBack != null)
			{
				m_changeServerCallBack();
			}
		}

		public void OnSecretBtn()
		{
			UIPageManager.Instance.OpenPage("Login/UISecretDesPage");
		}

		public void OnSecretToggleChange()
		{
			isSecretConfirm = m_secretToggle.value;
		}


		public void SetServerState(bool show)
		{
			m_serverObj.SetActive(show);
		}

		public void SetEnterGameBtnState(bool show)
		{
			m_EnterGameBtn.SetActive (show);
			// Showing the enter button hides the YYB login buttons, but hiding it leaves them as
			// they are; ShowYYBLogin does the reverse.
			if (show)
				m_yyb_login.SetActive (!show);
		}

		public void SetNoticeState(bool show)
		{
			if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
				m_NoticeBtn.SetActive (false);
			else
				m_NoticeBtn.SetActive (show);
		}


		public void SetServer (Server server)
		{
			string serverNum = LanguageManager.Instance.GetText ("login", "serverNum");
			m_serverIndex.text = server.DisplayServerId.ToString () + serverNum;
			// VN shows no server number.
			if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
	            m_serverIndex.text = string.Empty;
            m_serverName.text = server.ServerName;
			m_serverState.spriteName = UILoginServerBtn.GetStateSpriteName ((int)server.State);
		}

		public void CreateBgEffect()
		{
			// Special channels and _HG get no effect. The m_bgEffect check creates it at most
			// once, so repeated calls from ShowYYBLogin add nothing.
			if(PlatformSDK.Instance.IsSpecialChannelHide())
			return;
			if(!Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
			{
			if (m_bgEffect != null)
			{
				return;
			}
			m_bgEffect = UITools.CreatEffect ("mf_buliangren_youxidenglu");
			UITools.AddChildSafe (m_bgEffect, gameObject);
			}
		}

		public void ShowYYBLogin()
		{
			CreateBgEffect ();
			m_EnterGameBtn.SetActive (false);
			m_yyb_login.SetActive (true);
		}

		public void OnClickWeChatLogin()
		{
			PlatformSDK.Instance.YYBWeChatLogin ();
		}

		public void OnClickQQLogin()
		{
			PlatformSDK.Instance.YYBQQLogin ();
		}

		private bool CanEnterGame()
		{
			bool result;
			// Only these two platform ids require consent; everywhere else this returns true.
			if (PlatformSDK.Instance.IsPlatformId("AND3002") || PlatformSDK.Instance.IsPlatformId ("EDT0000"))
				result = isSecretConfirm;
			else result = true;
			return result;
		}
	}
}
