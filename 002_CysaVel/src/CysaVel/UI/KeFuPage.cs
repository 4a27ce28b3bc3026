using System;
using UnityEngine;

namespace CysaVel.UI
{
	/// <summary>
	/// Hosts the native web view for the support desk, with the same margin layout as the community
	/// page.
	/// </summary>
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
			KeFuPage component = UITools.CreatObj("UI/Pages/UIBox/KeFuPage").GetComponent<KeFuPage>();
			string str_url = NetManager.Instance.keFuUrl;
			component.Show(str_url);
			UIManager.Instance.AddPanel(component, component, UILayerEnum.PLATFORM, false);
		}

		public void Show(string str_url)
		{
			// Static, so it is shared with any other instance of this page.
			noticeUrl = str_url;
			if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogMsg("url =" + noticeUrl);
			}
			this.ShowWebView();
		}

		private void ShowWebView()
		{
			// These screen positions are only logged. The rectangle below comes from the same
			// formula the community page uses.
			Vector2 screenPosition = UITools.GetScreenPosition(this.m_top);
			Vector2 screenPosition2 = UITools.GetScreenPosition(this.m_btm);
			Vector2 screenPosition3 = UITools.GetScreenPosition(this.m_left);
			Vector2 screenPosition4 = UITools.GetScreenPosition(this.m_right);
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
					screenPosition,
					screenPosition2,
					screenPosition3,
					screenPosition4
				}));
			}
			int num = (int)GameApp.m_screenWidth;
			int num2 = (int)GameApp.m_screenHeight;
			UIRoot component = UIManager.Instance.UIRoot.GetComponent<UIRoot>();
			UIScreen uiscreen = UnityEngine.Object.FindObjectOfType<UIScreen>();
			int num3 = component.manualWidth;
			if (uiscreen.GetScreenSize() == UIScreen.ScreenSize.Narrower)
			{
				num3 = 1150;
			}
			// Top margin: (screen height - scaled frame height) / 2, with the frame shrunk by 8
			// units. The bottom margin adds 8 instead.
			int num4 = (int)((float)num2 - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) - 8f) * (float)num2 / (float)component.activeHeight) / 2;
			int num5 = (int)((float)num2 - (Math.Abs(this.m_top.transform.position.y) + Math.Abs(this.m_btm.transform.position.y) + 8f) * (float)num2 / (float)component.activeHeight) / 2;
			// Equal left and right margins from the virtual width left beside the background.
			int num6 = (int)(((float)num3 - this.m_bg.localSize.x + 45f) / 2f / (float)num3 * (float)num);
			int num7 = num6;
			if (Debug.logger.logEnabled)
			{
				LogFact.Inst().LogMsg(string.Format("Screen = {0}, {1}", num, num2));
				LogFact.Inst().LogMsg(string.Format("Rect = {0}, {1}, {2}, {3}", new object[]
				{
					num4,
					num5,
					num6,
					num7
				}));
			}
			// The argument order is top, left, bottom, right.
			WebViewManager.OpenWebview(KeFuPage.noticeUrl, num4, num6, num5, num7, 1);
		}

		private void OnDestroy()
		{
			// Closes the native view, which isn't part of the Unity hierarchy.
			WebViewManager.CloseWebview(string.Empty);
		}

		public void Close()
		{
			UIManager.Instance.RemovePanel(this, UILayerEnum.PLATFORM);
			// Destroyed immediately so the web view disappears at once.
			UnityEngine.Object.DestroyImmediate(base.gameObject);
		}

		private static string noticeUrl = string.Empty;
	}
}
