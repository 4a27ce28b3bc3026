/*
 * Opens a platform web view for NetManager's keFuUrl inside a framed panel on the PLATFORM layer,
 * in the same way as the Facebook page. OpenPage creates the prefab, and Show stores the URL in
 * the static noticeUrl. ShowWebView then converts the frame positions into pixel margins. Escape
 * or Close destroys the panel, and OnDestroy closes the web view.
 */
using System;
using UnityEngine;

namespace CysaVel.UI
{
	public class KeFuPage : UIPanel
	{
		public UIWidget m_top;

		public UIWidget m_btm;

		public UIWidget m_left;

		public UIWidget m_right;

		public UISprite m_bg;

		private UILabel m_kefudecs;

		private void Update()
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				this.Close();
			}
		}

		public static void OpenPage()
		{
			KeFuPage page = UITools.CreatObj("UI/Pages/UIBox/KeFuPage").GetComponent<KeFuPage>();
			string str_url = NetManager.Instance.keFuUrl;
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

		private void ShowWebView()
		{
			// These screen positions, like m_left and m_right, feed only the debug logs. The
			// margins below use world y positions and m_bg's width.
			Vector2 topScreenPos = UITools.GetScreenPosition(this.m_top);
			Vector2 btmScreenPos = UITools.GetScreenPosition(this.m_btm);
			Vector2 leftScreenPos = UITools.GetScreenPosition(this.m_left);
			Vector2 rightScreenPos = UITools.GetScreenPosition(this.m_right);
			if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogMsg(string.Format("UISpite Pos = {0}, {1}, {2}, {3}", new object[]
				{
					this.m_top.transform.position,
					this.m_btm.transform.position,
					this.m_left.transform.position,
					this.m_right.transform.position
				}));
				LogFact.Inst().LogMsg(string.Format("Screen Pos = {0}, {1}, {2}, {3}", new object[]
				{
					topScreenPos,
					btmScreenPos,
					leftScreenPos,
					rightScreenPos
				}));
			}
			int screenWidth = (int)GameApp.m_screenWidth;
			int screenHeight = (int)GameApp.m_screenHeight;
			UIRoot uiRoot = UIManager.Instance.UIRoot.GetComponent<UIRoot>();
			UIScreen uiscreen = UnityEngine.Object.FindObjectOfType<UIScreen>();
			int virtualWidth = uiRoot.manualWidth;
			if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				virtualWidth = 1150;
			}
			// The ±8 offsets make the top margin exceed the bottom one by 8 units scaled by
			// screenHeight/activeHeight; for example, 64 against 56 at a 720/720 scale.
			int topMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) - 8f) * screenHeight / uiRoot.activeHeight) / 2;
			int bottomMargin = (int)(screenHeight - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) + 8f) * screenHeight / uiRoot.activeHeight) / 2;
			int leftMargin = (int)((virtualWidth - this.m_bg.localSize.x + 45f) / 2f / virtualWidth * screenWidth);
			int rightMargin = leftMargin;
			if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogMsg(string.Format("Screen = {0}, {1}", screenWidth, screenHeight));
				LogFact.Inst().LogMsg(string.Format("Rect = {0}, {1}, {2}, {3}", new object[]
				{
					topMargin,
					bottomMargin,
					leftMargin,
					rightMargin
				}));
			}
			// Arguments are passed as top, left, bottom, right.
			WebViewManager.OpenWebview(KeFuPage.noticeUrl, topMargin, leftMargin, bottomMargin, rightMargin, 1);
		}

		private void OnDestroy()
		{
			// Also runs on the DestroyImmediate in Close, so any destruction of the panel shuts
			// the web view.
			WebViewManager.CloseWebview(string.Empty);
		}

		public void Close()
		{
			UIManager.Instance.RemovePanel(this, UILayerEnum.PLATFORM);
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}

		/// <summary>
		/// Static, so it is shared by every KeFuPage; Show sets it just before ShowWebView reads
		/// it.
		/// </summary>
		private static string noticeUrl = string.Empty;
	}
}
