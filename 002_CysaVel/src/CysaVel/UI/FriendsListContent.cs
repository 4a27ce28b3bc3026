/*
 * Drives one row in a friends screen: it fills labels, a captain hero icon and a set of action
 * buttons from server player records, and turns button clicks into FriendsManager requests. Each
 * row is set up by one of the Get* methods. That method copies the record into fields, builds the
 * icon from the player's hero list and calls a data setter, which picks one of two label panels
 * and, through setBtnType, one button group chosen by the numeric row type. Click handlers send
 * this row's stored id along with a callback. Callbacks act only when the error code is 0, and
 * then either swap buttons for status text or ask the parent UIFriendsPage or a delegate hook to
 * refresh. A Get* call must come before any click, since the click and callback paths read the ids
 * and the parent object it stores.
 */
namespace CysaVel.UI
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class FriendsListContent : MonoBehaviour
    {
        /// <summary>
        /// Parent widget that setHeroIcon empties and then refills with the captain hero icon.
        /// </summary>
        public UIWidget m_iconFrame;
        public UILabel m_levelTitle;
        public UILabel m_levelNum;
        public UILabel m_nameLabel;
        public UILabel m_powerTitle;
        public UILabel m_powerNum;
        public UILabel m_loginTitle;
        public UILabel m_loginTime;
        public UnityEngine.GameObject m_friendsListBtn;
        public UnityEngine.GameObject m_addBtn;
        public UnityEngine.GameObject m_addApplyBtn;
        public UILabel m_hadApplyText;
        public UnityEngine.GameObject m_applyListBtn;
        public UnityEngine.GameObject m_enemyBtn;
        public UnityEngine.GameObject m_badListBtn;
        public UnityEngine.GameObject m_powerListBtn;
        public UnityEngine.GameObject m_powerSendBtn;
        public UIButton m_getBtn;
        public UIButton m_sendBtn;
        public UILabel m_hasSendText;
        public UILabel m_sendTime;
        /// <summary>
        /// Two alternative label panels. setFriendsDataWithChat shows m_friendsObj and fills the
        /// labels ending in 1, while setFriendsData and setPowerData show m_otherObj and fill the
        /// unsuffixed labels; m_nameLabel is shared by both.
        /// </summary>
        public UnityEngine.GameObject m_friendsObj;
        public UnityEngine.GameObject m_otherObj;
        public UILabel m_levelTitle1;
        public UILabel m_levelNum1;
        public UILabel m_powerTitle1;
        public UILabel m_powerNum1;
        public UILabel m_loginTitle1;
        public UIRedTip m_redTip;
        public UILabel m_chatLab;
        public UILabel m_getBtnText;
        public UILabel m_sendBtnText;
        public UILabel m_applyBtnText;
        public UILabel m_agreeBtnText;
        public UILabel m_refuseBtnText;
        public UILabel m_askBtnText;
        public UILabel m_deleteBtnText;
        public UILabel m_getPowerText;
        public UILabel m_sendPowerText;
        public UILabel m_getLabel;
        /// <summary>
        /// Hooks set by the owner of the row. m_updateList is forwarded when the popup reports a
        /// change, and m_updateCurPage runs after an enemy entry has been removed.
        /// </summary>
        public FriendsListContent.UpDateList m_updateList;
        public FriendsListContent.UpDateList m_updateCurPage;
        private FriendsPopFrame m_popFrame;
        /// <summary>
        /// Row kind from 0 to 5, supplied by the caller. It selects the button group in setBtnType,
        /// the popup type in onClickHead and the success display in SetSendBtnDisable.
        /// </summary>
        private int m_type;
        private long m_playerId;
        private string m_playerName;
        private int m_playerHeroId;
        private int m_playerPower;
        private long m_lastLoginTime;
        /// <summary>
        /// Copied from powerToMeState; sendBtnType below comes from powerFromMeState and is read in
        /// SetFriendsContentBtn.
        /// </summary>
        private int getBtnType;
        private int sendBtnType;
        private long m_applyId;
        /// <summary>
        /// Server id sent by the click handlers, taken from a different source by each Get* method:
        /// friendId for GetInfo and GetPowerInfo, the apply id for GetApplyInfo, the player id for
        /// GetRecommendInfo, feudId for GetEnemyInfo and blackListId for GetBadListInfo.
        /// </summary>
        private long commonId;
        /// <summary>
        /// Object carrying the UIFriendsPage component. Only GetApplyInfo, GetBadListInfo and
        /// GetPowerInfo set it, and the callbacks that call into UIFriendsPage depend on it.
        /// </summary>
        private UnityEngine.GameObject parentObj;
        /// <summary>
        /// Position passed to RemoveApplyContent after an approval or refusal succeeds.
        /// </summary>
        private int index;
        /// <summary>
        /// Set only by GetRecommendInfo and compared in onClickAddBtn.
        /// </summary>
        private int m_curNum;
        private int m_maxNum;
        /// <summary>
        /// Holds blackListId for onClickDeleteBtn; enemyIndex is the position handed to
        /// DeleteOneBadList.
        /// </summary>
        private long enemyId;
        private int enemyIndex;
        /// <summary>
        /// Copy of powerFromMeState taken in GetPowerInfo. A value of 1 makes a successful receive
        /// end with status text instead of the return-gift button.
        /// </summary>
        private int m_toFriendType;
        /// <summary>
        /// Hero that matched the captain id in the last setHeroIcon call; its quality and star are
        /// kept for the popup.
        /// </summary>
        private CysaVel.PB.InstPlayerHero otherPlayerInfo;
        private int m_heroQuality;
        private int m_heroStar;
        /// <summary>
        /// Each Get* call appends heroes here and setHeroIcon searches the list, while Clean
        /// empties it.
        /// </summary>
        private List<CysaVel.PB.InstPlayerHero> m_otherPlayerInfoList = new List<CysaVel.PB.InstPlayerHero>();
        /// <summary>
        /// Request buffers that Clean empties before each application or approval, so each request
        /// carries one entry.
        /// </summary>
        private List<CysaVel.PB.FriendApplyInfo> applyList = new List<CysaVel.PB.FriendApplyInfo>();
        private List<CysaVel.PB.FriendApprovalInfo> appList = new List<CysaVel.PB.FriendApprovalInfo>();
        private CysaVel.PB.PlayerSimpleInfo m_playerInfo = new CysaVel.PB.PlayerSimpleInfo();
        /// <summary>
        /// Id buffer reused by the gift get and send clicks.
        /// </summary>
        private List<long> friendsIdList = new List<long>();

        public delegate void UpDateCurPage();

        /// <summary>
        /// Parameterless callback type used for both refresh hooks.
        /// </summary>
        public delegate void UpDateList();

        /// <summary>
        /// Fills a friend row. It is the only setup path that goes through setFriendsDataWithChat,
        /// which shows the friends panel together with its chat label and red tip.
        /// </summary>
        public void GetInfo(CysaVel.PB.FriendRelationInfo playerInfo, int type)
        {
            this.m_type = type;
            this.getBtnType = playerInfo.powerToMeState;
            this.sendBtnType = playerInfo.powerFromMeState;
            this.m_playerInfo = playerInfo.playerInfo;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = this.m_playerInfo.playerId;
            this.m_playerName = this.m_playerInfo.nickName;
            this.m_playerHeroId = this.m_playerInfo.captainHeroId;
            this.m_playerPower = this.m_playerInfo.fightPower;
            this.m_lastLoginTime = this.m_playerInfo.lastLoginTime;
            this.commonId = playerInfo.friendId;
            // Must run after the heroes are appended, because setHeroIcon looks the captain up in
            // that list.
            this.setHeroIcon(this.m_playerHeroId);
            this.setFriendsDataWithChat(this.m_playerName, this.m_playerPower.ToString(), this.m_lastLoginTime, this.m_type, this.m_playerInfo.level, this.m_playerInfo.online);
        }

        /// <summary>
        /// Fills an application row. It keeps the parent and index for ApplyCallBack, and commonId
        /// becomes the apply id that agree and refuse send as friendApplyId.
        /// </summary>
        public void GetApplyInfo(CysaVel.PB.PlayerSimpleInfo playerInfo, long applyId, long applyTime, string applyText, int type, UnityEngine.GameObject obj, int i)
        {
            this.m_type = type;
            this.parentObj = obj;
            this.index = i;
            this.m_playerInfo = playerInfo;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = playerInfo.playerId;
            this.m_playerName = playerInfo.nickName;
            this.m_playerHeroId = playerInfo.captainHeroId;
            this.m_playerPower = playerInfo.fightPower;
            this.m_lastLoginTime = playerInfo.lastLoginTime;
            this.m_applyId = applyId;
            this.commonId = this.m_applyId;
            this.setHeroIcon(this.m_playerHeroId);
            this.setFriendsData(this.m_playerName, this.m_playerPower.ToString(), this.m_lastLoginTime, this.m_type, playerInfo.level, playerInfo.online);
        }

        /// <summary>
        /// Fills a recommendation row. curNum and maxNum are kept for the friend-count check in
        /// onClickAddBtn, and commonId is the player's id, which is sent in the application.
        /// </summary>
        public void GetRecommendInfo(CysaVel.PB.PlayerSimpleInfo playerInfo, int type, int curNum, int maxNum)
        {
            this.m_type = type;
            this.m_playerInfo = playerInfo;
            this.m_curNum = curNum;
            this.m_maxNum = maxNum;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = playerInfo.playerId;
            this.m_playerName = playerInfo.nickName;
            this.m_playerHeroId = playerInfo.captainHeroId;
            this.m_playerPower = playerInfo.fightPower;
            this.m_lastLoginTime = playerInfo.lastLoginTime;
            this.commonId = this.m_playerId;
            this.setHeroIcon(this.m_playerHeroId);
            this.setFriendsData(this.m_playerName, this.m_playerPower.ToString(), this.m_lastLoginTime, this.m_type, playerInfo.level, playerInfo.online);
        }

        /// <summary>
        /// Fills an enemy row; commonId becomes feudId, which onClickAskBtn passes to
        /// RemoveOneEnemy.
        /// </summary>
        public void GetEnemyInfo(CysaVel.PB.FeudRelationInfo playerInfo, int type)
        {
            this.m_type = type;
            this.commonId = playerInfo.feudId;
            this.m_playerInfo = playerInfo.playerInfo;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = playerInfo.playerInfo.playerId;
            this.m_playerName = playerInfo.playerInfo.nickName;
            this.m_playerHeroId = playerInfo.playerInfo.captainHeroId;
            this.m_playerPower = playerInfo.playerInfo.fightPower;
            this.m_lastLoginTime = playerInfo.playerInfo.lastLoginTime;
            this.setHeroIcon(this.m_playerHeroId);
            this.setFriendsData(this.m_playerName, this.m_playerPower.ToString(), this.m_lastLoginTime, this.m_type, playerInfo.playerInfo.level, playerInfo.playerInfo.online);
        }

        /// <summary>
        /// Fills a blacklist row. enemyId and commonId both hold blackListId, and index and parent
        /// are kept for DeleteBtnCallBack.
        /// </summary>
        public void GetBadListInfo(CysaVel.PB.BlackListInfo playerInfo, int type, int index, UnityEngine.GameObject obj)
        {
            this.m_type = type;
            this.parentObj = obj;
            this.enemyIndex = index;
            this.enemyId = playerInfo.blackListId;
            this.commonId = this.enemyId;
            this.m_playerInfo = playerInfo.playerInfo;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = playerInfo.playerInfo.playerId;
            this.m_playerName = playerInfo.playerInfo.nickName;
            this.m_playerHeroId = playerInfo.playerInfo.captainHeroId;
            this.m_playerPower = playerInfo.playerInfo.fightPower;
            this.m_lastLoginTime = playerInfo.playerInfo.lastLoginTime;
            this.setHeroIcon(this.m_playerHeroId);
            this.setFriendsData(this.m_playerName, this.m_playerPower.ToString(), this.m_lastLoginTime, this.m_type, playerInfo.playerInfo.level, playerInfo.playerInfo.online);
        }

        /// <summary>
        /// Fills a gift row through setPowerData, which shows the last send time and onceNum
        /// instead of power and online state. The send state is also kept in m_toFriendType for the
        /// receive paths.
        /// </summary>
        public void GetPowerInfo(CysaVel.PB.FriendRelationInfo playerInfo, int type, int onceNum, UnityEngine.GameObject obj)
        {
            this.m_type = type;
            this.parentObj = obj;
            this.getBtnType = playerInfo.powerToMeState;
            this.sendBtnType = playerInfo.powerFromMeState;
            this.m_playerInfo = playerInfo.playerInfo;
            this.m_otherPlayerInfoList.AddRange(this.m_playerInfo.heros);
            this.m_playerId = this.m_playerInfo.playerId;
            this.m_playerName = this.m_playerInfo.nickName;
            this.m_playerHeroId = this.m_playerInfo.captainHeroId;
            this.m_playerPower = this.m_playerInfo.fightPower;
            this.m_lastLoginTime = this.m_playerInfo.lastLoginTime;
            this.commonId = playerInfo.friendId;
            this.m_toFriendType = playerInfo.powerFromMeState;
            this.setHeroIcon(this.m_playerHeroId);
            this.setPowerData(this.m_playerName, playerInfo.lastSendPowerTime, this.m_type, this.m_playerInfo.level, onceNum);
        }

        /// <summary>
        /// Sets only m_type and the icon, looking heroId up among heroes that an earlier Get* call
        /// appended.
        /// </summary>
        public void show(int heroId, int type, string name, string powerNum, string loginTime)
        {
            this.m_type = type;
            this.setHeroIcon(heroId);
        }

        public void setHeroIcon(int heroId)
        {
            // The old icon is removed first. A heroId of 0 or less leaves the frame empty and also
            // skips the power title text below.
            UITools.CleanParentChlid(this.m_iconFrame.gameObject);
            if (heroId <= 0)
            {
                return;
            }
            // The first hero whose id equals heroId wins. The list can hold heroes from several
            // Get* calls, and the earliest appended are searched first.
            foreach (CysaVel.PB.InstPlayerHero hero in this.m_otherPlayerInfoList)
            {
                if (hero.heroId == heroId)
                {
                    this.otherPlayerInfo = hero;
                    break;
                }
            }
            // Quality and star are stored so onClickHead can pass them to the popup.
            this.m_heroQuality = this.otherPlayerInfo.heroQualityId;
            this.m_heroStar = this.otherPlayerInfo.star;
            HeroIcon icon = IconFact.CreateHeroIcon(heroId, this.otherPlayerInfo.heroLevel, this.otherPlayerInfo.heroQualityId, this.otherPlayerInfo.star, null);
            // The icon is made non-clickable and shows inner stars; it is parented with automatic
            // depth before being scaled to 0.75.
            icon.EnableCollider = false;
            icon.ShowInnerStar = true;
            UITools.AddChildAutoDepth(icon.gameObject, this.m_iconFrame);
            icon.SetIconScale(0.75f, 0.75f, 0.75f);
            this.m_powerTitle.text = LanguageManager.Instance.GetText("Friends", "playerPower");
            this.m_powerTitle1.text = LanguageManager.Instance.GetText("Friends", "playerPower");
        }

        public void setFriendsDataWithChat(string name, string powerNum, long loginTime, int type, int level, bool isOnLine)
        {
            this.m_friendsObj.SetActive(true);
            this.m_otherObj.SetActive(false);
            this.m_levelTitle1.text = LanguageManager.Instance.GetText("Friends", "level");
            this.m_levelNum1.text = level.ToString();
            this.m_nameLabel.text = name;
            this.m_powerNum1.text = powerNum;
            if (isOnLine)
            {
                // The text is wrapped in an NGUI colour tag closed by "[-]", with a different
                // colour for online and offline.
                this.m_loginTitle1.text = "[64e181]" + LanguageManager.Instance.GetText("Friends", "online") + "[-]";
            }
            else
            {
                this.m_loginTitle1.text = "[b2b2b2]" + LanguageManager.Instance.GetText("Friends", "offline") + "[-]";
            }
            this.m_chatLab.text = LanguageManager.Instance.GetText("lastZh", "chat");
            // The button group is chosen after the labels are set, and the red tip is bound to
            // this player for private chat.
            this.setBtnType(type);
            this.SetRedTip();
        }

        public void setFriendsData(string name, string powerNum, long loginTime, int type, int level, bool isOnLine)
        {
            this.m_friendsObj.SetActive(false);
            this.m_otherObj.SetActive(true);
            this.m_levelTitle.text = LanguageManager.Instance.GetText("Friends", "level");
            this.m_levelNum.text = level.ToString();
            this.m_nameLabel.text = name;
            this.m_powerNum.text = powerNum;
            if (isOnLine)
            {
                this.m_loginTitle.text = "[64e181]" + LanguageManager.Instance.GetText("Friends", "online") + "[-]";
            }
            else
            {
                this.m_loginTitle.text = "[b2b2b2]" + LanguageManager.Instance.GetText("Friends", "offline") + "[-]";
            }
            this.setBtnType(type);
        }

        public void setPowerData(string name, long sendTime, int type, int level, int onceNum)
        {
            this.m_friendsObj.SetActive(false);
            this.m_otherObj.SetActive(true);
            this.m_levelTitle.text = LanguageManager.Instance.GetText("Friends", "level");
            this.m_levelNum.text = level.ToString();
            this.m_nameLabel.text = name;
            // The server timestamp is converted to a DateTime. The localized format receives year,
            // month, day, hour, minute and onceNum as arguments 0 to 5.
            DateTime time = ServerTimerTool.UtcToDateTime(sendTime);
            string format = LanguageManager.Instance.GetText("Friends", "sendTime");
            // Power and login labels are hidden and the send time label is shown in their place.
            this.m_powerNum.gameObject.SetActive(false);
            this.m_powerTitle.gameObject.SetActive(false);
            this.m_sendTime.gameObject.SetActive(true);
            this.m_sendTime.text = string.Format(format, time.Year, time.Month, time.Day, time.Hour, time.Minute, onceNum);
            this.m_loginTitle.gameObject.SetActive(false);
            this.setBtnType(type);
        }

        /// <summary>
        /// Splits milliseconds into hours, minutes and seconds, without folding hours into days.
        /// Example: 3723500 ms gives 3723 s, so hours 1, remainder 123, minutes 2, seconds 3,
        /// returning [1,2,3]; 90000000 ms gives [25,0,0].
        /// </summary>
        public int[] TimeToStr(long msec)
        {
            // Integer division drops the sub-second part, so 1999 ms counts as 1 s.
            int seconds = (int)(msec / 1000L);
            int hours = seconds / 3600;
            int rest = seconds % 3600;
            int minutes = rest / 60;
            int secs = rest % 60;
            return new int[] { hours, minutes, secs };
        }

        /// <summary>
        /// Types 0 to 5 each show exactly one group through setBtnShow and set that group's button
        /// text. Any other value changes nothing, and type 3 labels its ask button with the
        /// "delete" key.
        /// </summary>
        private void setBtnType(int type)
        {
            switch (type)
            {
                case 0:
                    this.setBtnShow(true, false, false, false, false, false);
                    this.m_getBtnText.text = LanguageManager.Instance.GetText("Friends", "getPower");
                    this.m_sendBtnText.text = LanguageManager.Instance.GetText("Friends", "sendPower");
                    break;
                case 1:
                    this.setBtnShow(false, true, false, false, false, false);
                    this.m_applyBtnText.text = LanguageManager.Instance.GetText("Friends", "apply");
                    break;
                case 2:
                    this.setBtnShow(false, false, true, false, false, false);
                    this.m_agreeBtnText.text = LanguageManager.Instance.GetText("Friends", "agree");
                    this.m_refuseBtnText.text = LanguageManager.Instance.GetText("Friends", "refuse");
                    break;
                case 3:
                    this.setBtnShow(false, false, false, true, false, false);
                    this.m_askBtnText.text = LanguageManager.Instance.GetText("Friends", "delete");
                    break;
                case 4:
                    this.setBtnShow(false, false, false, false, true, false);
                    this.m_deleteBtnText.text = LanguageManager.Instance.GetText("Friends", "delete");
                    break;
                case 5:
                    this.setBtnShow(false, false, false, false, false, true);
                    this.m_getPowerText.text = LanguageManager.Instance.GetText("Friends", "lingqu");
                    break;
            }
        }

        /// <summary>
        /// Flags in order: friends list group, add, apply list, enemy, blacklist, power list. The
        /// friends group goes through SetFriendsContentBtn because its inner buttons depend on gift
        /// state.
        /// </summary>
        private void setBtnShow(bool show1, bool show2, bool show3, bool show4, bool show5, bool show6)
        {
            this.SetFriendsContentBtn(show1);
            this.m_addBtn.SetActive(show2);
            this.m_applyListBtn.SetActive(show3);
            this.m_enemyBtn.SetActive(show4);
            this.m_badListBtn.SetActive(show5);
            this.m_powerListBtn.SetActive(show6);
        }

        private void SetFriendsContentBtn(bool show)
        {
            this.m_friendsListBtn.SetActive(show);
            // When shown, the receive button is always hidden. Send state 0 shows the send button,
            // and 1 swaps it for the yizengsong text; other values leave both as they were.
            if (show)
            {
                this.m_getBtn.gameObject.SetActive(false);
                if (this.sendBtnType == 0)
                {
                    this.m_sendBtn.gameObject.SetActive(true);
                }
                else if (this.sendBtnType == 1)
                {
                    this.m_sendBtn.gameObject.SetActive(false);
                    this.m_hasSendText.gameObject.SetActive(true);
                    this.m_hasSendText.text = LanguageManager.Instance.GetText("Friends", "yizengsong");
                }
            }
        }

        public void onClickHead()
        {
            // Type 4 rows open no popup. Type 5 opens the popup as type 0, and every other type
            // passes its own value, e.g. 2 gives "type=2".
            if (this.m_type == 4)
            {
                return;
            }
            UIPage page;
            if (this.m_type == 5)
            {
                page = UIPageManager.Instance.OpenPage("Friends/FriendPopFrame", "type=" + 0, true);
                page.GetComponent<FriendsPopFrame>().SetData(this.m_playerId, this.m_playerHeroId, this.m_playerPower, this.m_playerName, this.commonId, this.m_heroQuality, this.m_heroStar);
            }
            else
            {
                page = UIPageManager.Instance.OpenPage("Friends/FriendPopFrame", "type=" + this.m_type, true);
                page.GetComponent<FriendsPopFrame>().SetData(this.m_playerId, this.m_playerHeroId, this.m_playerPower, this.m_playerName, this.commonId, this.m_heroQuality, this.m_heroStar);
            }
            // The page instance is fetched after opening so its m_updateList can point at
            // UpdateMyFriendList, which relays to this row's own hook.
            this.m_popFrame = UIPageManager.Instance.GetPage("Friends/FriendPopFrame") as FriendsPopFrame;
            this.m_popFrame.m_updateList = new FriendsPopFrame.UpDateList(this.UpdateMyFriendList);
        }

        public void UpdateMyFriendList()
        {
            // The owner may never set the hook, so a null hook means no refresh.
            if (this.m_updateList != null)
            {
                this.m_updateList();
            }
        }

        public void onClickGetBtn()
        {
            // Cleared first so the request carries only this row's commonId.
            this.friendsIdList.Clear();
            this.friendsIdList.Add(this.commonId);
            FriendsManager.Instance().ReceiveFriendsPower(this.friendsIdList, new LogicDelegate(this.SetGetBtnDisable), null);
        }

        public void onClickSendBtn()
        {
            this.friendsIdList.Clear();
            this.friendsIdList.Add(this.commonId);
            FriendsManager.Instance().GiveFriendsPower(this.friendsIdList, new LogicDelegate(this.SetSendBtnDisable), null);
        }

        public void SetSendBtnDisable(int errorCode, object extraObj, object customObj)
        {
            // On success, type 5 rows hide the receive and power send buttons and show yizengsong
            // on m_getLabel; other rows use m_hasSendText instead.
            if (errorCode == 0)
            {
                if (this.m_type == 5)
                {
                    this.m_getBtn.gameObject.SetActive(false);
                    this.m_powerSendBtn.SetActive(false);
                    this.m_getLabel.gameObject.SetActive(true);
                    this.m_getLabel.text = LanguageManager.Instance.GetText("Friends", "yizengsong");
                }
                else
                {
                    this.m_getBtn.gameObject.SetActive(false);
                    this.m_sendBtn.gameObject.SetActive(false);
                    this.m_hasSendText.gameObject.SetActive(true);
                    this.m_hasSendText.text = LanguageManager.Instance.GetText("Friends", "yizengsong");
                }
            }
        }

        public void SetGetBtnDisable(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // On success with send state 1, status text replaces both buttons. Otherwise the
                // power send button appears with the huizeng text, so the player can return a
                // gift.
                if (this.m_toFriendType == 1)
                {
                    this.m_getBtn.gameObject.SetActive(false);
                    this.m_powerSendBtn.SetActive(false);
                    this.m_getLabel.gameObject.SetActive(true);
                    this.m_getLabel.text = LanguageManager.Instance.GetText("Friends", "yilingqu");
                }
                else
                {
                    this.m_getBtn.gameObject.SetActive(false);
                    this.m_powerSendBtn.SetActive(true);
                    this.m_sendPowerText.text = LanguageManager.Instance.GetText("Friends", "huizeng");
                    this.m_getLabel.gameObject.SetActive(false);
                }
                // Reads parentObj, so the row must have come from GetPowerInfo.
                this.parentObj.GetComponent<UIFriendsPage>().BtmTextDown();
            }
        }

        /// <summary>
        /// Applies the same display as the non-type-5 success branch of SetSendBtnDisable, with no
        /// request or error check.
        /// </summary>
        public void SetSendDisable()
        {
            this.m_getBtn.gameObject.SetActive(false);
            this.m_sendBtn.gameObject.SetActive(false);
            this.m_hasSendText.gameObject.SetActive(true);
            this.m_hasSendText.text = LanguageManager.Instance.GetText("Friends", "yizengsong");
        }

        /// <summary>
        /// Mirrors the display of SetGetBtnDisable with no request or parent notification, except
        /// that its state-1 branch hides m_sendBtn where the callback hides m_powerSendBtn.
        /// </summary>
        public void SetGetDisable()
        {
            if (this.m_toFriendType == 1)
            {
                this.m_getBtn.gameObject.SetActive(false);
                this.m_sendBtn.gameObject.SetActive(false);
                this.m_getLabel.gameObject.SetActive(true);
                this.m_getLabel.text = LanguageManager.Instance.GetText("Friends", "yilingqu");
            }
            else
            {
                this.m_getBtn.gameObject.SetActive(false);
                this.m_powerSendBtn.SetActive(true);
                this.m_sendPowerText.text = LanguageManager.Instance.GetText("Friends", "huizeng");
                this.m_getLabel.gameObject.SetActive(false);
            }
        }

        public void onClickAddBtn()
        {
            // Example: with 50 of 50 friends a popup appears and nothing is sent. The counts come
            // only from GetRecommendInfo; if both stay at their default 0, the popup also appears.
            if (this.m_curNum >= this.m_maxNum)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Friends", "friendsFull"));
                return;
            }
            // Clean empties both request lists and the hero list, so applyList holds just this
            // application.
            this.Clean();
            CysaVel.PB.FriendApplyInfo item = new CysaVel.PB.FriendApplyInfo {
                playerId = this.commonId,
                sendContent = string.Empty
            };
            this.applyList.Add(item);
            FriendsManager.Instance().OnSendApply(this.applyList, new LogicDelegate(this.AddBtnCallBack), null);
        }

        public void onClickRefuseBtn()
        {
            this.Clean();
            // Refusal sends state 0 and onClickAgreeBtn sends state 1; both send the apply id and
            // use the same callback.
            CysaVel.PB.FriendApprovalInfo item = new CysaVel.PB.FriendApprovalInfo {
                friendApplyId = this.commonId,
                state = 0
            };
            this.appList.Add(item);
            FriendsManager.Instance().ApplyFriends(this.appList, new LogicDelegate(this.ApplyCallBack), null);
        }

        public void onClickAgreeBtn()
        {
            this.Clean();
            CysaVel.PB.FriendApprovalInfo item = new CysaVel.PB.FriendApprovalInfo {
                friendApplyId = this.commonId,
                state = 1
            };
            this.appList.Add(item);
            FriendsManager.Instance().ApplyFriends(this.appList, new LogicDelegate(this.ApplyCallBack), null);
        }

        public void onClickAskBtn()
        {
            // Removes the enemy by its feudId, and RefreshFriendsPage handles the reply.
            FriendsManager.Instance().RemoveOneEnemy(this.commonId, new LogicDelegate(this.RefreshFriendsPage), null);
        }

        public void RefreshFriendsPage(int errorCode, object extraObj, object customObj)
        {
            // Acts only on success with a hook set. Unity defers Destroy to the end of the frame,
            // so m_updateCurPage still runs while this row exists.
            if (errorCode == 0 && this.m_updateCurPage != null)
            {
                UnityEngine.Object.Destroy(this.gameObject);
                this.m_updateCurPage();
            }
        }

        public void onClickDeleteBtn()
        {
            // Sends enemyId, which holds blackListId, and passes the player id as the custom
            // object.
            FriendsManager.Instance().DeleteOneBadListPage(this.enemyId, new LogicDelegate(this.DeleteBtnCallBack), this.m_playerId);
        }

        public void OnClickSecrectChatBtn()
        {
            // The current page is closed before the private chat target is set and the chat page
            // opens on tab 5.
            UIPageManager.Instance.ClosePage(UIPageManager.Instance.CurPage);
            ChatManager.Instance.ChangePrivateObj(this.m_playerId, this.m_playerName);
            UIPageManager.Instance.OpenPage("Chat/UIChatPage", "tab=5", true);
        }

        public void SetRedTip()
        {
            this.m_redTip.InitPrivateChat(this.m_playerId, TipRedShowType.PrivatePlayerChat);
        }

        public void ApplyCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Asks the parent to drop the application row at the stored index.
                this.parentObj.GetComponent<UIFriendsPage>().RemoveApplyContent(this.index);
            }
        }

        public void AddBtnCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Swaps the apply button for the yishenqing text; AddBtnSetDisable gives the same
                // display without a request.
                this.m_addApplyBtn.SetActive(false);
                this.m_hadApplyText.gameObject.SetActive(true);
                this.m_hadApplyText.text = LanguageManager.Instance.GetText("Friends", "yishenqing");
            }
        }

        public void DeleteBtnCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                // Asks the parent to drop the blacklist row at the stored index.
                this.parentObj.GetComponent<UIFriendsPage>().DeleteOneBadList(this.enemyIndex);
            }
        }

        public void AddBtnSetDisable()
        {
            this.m_addApplyBtn.SetActive(false);
            this.m_hadApplyText.gameObject.SetActive(true);
            this.m_hadApplyText.text = LanguageManager.Instance.GetText("Friends", "yishenqing");
        }

        /// <summary>
        /// Also empties the hero list, so a setHeroIcon call after a click finds no heroes until
        /// another Get* call refills it.
        /// </summary>
        private void Clean()
        {
            this.applyList.Clear();
            this.appList.Clear();
            this.m_otherPlayerInfoList.Clear();
        }
    }
}
