/*
 * On open, reads the current player from UserManager and fills the name, level and experience. It
 * places hero icons for the Fuben and Arena teams and the MMO captain, shows three fight powers
 * and builds a scrollable list of info lines. It then requests rank data over HTTP; the reply
 * fills rank labels captured while the lines were built. Platform SDK flags choose one of four
 * user-center layouts, and the single center button dispatches by that choice. When a covering
 * page is removed, only the name and Ruby value are refreshed.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;
using UE = UnityEngine;
using CysaVel.UI;
using CysaVel.PB;

namespace CysaVel
{
    //玩家信息界面
    public class UISelfInfoPage : UIPage
    {
        public UIWidget m_heroIconAnchor;
        public UILabel m_labName;
        public UILabel m_labLvTitle;
        public UILabel m_labLv;
        public UILabel m_labExpTitle;
        public UILabel m_labExp;
        public UILabel m_labTitle;//信息

        public UILabel m_arenaTeamTitle;
        public UILabel m_yeWaiTeamTitle;
        public UILabel m_fubenTeamMain;
        public UILabel m_fubenTeamVice;
        public UILabel m_arenaTeamMain;
        public UILabel m_arenaTeamVice;

        public UIGrid m_grid;
        public UIProgressBar m_scrollBar;

        public List<UIWidget> m_fubenNodes;
        public List<UIWidget> m_arenaNodes;
        public UIWidget m_yewaiNode;

        public UILabel m_fubenPowerTitle;
        public UILabel m_arenaPowerTitle;
        public UILabel m_yeWaiPowerTitle;

        public UILabel m_labFubenPower;
        public UILabel m_labArenaPower;
        public UILabel m_labYewaiPower;

        public UnityEngine.GameObject m_userCenter;
        public UILabel m_userCenterTitle;
        public UnityEngine.GameObject m_allBtn;
        public UILabel m_leftLab;
        public UILabel m_rightLab;


        public UnityEngine.GameObject m_oneBtn;
        public UILabel m_oneBtnLab;

        public UILabel m_editChangeName;
        public UILabel m_userCenterLb;
        public UILabel m_changeIdLb;

        /// <summary>
        /// Set in DoOpen and reset in OnCoverPageRemove; LoadHero and AddLine read it, so it must
        /// be assigned before they run.
        /// </summary>
        Player m_player = null;

        /// <summary>
        /// These labels are not set in the inspector. AddLine assigns them for LV_RANK, POWER_RANK,
        /// JINGJI_RANK and YUANBAO, so AddInfoLines must run before the rank request and before any
        /// cover page is removed.
        /// </summary>
        UILabel m_labLvRank;
        UILabel m_labFightPowerRank;
        UILabel m_labJingjiRank;
        UILabel m_labYuanbao;

        /// <summary>
        /// Chosen once in DoOpen from the SDK flags, then read by ShowUserCenter and
        /// OnClickCenterBtn.
        /// </summary>
        USERCENTER_TYPE m_centerType;

        protected override void DoOpen()
        {
            base.DoOpen();

            m_player = UserManager.Instance.CurPlayer;
            // The captain icon is scaled to 0.92 here, while LoadHero scales team icons to 0.8.
            Hero captainHero = m_player.GetHero(m_player.MMOCaptainHeroId);
            HeroIcon heroIcon = IconFact.CreateHeroIcon(captainHero, null);
            UITools.AddChildAutoDepth(heroIcon.gameObject, m_heroIconAnchor);
            heroIcon.transform.localScale = UE.Vector3.one * 0.92f;

            m_labName.text = m_player.NickName;
            m_labLv.text = m_player.Level.ToString();
            m_labExp.text = UserManager.Instance.CurPlayerExp + "/" + UserManager.Instance.CurPlayerLevelUpNeedExp;

            m_labTitle.text = LanguageManager.Instance.GetText("common", "infoTitle");

            InitText();

            LoadTeam(m_fubenNodes, m_player.FubenTeam);
            LoadTeam(m_arenaNodes, m_player.ArenaTeam);
            LoadHero(m_yewaiNode, m_player.MMOCaptainHeroId);

            m_labFubenPower.text = m_player.FubenFightPower.ToString();
            m_labArenaPower.text = m_player.AreanFightPower.ToString();
            m_labYewaiPower.text = m_player.MMOFightPower.ToString();

            AddInfoLines();

            // Sent after AddInfoLines so the three rank labels exist when the reply arrives.
            SendGetPlayerDetailRankInfo();

            // User center plus switch account gives ALL, user center alone gives UserCenter,
            // switch account alone gives ChangeId, and neither gives None.
            if (PlatformSDK.Instance.IsShowUserCenter())
            {
                if (PlatformSDK.Instance.IsShowSwitchAccount())
                {
                    m_centerType = USERCENTER_TYPE.ALL;
                }
                else {
                    m_centerType = USERCENTER_TYPE.UserCenter;
                }
                
            }
            else {
                if (PlatformSDK.Instance.IsShowSwitchAccount())
                {
                    m_centerType = USERCENTER_TYPE.ChangeId;
                }
                else {
                    m_centerType = USERCENTER_TYPE.None;
                }
            }

            ShowUserCenter();
      

        }
        void InitText() {
            // Level and experience titles get a localized colon appended; team and power titles do
            // not.
            m_labLvTitle.text = LanguageManager.Instance.GetText("common", "level") + LanguageManager.Instance.GetText_Symbol(":");
            m_labExpTitle.text = LanguageManager.Instance.GetText("playerInfo", "exp") + LanguageManager.Instance.GetText_Symbol(":");

            m_arenaTeamTitle.text = LanguageManager.Instance.GetText("playerInfo", "arenaTeam");
            m_yeWaiTeamTitle.text = LanguageManager.Instance.GetText("playerInfo", "yewaiTeam");
            m_fubenTeamMain.text = LanguageManager.Instance.GetText("playerInfo", "mainCaptain");
            m_fubenTeamVice.text = LanguageManager.Instance.GetText("playerInfo", "viceCaptain");
            m_arenaTeamMain.text = LanguageManager.Instance.GetText("playerInfo", "mainCaptain");
            m_arenaTeamVice.text = LanguageManager.Instance.GetText("playerInfo", "viceCaptain");

            m_fubenPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");
            m_arenaPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");
            m_yeWaiPowerTitle.text = LanguageManager.Instance.GetText("playerInfo", "fightPower");

            m_editChangeName.text = LanguageManager.Instance.GetText("playerInfo", "editName");

            m_userCenterLb.text = LanguageManager.Instance.GetText("playerInfo", "userCenter");
            m_changeIdLb.text = LanguageManager.Instance.GetText("playerInfo", "changeId");

        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
            // The player is fetched again, but only the name and Ruby labels are redrawn; the
            // other values keep what they showed at open.
            m_player = UserManager.Instance.CurPlayer;
            m_labName.text = m_player.NickName;
            m_labYuanbao.text = m_player.GetEconomyValue(EconomyEnum.Ruby).ToString();
        }

        private void SendGetPlayerDetailRankInfo()
        {
            CSGetPlayerDetailRankInfos csData = new CSGetPlayerDetailRankInfos();
            csData.playerId = UserManager.Instance.CurPlayer.Uid;
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailRankInfos, csData, new HttpHandler(ReceiveGetPlayerDetailRankInfo));
        }
        private void ReceiveGetPlayerDetailRankInfo(ReceivedPacket receiveData, bool bSuccess)
        {
            // On failure the rank labels stay empty, as AddLine left them.
            if (bSuccess == false)
                return;

            SCGetPlayerDetailRankInfos recData = (SCGetPlayerDetailRankInfos)receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailRankInfos);
            m_labLvRank.text = RankStr(recData.levelRank);
            m_labFightPowerRank.text = RankStr(recData.fightPowerRank);
            m_labJingjiRank.text = RankStr(recData.arenaRank);
        }
        /// <summary>
        /// Negative ranks show the rankTooLow text, while 0 and positive ranks print as numbers, so
        /// -1 shows that text and 15 shows "15".
        /// </summary>
        private string RankStr(int rank)
        {
            if (rank < 0)
                return LanguageManager.Instance.GetText("playerInfo", "rankTooLow");

            return rank.ToString();
        }
        void Init()
        {
        }

     
        /// <summary>
        /// Team keys are slot indexes 0 to 3. Missing keys are skipped and their nodes stay empty,
        /// and keys 4 and up are ignored. For example, {0: a, 2: b} fills only nodes[0] and
        /// nodes[2], so nodes needs an entry for every key present below 4.
        /// </summary>
        public void LoadTeam(List<UIWidget> nodes, Dictionary<int, int> team)
        {
            for (int i = 0; i < 4; i++)
            {
                if (team.ContainsKey(i) == false)
                    continue;

                LoadHero(nodes[i], team[i]);
            }
        }

        /// <summary>
        /// Adds an icon scaled to 0.8 under node and hides the node's HeroBg child if there is one.
        /// </summary>
        void LoadHero(UIWidget node, int heroId)
        {
            //加载英雄头像
            Hero hero = m_player.GetHero(heroId);
            HeroIcon heroIcon = IconFact.CreateHeroIcon(hero,null);
            UITools.AddChildAutoDepth(heroIcon.gameObject, node);
            heroIcon.transform.localScale = UE.Vector3.one * 0.8f;

            UE.Transform bg = node.transform.FindChild("HeroBg");
            if (bg != null)
            {
                bg.gameObject.SetActive(false);
            }
        }

        public override void DoClose()
                {
                    base.DoClose();
                }

        public void OnCloseClick()
        {
            Close();
        }

        public void OnRenameClick()
        {
            UIPageManager.Instance.OpenPage("PlayerInfo/UIRenamePage");
        }


        /// <summary>
        /// Lines are parented to the grid in this call order. Reposition lays out the grid's
        /// children, and a scroll value of 0 moves the view to the start of the list.
        /// </summary>
        void AddInfoLines()
        {
            AddLine(INFO_TYPE.VIP);
            AddLine(INFO_TYPE.PLAYER_ID);
            AddLine(INFO_TYPE.JUNXIAN);
            AddLine(INFO_TYPE.GUOJIA);
            AddLine(INFO_TYPE.GONGHUI);

            AddLine(INFO_TYPE.LV_RANK);
            AddLine(INFO_TYPE.POWER_RANK);
            AddLine(INFO_TYPE.JINGJI_RANK);

            AddLine(INFO_TYPE.TILI);
            AddLine(INFO_TYPE.TONGQIAN);
            AddLine(INFO_TYPE.YUANBAO);
            AddLine(INFO_TYPE.BANGGONG);
            AddLine(INFO_TYPE.RUYI);
            AddLine(INFO_TYPE.RONGYAO);
            AddLine(INFO_TYPE.LINGYU);

            m_grid.Reposition();
            m_scrollBar.value = 0;
        }
        void AddLine(INFO_TYPE type)
        {
            // Each call instantiates a fresh InfoLine prefab under the grid; the switch then fills
            // its key, its value and, for currencies, its icon.
            UE.GameObject line = UITools.CreatObj("UI/Pages/PlayerInfo/InfoLine");
            line.transform.parent = m_grid.transform;

            InfoLine info = line.GetComponent<InfoLine>();

            switch(type)
            {
                case INFO_TYPE.VIP:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "memberLevel") + LanguageManager.Instance.GetText_Symbol(":");
                    // The value text is cleared so that only the VipFrame label, placed at offset
                    // (-40, 5, 0) on the value label, shows the VIP level.
                    info.m_labValue.text = string.Empty;

                    //会员图标
                    UE.GameObject vipFrame = UITools.CreatObj("UI/Pages/PlayerInfo/VipFrame");
                    UITools.AddChildAutoDepth(vipFrame, info.m_labValue);
                    vipFrame.transform.localPosition = new UE.Vector3(-40, 5, 0);
                    UILabel vipLab = vipFrame.GetComponentInChildren<UILabel>();
                    vipLab.text = m_player.VipLevel.ToString();

                    //响应点击
                    if (vipFrame.GetComponent<UIButton>() == null)
                    {
                        var button = vipFrame.AddComponent<UIButton>();
                        button.pressed = UnityEngine.Color.white;
                        button.hover = UnityEngine.Color.white;
                        EventDelegate.Add(button.onClick, OnClickVip);
                    }
                    break;
                case INFO_TYPE.PLAYER_ID:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "playerUid") + LanguageManager.Instance.GetText_Symbol(":");
                    info.m_labValue.text = m_player.Uid.ToString();
                    
                    break;
                case INFO_TYPE.JUNXIAN:
                        info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "junXian") + LanguageManager.Instance.GetText_Symbol(":");
                        info.m_labValue.text = m_player.MyTitle.Name;
                    break;
                case INFO_TYPE.GUOJIA:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "country") + LanguageManager.Instance.GetText_Symbol(":");
                    // Jin and Qi get their own text; any other country type shows haveNoCountry.
                    if (m_player.MyCountryInfo.CountryType == DictCountryEnum.Jin)
                    {
                        info.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "countryJin");
                    }
                    else if (m_player.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                    {
                        info.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "countryQi");
                    }
                    else
                    {
                        info.m_labValue.text = LanguageManager.Instance.GetText("playerInfo", "haveNoCountry");
                    }

                    break;
                case INFO_TYPE.GONGHUI:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "union") + LanguageManager.Instance.GetText_Symbol(":");
                    info.m_labValue.text = m_player.UnionName;
                    break;
                case INFO_TYPE.LV_RANK:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "levelRank") + LanguageManager.Instance.GetText_Symbol(":");
                    // Rank values stay empty until ReceiveGetPlayerDetailRankInfo fills the
                    // captured label.
                    info.m_labValue.text = string.Empty;
                    m_labLvRank = info.m_labValue;
                    break;
                case INFO_TYPE.POWER_RANK:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "fightPowerRank") + LanguageManager.Instance.GetText_Symbol(":");
                    info.m_labValue.text = string.Empty;
                    m_labFightPowerRank = info.m_labValue;
                    break;
                case INFO_TYPE.JINGJI_RANK:
                    info.m_labKey.text = LanguageManager.Instance.GetText("playerInfo", "arenaRank") + LanguageManager.Instance.GetText_Symbol(":");
                    info.m_labValue.text = string.Empty;
                    m_labJingjiRank = info.m_labValue;
                    break;

                // Currency lines drop the colon, show a sprite icon and move the key label to
                // (-133, -10, 0); the later currency cases repeat this pattern with different
                // sprites and economy values.
                case INFO_TYPE.TILI:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "power");
                    info.m_labValue.text = m_player.CurPower.ToString();
                    info.m_icon.spriteName = "pu_img_tili";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.TONGQIAN:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "gold");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.Gold).ToString();
                    info.m_icon.spriteName = "pu_img_tongqian";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.YUANBAO:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "ruby");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.Ruby).ToString();
                    // Captured so OnCoverPageRemove can refresh the Ruby amount later.
                    m_labYuanbao = info.m_labValue;
                    info.m_icon.spriteName = "pu_img_yuanbao";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.BANGGONG:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "bangpaibi");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.GuildMoney).ToString();
                    info.m_icon.spriteName = "shangdain_img_bangpai_1";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.RUYI:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "yuruyi");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.BreakThroughMoney).ToString();
                    info.m_icon.spriteName = "shangdain_img_ruyi_1";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.RONGYAO:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "rongyaobi");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.PVPPoint).ToString();
                    info.m_icon.spriteName = "shangdain_img_riuyushi_1";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;
                case INFO_TYPE.LINGYU:
                    info.m_labKey.text = LanguageManager.Instance.GetText("common", "lingyusuipian");
                    info.m_labValue.text = m_player.GetEconomyValue(EconomyEnum.EquipShopFragment).ToString();
                    info.m_icon.spriteName = "shangdain_img_lingshisuipian_1";
                    info.m_icon.gameObject.SetActive(true);
                    info.m_labKey.transform.localPosition = new UE.Vector3(-133,-10,0);
                    break;

            }



        }

        void OnClickVip()
        {
           
            UIVipPage.CreatePage();
        }


        #region 用户中心
        /// <summary>
        /// ALL shows the two-button group, while UserCenter and ChangeId show one button with a
        /// matching label; the title text is set in every case.
        /// </summary>
        public void ShowUserCenter()
        {


            switch(m_centerType)
            {
                case USERCENTER_TYPE.None:
                    m_userCenter.SetActive(false);
                    break;
                case USERCENTER_TYPE.ALL:
                    m_userCenter.SetActive(true);
                    m_allBtn.SetActive(true);
                    m_oneBtn.SetActive(false);
                    break;
                case USERCENTER_TYPE.UserCenter:
                    m_userCenter.SetActive(true);
                    m_allBtn.SetActive(false);
                    m_oneBtn.SetActive(true);
                    m_oneBtnLab.text = LanguageManager.Instance.GetText("common","userCenter");
                    break;
                case USERCENTER_TYPE.ChangeId:
                    m_userCenter.SetActive(true);
                    m_allBtn.SetActive(false);
                    m_oneBtn.SetActive(true);
                    m_oneBtnLab.text = LanguageManager.Instance.GetText("common", "changeId");
                    break;

            }


            m_userCenterTitle.text = LanguageManager.Instance.GetText("common", "userCenter");
        }

        public void OnClickUserCenter()
        {
            // Each action runs only when the SDK reports support for it, so an unsupported feature
            // makes the click do nothing.
            if (PlatformSDK.Instance.IsSupported("enterPlatform"))
            {
                PlatformSDK.Instance.EnterPlatform();
            }
        }

        public void OnClickChangeId()
        {
            if (PlatformSDK.Instance.IsSupported("switchAccount"))
            {
                PlatformSDK.Instance.SwitchAccount();
            }
        }

        /// <summary>
        /// Only the single-button layouts are handled here; ALL and None do nothing.
        /// </summary>
        public void OnClickCenterBtn() {
            switch (m_centerType)
            {
                case USERCENTER_TYPE.UserCenter:
                    OnClickUserCenter();
                    break;
                case USERCENTER_TYPE.ChangeId:
                    OnClickChangeId();
                    break;
            }
        }
        #endregion

    }
}
