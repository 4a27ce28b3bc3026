/*
 * Drives the login loading screen: on open it fills the version labels, picks a random background
 * and starts a repeating timer that moves a displayed percent toward a target set by
 * SetPercentTask. Each tick raises m_curPercent by m_processSpeed but never past m_endPercent, so
 * the bar animates between the steps callers report. SetLoadingPercent turns a percent into bar
 * width, head position and two fill sprites. Calling UpdateDesc with a string sets
 * isLoadingShowNext, and SetPercentTask then ignores later calls. The resource version label
 * follows VersionConfig through a static event that OnDestroy removes.
 */
using System;
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
	public class UILoginLoadingPage : UIPage
	{
		public UISprite m_loadingBar;
		public GameObject m_loadingBarHead;
		public UILabel m_startupLoadProgram;
		public GameObject m_loadingAni;
		public UILabel m_loadingDesc;
		public UITextureWrap m_bgTexture;
		public UnityEngine.GameObject m_leftPic;
		public UnityEngine.GameObject m_rightPic;
		public UILabel m_appVersion;
		public UILabel m_resVersion;
		public UITexture m_logo;

		private int m_curPercent;
		private int m_endPercent;
		private bool isLoadingShowNext;

		private int m_fullWidth = 1120;
		private int m_minWidth = 78;
		private float m_startPos;
		private string m_desc = string.Empty;
		private readonly int m_processSpeed = 1;
		private int m_timerId = -1;


		public GameObject m_tipgm;
		protected override void DoOpen ()
		{
			if (m_appVersion != null) {
				m_appVersion.text = LanguageManager.Instance.GetText ("login", "vertionCode") + VersionConfig.appVersion + " build:" +
				VersionConfig.buildVersion;
			}
			SetResVersion (VersionConfig.resVersion);
			VersionConfig.onResVersionChange += SetResVersion;
			m_loadingAni.SetActive (false);
			m_startupLoadProgram.text = LanguageManager.Instance.GetText ("login", "startupLoadProgram");
			base.DoOpen ();
			// Captured once so the head is placed relative to its layout position instead of
			// adding offsets on each update.
			m_startPos = m_loadingBarHead.transform.localPosition.x;
			// Range(1, 20000) gives odd or even, so bgIndex is 1 or 2. Some language types override
			// it: int Range excludes the max, so (3, 6) gives 3 to 5 and (4, 6) gives 4 or 5.
			int randomNum = UnityEngine.Random.Range (1, 20000);
			int bgIndex = randomNum % 2;
			if (0 == bgIndex)
				bgIndex = 2;
			if (Main.GetCurLangueTypeIsSame (Main.VersionLangueType._VN) || Main.GetCurLangueTypeIsSame (Main.VersionLangueType._XM))
				bgIndex = UnityEngine.Random.Range (3, 6);
			else if (Main.GetCurLangueTypeIsSame (Main.VersionLangueType._HG) || Main.GetCurLangueTypeIsSame (Main.VersionLangueType._FT))
				bgIndex = UnityEngine.Random.Range (4, 6);
			m_bgTexture.ResourcePath = "Picture/UILoadingBg_"+bgIndex;
			m_bgTexture.GetComponent<UITexture> ().MakePixelPerfect ();
			SetLoadingPercent (m_curPercent);
			m_logo.MakePixelPerfect ();
			if(PlatformSDK.Instance.IsSpecialChannelHide())
				m_logo.gameObject.SetActive(false);

			if(Main.GetCurLangueTypeIsSame(Main.VersionLangueType._HG))
				m_logo.gameObject.SetActive(false);
			
			// When m_curPercent reaches 100 the timer removes itself. Otherwise it climbs one
			// step, stops at m_endPercent and waits there until SetPercentTask raises the target.
			m_timerId = TimerFactory.GetInstance ().CreateAndStart (100, (a)=>{
				if (m_curPercent >= 100) {
					m_curPercent = 100;
					CloseTimer ();
				} else {
					m_curPercent += m_processSpeed;
					if (m_curPercent > m_endPercent) {
						m_curPercent = m_endPercent;
					}
				}

				SetLoadingPercent (m_curPercent);

			}, true, false);
			SetTip ();
		}
		


		private void SetTip()
		{
		}

		private void OnDestroy ()
		{
			// The static event would still hold SetResVersion, so it is removed here together with
			// the timer to stop calls into this destroyed page.
			CloseTimer ();
			m_bgTexture = null;
			VersionConfig.onResVersionChange -= SetResVersion;
		}

		private void SetResVersion (int version)
		{
			if (m_resVersion != null) {
				m_resVersion.text = LanguageManager.Instance.GetText ("login", "resVersion") + version;
			}
		}

		public void SetPercentTask(int endPercent, string desc)
		{
			// Once UpdateDesc(string, bool) has set the flag, later progress reports cannot
			// overwrite that text.
			if (isLoadingShowNext)
				return;
			m_desc = desc;
			// Jumps the shown percent to the previous target before raising it, even if the timer
			// had not caught up. For example, at 30 heading to 50, a call with 80 jumps to 50 and
			// then animates to 80.
			m_curPercent = m_endPercent;
			SetLoadingPercent (m_curPercent);
			UpdateDesc ();
			// Targets only rise: a lower or equal endPercent keeps the old target, and any value
			// from 100 up becomes 100.
			if (endPercent > m_curPercent) {
				m_endPercent = endPercent;
				if (m_endPercent >= 100) {
					m_endPercent = 100;
				}
			}
		}

		private void CloseTimer()
		{
			// The -1 sentinel makes repeated calls skip Remove.
			if (m_timerId >= 0) {
				TimerFactory.GetInstance ().Remove (m_timerId);
			}
			m_timerId = -1;
		}

		private void SetLoadingPercent(int percent)
		{
			// Integer math: 50 percent gives 1120*50/100 = 560, while 5 percent gives 56 and is
			// raised to the 78 floor.
			int width = m_fullWidth * percent / 100;
			if (width < m_minWidth) {
				width = m_minWidth;
			}
			m_loadingBar.width = width;
			m_loadingBarHead.transform.localPosition = new Vector3(m_startPos + width, 0.0f, 0.0f);
			m_loadingBarHead.gameObject.SetActive (percent < 100);
			// The left picture fills from 4.2 and is full at 31.5; at 18 the fill is 13.8/27.3,
			// about 0.51. Both pictures are only switched on here.
			if(percent >= 4.2f)
			{
			float per = (percent-4.2f)/27.3f;
			if(per > 1) per = 1;

			m_leftPic.GetComponent<UISprite>().fillAmount = per;
			
				m_leftPic.gameObject.SetActive(true);
			}
			
			// The right picture fills from 69.8 and is full at about 96.7.
			if(percent >= 69.8f)
			{
			float per = (percent-69.8f)/26.899994f;
			if(per > 1) per = 1;

			m_rightPic.GetComponent<UISprite>().fillAmount = per;
				m_rightPic.gameObject.SetActive(true);
			}
		}

		public void UpdateDesc()
		{
			if (m_loadingDesc != null) {
				if (m_desc.Length > 0) {
					// For example, desc "Loading " at 42 shows "Loading 42%".
					m_loadingDesc.text = m_desc+m_curPercent+"%";
				} else {
					m_loadingDesc.text = string.Empty;
				}
			}
		}
		public void UpdateDesc(string desc,bool _isLoadingShowNext = true)
		{
			if(m_loadingDesc != null)
			{
				m_loadingDesc.text = desc;
			}
			// Defaults to true, which blocks later SetPercentTask calls, but the timer keeps
			// animating the bar.
			isLoadingShowNext = _isLoadingShowNext;
		}
	}
}
