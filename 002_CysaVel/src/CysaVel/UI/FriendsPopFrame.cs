/*
 * Shows a popup for one other player: a hero head, name and power figure, plus buttons whose
 * labels and visibility depend on an integer type read from the page options. DoOpen must run
 * before SetData, because SetData builds the head and button texts using that type. A click is
 * routed by the button's numeric name to a handler. Depending on the type, that handler calls the
 * friends, team, duel or chat managers. Server callbacks then close the popup and/or invoke
 * m_updateList so the owner can refresh.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;

namespace CysaVel.UI
{
	public class FriendsPopFrame : UIPage
	{
        public delegate void ChatCallBack();
        public delegate void UpDateList();
        public UIWidget m_playerIcon = null;
		public UILabel m_name = null;
        public UILabel m_powerText = null;
        public UILabel m_powerNum = null;
        /// <summary>
        /// Kept in step with m_btnList, so label i belongs to button i. For types 0 and 5 with duel
        /// enabled, both lists need at least seven entries.
        /// </summary>
        public List<UILabel> m_labelList;
		public List<GameObject> m_btnList;
        /// <summary>
        /// Called after a successful apply, delete or removal so the opener can reload its list.
        /// When it is null, CloseAndRefreshFriendsPage also leaves the popup open.
        /// </summary>
        public UpDateList m_updateList = null;
        public UpDateList m_chatCallBack;                           // 私聊回调函数
		public UITable m_table = null;
		/// <summary>
		/// Chooses both the label array setBtnText shows and what each click handler does. Values 0
		/// to 5 are handled, and any other value leaves the buttons untouched.
		/// </summary>
		private int m_type;
		private long m_playerId;
		private int m_heroId;
		private int m_playerPower;
		private string m_playerName;
		/// <summary>
		/// Used as the target id for apply, delete, enemy and blacklist requests. m_playerId is
		/// used for details, chat, team and duel.
		/// </summary>
		private long m_commonId;
		private int m_quality;
		private int m_star;

		/// <summary>
		/// Reused for each apply request and cleared first, so only the current player is ever
		/// sent.
		/// </summary>
		private List<FriendApplyInfo> applyList = new List<FriendApplyInfo>();

		public FriendsPopFrame () 
		{
			
		}

    	private void Start()
		{
			
		}

		private void Update()
		{
			
		}

		protected override void DoOpen()
		{
			base.DoOpen();
			// With no options, m_type keeps its previous value, which is 0 on first open. A
			// non-numeric type value makes int.Parse throw.
			if (m_options.Count != 0)
			{
				m_type = int.Parse(m_options["type"]);
			}
		}

		public void SetData(long playerId, int heroId, int playerPower, string playerName, long commonId, int quality, int star)
		{
			m_playerId = playerId;
			m_heroId = heroId;
			m_playerPower = playerPower;
			m_playerName = playerName;
			m_commonId = commonId;
			m_quality = quality;
			m_star = star;
			// m_quality and m_star are assigned above because ShowHead reads them to build the
			// icon.
			ShowHead(m_heroId);
		    setBtnText();
		}

		public void ShowHead(int heroId)
		{
			UITools.CleanParentChlid(m_playerIcon.gameObject);
			// The old icon is cleared first. A non-positive hero id returns before the name and
			// power labels are written, so they keep their previous text.
			if (heroId <= 0)
			{
				return;
			}
			HeroIcon playerIcon = IconFact.CreateHeroIcon(heroId, 0, m_quality, m_star, null);
            playerIcon.EnableCollider = false;
			playerIcon.ShowInnerStar = true;
            UITools.AddChildAutoDepth(playerIcon.gameObject, m_playerIcon);
			playerIcon.SetIconScale(0.85f, 0.85f, 0.85f);
			m_name.text = m_playerName;
            m_powerText.text = LanguageManager.Instance.GetText("Friends", "playerPower");
            m_powerNum.text = m_playerPower.ToString();
		}

		private void setBtnText()
		{
			string showInfoText = LanguageManager.Instance.GetText("Friends", "showPlayerInfo");
            string chatText = LanguageManager.Instance.GetText("Friends", "chat");
			string teamText = LanguageManager.Instance.GetText("Friends", "team");
			string deleteText = LanguageManager.Instance.GetText("Friends", "deleteFriend");
			string applyText = LanguageManager.Instance.GetText("Friends", "applyFriend");
			string removeText = LanguageManager.Instance.GetText("Friends", "remove");
			string tianluodiwangText = LanguageManager.Instance.GetText("Friends", "tianluodiwang");
			string addBadListText = LanguageManager.Instance.GetText("Friends", "addBadList");
            string teamInviteText = LanguageManager.Instance.GetText("Friends", "team");

            string qiecuoContent = LanguageManager.Instance.GetText("Qiecuo", "inviteTitle");//砌磋邀请脚标的文本

			string[] chatArr = new string[]{showInfoText, chatText, deleteText, teamInviteText};
			string[] applyArr = new string[]{showInfoText, applyText};
			string[] bigChatArr = new string[]{showInfoText};
			string[] badListArr = new string[]{showInfoText, removeText, tianluodiwangText};
			string[] deleteArr = new string[]{showInfoText, removeText};
            string[] applyTeamArr = new string[] { showInfoText, applyText, addBadListText, teamInviteText };

			// Each array lists button texts in button order, and button i shows only when i falls
			// inside the chosen array. For example, type 1 uses a two-entry array, so buttons 0
			// and 1 show and every later button is hidden. A null label skips its button entirely.
			for (int i=0; i<m_labelList.Count; i++)
			{	
				if (m_labelList[i] != null)
				{
					switch (m_type) 
					{
					case 0:
						SetBtnActiveAndText(chatArr, i);
						break;
					case 1:
						SetBtnActiveAndText(applyArr, i);
						break;
					case 2:
						SetBtnActiveAndText(bigChatArr, i);
						break;
					case 3:
						SetBtnActiveAndText(badListArr, i);
						break;
					case 4:
						SetBtnActiveAndText(deleteArr, i);
						break;
                    case 5:
                        SetBtnActiveAndText(applyTeamArr, i);
                        break;

					}	
				}	
			}
            // Button 6 lies beyond every array, so the loop hides it. It is switched back on here
            // with the duel label for types 0 and 5 when duel is open.
            if (m_type == 0 || m_type == 5)
            {
                if (QieCuoDataManager.Instance.IsOpenQieCuo)
                {
                    m_btnList[6].gameObject.SetActive(true);
                    m_labelList[6].text = qiecuoContent;
                }
            }
			// Runs after all visibility changes so the count and layout see the final set of
			// buttons.
			SetShowTable();
		}

        /// <summary>
        /// 作用：设置显示列表父级
        /// </summary>
        private void SetShowTable()
        {
            int count = 0;
            foreach (var item in m_table.GetChildList())
            {
                if (item.gameObject.activeSelf)
                {
                    count++;
                }
            }
            // More than six visible children tighten the vertical padding. With 7 active the
            // padding is 4, and with 6 or fewer it is 10.
            int newY = count <= 6 ? 10 : 4;
            m_table.padding.y = newY;
            m_table.gameObject.SetActive(true);
            // Reposition re-lays out the children using the new padding.
            m_table.Reposition();
        }

		private void SetBtnActiveAndText(string[] arr, int i)
		{
			if (i < arr.Length)
			{
				m_btnList[i].SetActive(true);
				m_labelList[i].text = arr[i];
			}
			else
			{
				m_btnList[i].SetActive(false);
			}
		}

		public void onClickBtn(string name)
		{
			// The clicked button's name is its index as a string. Index 5 and values above 6 do
			// nothing, and a non-numeric name throws.
			int btnId = int.Parse(name);
			switch (btnId)
			{
			case 0:
				onClickTopLeft();
				break;
			case 1:
				onClickTopRight();
				break;
			case 2:
				onClickCenterLeft();
				break;
			case 3:
				onClickCenterRight();
				break;
			case 4:
				onClickBottomLeft();
				break;
            case 6:
                // Index 6 is the duel button that setBtnText enables, and the check uses the
                // player's id.
                QieCuoDataManager.Instance.CheckQieCuoPlayer(m_playerId, null);
                break;

			}
		}


		private void onClickTopLeft()
		{
			// Button 0 is the info button in every type, so both branches request the player's
			// details.
			switch (m_type) 
			{
			case 0:
				SendGetPlayerDetailInfoMessage();
				break;
			default:
				SendGetPlayerDetailInfoMessage();
				break;
			}
		}

        private void SendGetPlayerDetailInfoMessage()
        {
            CSGetPlayerDetailInfoMessage msg = new CSGetPlayerDetailInfoMessage();
            msg.playerId = this.m_playerId;
            NetManager.Instance.SendHttp(PB.OpDefine.CSGetPlayerDetailInfoMessage, msg, new HttpHandler(ReceiveGetPlayerDetailInfoMessage), null, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            // A failed request returns silently. On success, the player info page is opened and
            // filled from the response.
            if (!bSuccess)
            {
                return;
            }

            SCGetPlayerDetailInfoMessage receiveMsg = (SCGetPlayerDetailInfoMessage)receiveData.GetPacketBody(PB.OpDefine.SCGetPlayerDetailInfoMessage);
            UIPlayerInfoPage uiPlayerInfoPage = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage") as UIPlayerInfoPage;
            uiPlayerInfoPage.FreshData(receiveMsg);
        }

		private void onClickTopRight()
		{
			applyList.Clear();
			// Button 1 per type: 0 opens private chat, 1 and 5 send a friend application, 3 calls
			// RemoveOneEnemy and 4 calls DeleteOneBadListPage. Type 2 shows no button 1.
			switch (m_type) 
			{
			case 0:
				SecrectChat();
				break;
			
			case 1:
				// The application targets m_commonId with an empty message. On success,
				// RefreshFriendsPage reports it without closing the popup.
				FriendApplyInfo info1 = new FriendApplyInfo();
				info1.playerId = m_commonId;
				info1.sendContent = "";
				applyList.Add(info1);
				FriendsManager.Instance().OnSendApply(applyList, RefreshFriendsPage, null);
				break;

			case 3:
				FriendsManager.Instance().RemoveOneEnemy(m_commonId, CloseAndRefreshFriendsPage, null);
				break;

			case 4:
				FriendsManager.Instance().DeleteOneBadListPage(m_commonId, CloseAndRefreshFriendsPage, m_playerId);
				break;

            case 5:
                FriendApplyInfo info2 = new FriendApplyInfo();
                info2.playerId = m_commonId;
                info2.sendContent = "";
                applyList.Add(info2);
                FriendsManager.Instance().OnSendApply(applyList, RefreshFriendsPage, null);
                break;

			}
		}

		private void onClickCenterLeft()
		{
            applyList.Clear();
			// Button 2: type 0 deletes the friend and then closes, type 3 only shows a message
			// box, and type 5 calls AddOneBadListPage.
			switch (m_type) 
			{
			case 0:
				FriendsManager.Instance().DeleteFriend(m_commonId, CloseAndRefreshFriendsPage, null);
				break;
			
            case 3:
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "fridenspopframe1"));
                break;

			case 5:
				FriendsManager.Instance().AddOneBadListPage(m_commonId, AddBadListCallBack, m_playerId);
				break;
			}
		}

		private void onClickCenterRight()
		{
			// Button 3 is the team invite for types 0 and 5. The popup closes right after the
			// invite is sent, without waiting for a reply.
			switch (m_type) 
			{
			case 0:
                TeamManager.Instance.InviteTeam(this.m_playerId);
                Close();
				break;

            case 5:
                TeamManager.Instance.InviteTeam(this.m_playerId);
                Close();
                break;
			}
		}

		private void onClickBottomLeft()
		{
			switch (m_type)
			{
            case 5:
                TeamManager.Instance.InviteTeam(this.m_playerId);
                Close();
                break;
			}
		}
		public void RefreshFriendsPage(int errorCode, object extraObj, object customObj)
		{
			// An error code of 0 counts as success, and any other code does nothing here.
			if (errorCode == 0)
			{
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "applyOK"));
                if (m_updateList != null)
                {
                    m_updateList();
                }
			}
            
		}

		public void CloseAndRefreshFriendsPage(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				// Close runs only when m_updateList is set, so with no listener the popup stays
				// open after success.
				if (m_updateList != null)
				{
                    Close();
					m_updateList();
				}
			}
		}

		public void AddBadListCallBack(int errorCode, object extraObj, object customObj)
		{
			if (errorCode == 0)
			{
				BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "addBadListOK"));
			}
		}

		private void SecrectChat()
		{
		    // Closes this popup, then whatever page the page manager reports as current. It then
		    // sets the private-chat target and opens the chat page with option tab=5.
		    Close();
            UIPageManager.Instance.ClosePage(UIPageManager.Instance.CurPage);
            ChatManager.Instance.ChangePrivateObj(m_playerId, m_playerName);

		    var page = UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=5"); 
            var chatPage = page as UIChatPage;
		}

        public void ChatCallBackFunc()
        {
            // Closes only when a callback is set.
            if (m_chatCallBack != null)
            {
                m_chatCallBack();
                Close();
            }
        }
	}

}
