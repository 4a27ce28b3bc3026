/*
 * Shows a platform web view over a framed panel on the PLATFORM UI layer and loads the Facebook
 * URL held by NetManager. OpenPage creates the prefab, calls Show with the URL and then registers
 * the panel. Show stores the URL in the static noticeUrl, and ShowWebView turns the frame's widget
 * positions and the background width into pixel margins for WebViewManager. Escape or Close
 * removes the panel and destroys it at once, and OnDestroy then closes the web view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
	public class FaceBookPage : UIPanel
	{
		public UIWidget m_top;

		public UIWidget m_btm;

		public UIWidget m_left;

		public UIWidget m_right;

		public UISprite m_bg;

		public static void OpenPage()
		{
			// Show runs before AddPanel, so the web view opens before UIManager has registered the
			// panel.
			FaceBookPage page = UITools.CreatObj("UI/Pages/UIBox/FaceBookPage").GetComponent<FaceBookPage>();
			string str_url = NetManager.Instance.facebookUrl;
			page.Show(str_url);
			UIManager.Instance.AddPanel(page, page, UILayerEnum.PLATFORM, false);
		}

		public void Show(string str_url)
		{
			noticeUrl = str_url;
			if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogMsg("url =" + noticeUrl);
			}
			this.ShowWebView();
		}

		private void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				this.Close();
			}
		}

		private void ShowWebView()
		{
			int screenWidth = (int)GameApp.m_screenWidth;
			int screenHeight = (int)GameApp.m_screenHeight;
			UIRoot uiRoot = UIManager.Instance.UIRoot.GetComponent<UIRoot>();
			UIScreen uiscreen = UnityEngine.Object.FindObjectOfType<UIScreen>();
			int virtualWidth = uiRoot.manualWidth;
			if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				virtualWidth = 1150;
			}
			// Margins are in screen pixels. The vertical span between m_top and m_btm is scaled by
			// screenHeight/activeHeight, and what is left of the screen is split in half. For
			// example, with screen 720, activeHeight 720 and y values 300 and -300, the top margin
			// is (720-592)/2 = 64 and the bottom margin is (720-608)/2 = 56.
			int topMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) - 8f) * screenHeight / uiRoot.activeHeight) / 2;
			int bottomMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) + 8f) * screenHeight / uiRoot.activeHeight) / 2;
			// The horizontal margin comes from the virtual width left beside m_bg. For example,
			// virtualWidth 1280, bg width 1000 and screen 1920 give (325/2/1280)*1920 = 243 on
			// each side.
			int leftMargin = (int)((virtualWidth - this.m_bg.localSize.x + 45f) / 2f / virtualWidth * screenWidth);
			int rightMargin = leftMargin;
			WebViewManager.OpenWebview(FaceBookPage.noticeUrl, topMargin, leftMargin, bottomMargin, rightMargin, 1);
		}

		/// <summary>
		/// Repeats ShowWebView's margin math without opening anything. The list order is top,
		/// bottom, left, right, while OpenWebview takes top, left, bottom, right.
		/// </summary>
		public List<int> GetWebViewSize()
		{
			int screenWidth = (int)GameApp.m_screenWidth;
			int screenHeight = (int)GameApp.m_screenHeight;
			UIRoot uiRoot = UIManager.Instance.UIRoot.GetComponent<UIRoot>();
			UIScreen uiscreen = UnityEngine.Object.FindObjectOfType<UIScreen>();
			int virtualWidth = uiRoot.manualWidth;
			if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				virtualWidth = 1150;
			}
			int topMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) - 8f) * screenHeight / uiRoot.activeHeight) / 2;
			int bottomMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) + 8f) * screenHeight / uiRoot.activeHeight) / 2;
			int leftMargin = (int)((virtualWidth - this.m_bg.localSize.x + 45f) / 2f / virtualWidth * screenWidth);
			int rightMargin = leftMargin;
			List<int> list = new List<int>();
			list.Add(topMargin);
			list.Add(bottomMargin);
			list.Add(leftMargin);
			list.Add(rightMargin);
			return list;
		}

		private void OnDestroy()
		{
			WebViewManager.CloseWebview(string.Empty);
		}

		public void Close()
		{
			UIManager.Instance.RemovePanel(this, UILayerEnum.PLATFORM);
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}

		/// <summary>
		/// Static, so it is shared by all instances; Show sets it just before ShowWebView reads it.
		/// </summary>
		private static string noticeUrl = string.Empty;
	}
}
