/*
 * Popup that lists players to invite, configured by page options. Option boxtype 1 sets the
 * isQieCuoBox mode passed to every request and cell. Option type picks the title sprite and the
 * request: 0 the online friend list, 1 nearby players, 2 online union players. Each source replies
 * through its own callback, which stores the players in m_playerList and calls Init to rebuild the
 * grid. A cell's invite callback destroys that cell and lays the list out again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace CysaVel.UI
{
	using CysaVel.PB;
	using UnityEngine;
	
	public class UIOnLineFriendsBox : UIPage
	{
		// Fields
		public UIScrollView m_scrollView;
		public UIGrid m_grid;
		public GameObject m_cellObj;
		public UISprite m_titleSp;
		private List<PreviewPlayerSimple> m_playerList;
		/// <summary>
		/// Set from boxtype on each open; any value other than 1 leaves it false.
		/// </summary>
		private bool isQieCuoBox;
		
		// Methods
		public UIOnLineFriendsBox ()
		{
		}

		protected override void DoOpen ()
		{
			base.DoOpen ();
			this.isQieCuoBox = false;
			string key = base.GetOptionValue ("boxtype");
			switch (key) {
			case "0":
				this.isQieCuoBox = false;
				break;
			case "1":
				this.isQieCuoBox = true;
				break;
			}
			key = base.GetOptionValue ("type");
			switch (key) {
			case "0":
				this.m_titleSp.spriteName = "zudui_img_taitou1";
				FriendsManager.Instance ().GetOnlineFriendList (new LogicDelegate (this.RecvOnlineFriendList), this.isQieCuoBox, null);
				break;
			case "1":
			{
				this.m_titleSp.spriteName = "zudui_img_taitou2";
				// The nearby request type is 1 in isQieCuoBox mode and 0 otherwise.
				int nearbyType = (!this.isQieCuoBox) ? 0 : 1;
				TeamManager.Instance.AddGetNearPlayerListCallback (new Void_Object (this.RecvNearPlayerList));
				TeamManager.Instance.SendInvitePlayerNearby (nearbyType);
				break;
			}
			case "2":
				this.m_titleSp.spriteName = "zudui_img_taitou3";
				UnionManager.Instance.GetOnlineUnionPlayer (new LogicDelegate (this.RecvOnlineUnionPlayerList), this.isQieCuoBox, null);
				break;
			}
			// An unrecognized type sends no request and keeps the current sprite, which is still
			// resized here.
			this.m_titleSp.MakePixelPerfect ();
		}

		public override void DoClose ()
		{
			// Removed on close as well as on destroy, so a late nearby reply does not rebuild a
			// closed box.
			TeamManager.Instance.RemoveGetNearPlayerListCallback (new Void_Object (this.RecvNearPlayerList));
			base.DoClose ();
		}

		private void OnDestroy ()
		{
			TeamManager.Instance.RemoveGetNearPlayerListCallback (new Void_Object (this.RecvNearPlayerList));
		}

		private void RecvNearPlayerList (object obj)
		{
			this.m_playerList = obj as List<PreviewPlayerSimple>;
			this.Init ();
		}

		private void RecvOnlineFriendList (int suc, object obj, object obj2)
		{
			if (suc == 0) {
				SCOpenOnlineFriendPage successData = obj as SCOpenOnlineFriendPage;
				// A reply of another type leaves the previous list and cells unchanged.
				if (successData == null) {
					return;
				}
				this.m_playerList = new List<PreviewPlayerSimple> ();
				foreach (PlayerSimpleInfo playerInfo in successData.friends) {
					PreviewPlayerSimple item = new PreviewPlayerSimple ();
					item.InitData (playerInfo);
					this.m_playerList.Add (item);
				}
				this.Init ();
			}
		}

		private void RecvOnlineUnionPlayerList (int suc, object obj, object obj2)
		{
			if (suc == 0) {
				List<PlayerSimpleInfo> infos = obj as List<PlayerSimpleInfo>;
				// The list is reset before the null check, so a null reply empties m_playerList
				// without rebuilding the cells.
				this.m_playerList = new List<PreviewPlayerSimple> ();
				if (infos == null) {
					return;
				}
				foreach (PlayerSimpleInfo playerInfo in infos) {
					PreviewPlayerSimple item = new PreviewPlayerSimple ();
					item.InitData (playerInfo);
					this.m_playerList.Add (item);
				}
				this.Init ();
			}
		}

		public void Init ()
		{
			UITools.CleanParentChlid (this.m_grid.gameObject);
			foreach (PreviewPlayerSimple info in this.m_playerList) {
				GameObject item = UnityEngine.Object.Instantiate<GameObject> (this.m_cellObj);
				UITools.AddChildSafe (item, this.m_grid.gameObject);
				item.SetActive (true);
				item.GetComponent<TeamFriendCell> ().Init (info, new Void_Object (this.InviteCallback), this.isQieCuoBox);
			}
			// After filling, the scroll view returns to its start, and the grid is laid out at
			// once and flagged to lay out again.
			this.m_scrollView.ResetPosition ();
			this.m_grid.Reposition ();
			this.m_grid.repositionNow = true;
		}

		private void InviteCallback (object obj)
		{
			GameObject cellObj = obj as GameObject;
			// Destroy takes effect at the end of the frame, so the flagged repositioning on the
			// grid's next update places the remaining cells without the removed one.
			UnityEngine.Object.Destroy (cellObj);
			this.m_scrollView.ResetPosition ();
			this.m_grid.Reposition ();
			this.m_grid.repositionNow = true;
		}
	}
}
