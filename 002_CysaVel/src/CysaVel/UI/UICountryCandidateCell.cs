/*
 * Shows one candidate row on the king vote page: the rank badge, vote count, name, union and
 * captain hero icon, plus an optional vote button. Clicking the vote button checks a module
 * switch, the player's level, the candidate and cost values from CountryManager, and the ruby
 * balance, then sends VoteKing and refreshes the open vote page with the list the server returns.
 * Clicking the name or the hero icon sends an HTTP request for the candidate's player details and
 * opens the player info page with the result. Both actions use m_Candiate, so Init has to run
 * first.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;
    using CysaVel.PB;

    public class UICountryCandidateCell : MonoBehaviour
    {
        public UISprite m_Bg;
        public UISprite m_RankBg;
        public UILabel m_RankLb;
        public UIWidget m_PlayerWg;
        public UILabel m_PlayerName;
        public UILabel m_GetCountLb;
        public UILabel m_UnionNameLb;
        public UISprite m_VoteBtn;
        public UILabel m_VoteLb;
        public UIDragScrollView m_Drag;
        /// <summary>
        /// Set by Init; the vote and detail requests read its CurUser.Uid.
        /// </summary>
        private CountryKingCadidate m_Candiate;

        private void onClickPlayerInfo()
        {
            this.SendGetPlayerDetailInfoMessage();
        }

        /// <summary>
        /// Runs when the confirm box closes; nothing happens on cancel. The ruby balance is
        /// compared with GetVoteCostRuby, and a balance that equals the cost is allowed.
        /// </summary>
        private void OnVote(bool isOk)
        {
            if (!isOk)
            {
                return;
            }
            if (UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby) >= CountryManager.Instance.GetVoteCostRuby())
            {
                CountryManager.Instance.VoteKing(this.m_Candiate.CurUser.Uid, new LogicDelegate(this.OnVoteCallBack), null);
            }
            else
            {
                AttentionManager.AttentionNotEnough(EconomyEnum.Ruby);
            }
        }

        /// <summary>
        /// The rank parameter picks the badge, while the label shows m_Candiate.Rank. With a null
        /// candidate, only the vote label text is set.
        /// </summary>
        public void Init(CountryKingCadidate candiate, int rank, bool IsShowVote, UIScrollView scrollView = null)
        {
            this.m_VoteLb.text = LanguageManager.Instance.GetText("country", "voteBtn");
            this.m_Candiate = candiate;
            if (this.m_Candiate != null)
            {
                Dictionary<int, Hero> heros;
                // Ranks up to 3, including 0 and negative values, get a per-rank sprite such as
                // "liaotian_img_2" for rank 2 and hide the number; higher ranks show the number on
                // a generic background.
                if (rank <= 3)
                {
                    this.m_RankBg.spriteName = "liaotian_img_" + rank.ToString();
                    this.m_RankLb.gameObject.SetActive(false);
                }
                else
                {
                    this.m_RankBg.spriteName = "liaotian_img_paimingdi";
                    this.m_RankLb.gameObject.SetActive(true);
                }
                // Resizes the sprite to its native size, because the badge sprites can differ in
                // size.
                this.m_RankBg.MakePixelPerfect();
                this.m_RankLb.text = this.m_Candiate.Rank.ToString();
                this.m_GetCountLb.text = this.m_Candiate.VateNum.ToString();
                this.m_VoteBtn.gameObject.SetActive(IsShowVote);
                if (this.m_Candiate.CurUser != null)
                {
                    heros = this.m_Candiate.CurUser.Heros;
                    // The Dictionary indexer throws KeyNotFoundException if CaptainHeroId is not a
                    // key in Heros.
                    Hero hero = heros[this.m_Candiate.CurUser.CaptainHeroId];
                    if (hero != null)
                    {
                        HeroIcon heroIcon = IconFact.CreateHeroIcon(hero, new HeroIcon.ClickCallBack(this.OnClickHero));
                        UITools.AddChildAutoDepth(heroIcon.gameObject, this.m_PlayerWg);
                        heroIcon.SetSize(60f, 60f);
                    }
                    this.m_PlayerName.text = this.m_Candiate.CurUser.Name;
                    this.m_UnionNameLb.text = this.m_Candiate.CurUser.UnionName;
                }
                if (scrollView != null)
                {
                    this.m_Drag.scrollView = scrollView;
                }
                this.IsShowVoteBtn(IsShowVote);
            }
        }

        public void IsShowVoteBtn(bool isShow)
        {
            this.m_VoteBtn.gameObject.SetActive(isShow);
        }

        public void OnClickHero(int heroId, HeroIcon icon)
        {
            this.SendGetPlayerDetailInfoMessage();
        }

        /// <summary>
        /// When the CountryVoteIconOnOff switch is off, a ruby cost above 0 opens a confirm box
        /// with no level check, and a cost of 0 votes at once if the level is high enough. When the
        /// switch is on, the level is checked first. Then a CadidateAmount above 0 votes directly,
        /// and 0 opens a confirm box showing CadidateCost, while OnVote still checks the balance
        /// against GetVoteCostRuby. Voting uses the same level limit as signing up.
        /// </summary>
        public void OnClickVote()
        {
            string txt;
            string cadidateCost;
            int levelLimit;
            string str2;
            string str3;
            string voteDesc;
            string costTitle;
            string noticeTitle;
            if (!ModuleManager.Instance.IsModuleOnOrOff(DictOnoffEnum.CountryVoteIconOnOff))
            {
                if (CountryManager.Instance.GetVoteCostRuby() > 0)
                {
                    voteDesc = LanguageManager.Instance.GetText("country", "isVoteKing");
                    string voteCost = CountryManager.Instance.GetVoteCostRuby().ToString();
                    costTitle = LanguageManager.Instance.GetText("country", "voteKingCostRuby");
                    noticeTitle = LanguageManager.Instance.GetText("common", "notice");
                    BoxManager.intance.CreatNeedEcomTwoBtnBox(costTitle, ShowEconomyEnum.Ruby, voteCost, voteDesc, new BoxManager.BoxDel(this.OnVote), noticeTitle, string.Empty, string.Empty, string.Empty, false);
                }
                else if (UserManager.Instance.CurPlayerLevel >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit))
                {
                    CountryManager.Instance.VoteKing(this.m_Candiate.CurUser.Uid, new LogicDelegate(this.OnVoteCallBack), null);
                }
                else
                {
                    int minLevel = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit);
                    string levelTip = string.Format(LanguageManager.Instance.GetText("country", "voteNeedPlayerLevel"), minLevel);
                    string okText = LanguageManager.Instance.GetText("common", "OKSpace");
                    BoxManager.intance.CreateOneBtnTipBox(okText, string.Empty, levelTip, NGUIText.Alignment.Center);
                }
            }
            else if (UserManager.Instance.CurPlayerLevel >= ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit))
            {
                if (CountryManager.Instance.CurCountryInfo.CadidateAmount > 0)
                {
                    CountryManager.Instance.VoteKing(this.m_Candiate.CurUser.Uid, new LogicDelegate(this.OnVoteCallBack), null);
                }
                else
                {
                    txt = LanguageManager.Instance.GetText("country", "isVoteKing");
                    cadidateCost = CountryManager.Instance.CurCountryInfo.CadidateCost.ToString();
                    str2 = LanguageManager.Instance.GetText("country", "voteKingCostRuby");
                    str3 = LanguageManager.Instance.GetText("common", "notice");
                    BoxManager.intance.CreatNeedEcomTwoBtnBox(str2, ShowEconomyEnum.Ruby, cadidateCost, txt, new BoxManager.BoxDel(this.OnVote), str3, string.Empty, string.Empty, string.Empty, false);
                }
            }
            else
            {
                levelLimit = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.CountrySignPlayerLevelLimit);
                str2 = string.Format(LanguageManager.Instance.GetText("country", "voteNeedPlayerLevel"), levelLimit);
                str3 = LanguageManager.Instance.GetText("common", "OKSpace");
                BoxManager.intance.CreateOneBtnTipBox(str3, string.Empty, str2, NGUIText.Alignment.Center);
            }
        }

        /// <summary>
        /// The vote page is only looked up, not opened; if it is already closed, the returned list
        /// is dropped.
        /// </summary>
        public void OnVoteCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                List<CountryKingCadidate> cadidates = extraObj as List<CountryKingCadidate>;
                UIPage page = UIPageManager.Instance.GetPage("CountryBattle/UICountryVotePage");
                if (page)
                {
                    UICountryVotePage votePage = page as UICountryVotePage;
                    votePage.RreshData(cadidates);
                }
            }
        }

        private void ReceiveGetPlayerDetailInfoMessage(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                SCGetPlayerDetailInfoMessage sCPacket = (SCGetPlayerDetailInfoMessage) receiveData.GetPacketBody(OpDefine.SCGetPlayerDetailInfoMessage);
                UIPlayerInfoPage page = UIPageManager.Instance.OpenPage("PlayerInfo/UIPlayerInfoPage", string.Empty, true) as UIPlayerInfoPage;
                page.FreshData(sCPacket);
            }
        }

        /// <summary>
        /// Both the name click and the hero icon click come here, asking for the candidate's
        /// details by Uid.
        /// </summary>
        private void SendGetPlayerDetailInfoMessage()
        {
            CSGetPlayerDetailInfoMessage message = new CSGetPlayerDetailInfoMessage();
            message.playerId = this.m_Candiate.CurUser.Uid;
            NetManager.Instance.SendHttp(OpDefine.CSGetPlayerDetailInfoMessage, message, new HttpHandler(this.ReceiveGetPlayerDetailInfoMessage), null, true, true, NetManager.SEND_TYR_COUNT);
        }
    }
}
