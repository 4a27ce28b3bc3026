/*
 * Fills in, sizes and handles taps on one player chat row in an NGUI chat list. SetChatItem is the
 * entry point. It stores the message and writes the channel and sender labels. For red-packet and
 * voice messages it hands off to InitHongbaoItem or InitVoiceItem; it lays out plain, team,
 * recruit and Qiecuo posts itself. Every path ends in SetHero, which draws the sender's captain
 * icon and keeps its quality and star for the player popup. The click handlers read the stored
 * message, so SetChatItem must run first, and voice playback shares one timer id between the play
 * callback, StopSpriteShine and OnDestroy.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIChatItemNormal : MonoBehaviour
    {
        public delegate void PrivateChatDelegate(long userId, string name);
        /// <summary>
        /// Write-only; the delegate receives the sender's id and name when private chat is chosen
        /// in the player popup.
        /// </summary>
        public PrivateChatDelegate PrivateChatCallback { set { m_privateChatCallback = value; } }

        public GameObject m_iconRoot;
        public UIWidget m_bgWidget;
        public UILabel m_chatType;
        public UILabel m_playerName;
        public UILabel m_playerVip;
        public UILabel m_chatTime;
        public UILabel m_chatContent;
        public UISprite m_viptitle;
        public UISprite m_voiceSp;
        public UILabel m_clickHongbao;
        //语音item播放变量
        private int m_timerId = 0;
        /// <summary>
        /// Minimum join level shown in recruit posts. It is assigned only when the recruit's level
        /// limit is positive, so otherwise it keeps its earlier value (0 on a new row).
        /// </summary>
        private int level;
        private PrivateChatDelegate m_privateChatCallback;
        private ChatMsgInfo m_chatInfo;
        /// <summary>
        /// Captain quality and star captured by SetHero and passed to the friend popup in
        /// OnPlayerClick. They stay 0 if the captain hero is missing.
        /// </summary>
        private int m_quality;
        private int m_star;
        void OnDestroy()
        {
            // Cancels a pending shine-stop timer so StopSpriteShine cannot run after the row is
            // gone.
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        public void SetChatItem(int type, ChatMsgInfo info)
        {
            m_chatInfo = info;
            // The color prefix and the closing [-] tag wrap the channel word in an NGUI color
            // span.
            m_chatType.text = ChatManager.Instance.GetChatTypeColor((ChatType)type) + ChatManager.Instance.GetChatTypeWord((ChatType)type) + "[-]";
            // The separator is one space only when a server name exists, so an empty GsName leaves
            // no stray gap.
            string gsName = string.IsNullOrEmpty(info.GsName) ? string.Empty : " ";
            // Other players' rows read server, level, colored name; the player's own rows mirror
            // this as name, level, server.
            if (info.ChatUser.Uid != UserManager.Instance.CurPlayer.Uid)
            {
                m_playerName.text = info.GsName + gsName + LanguageManager.Instance.GetText("common", "level") + info.ChatUser.Level + " [" + VipManager.Instance.GetVIPChatNameColor(-1) + "]" + info.ChatUser.Name + "[-]";
            }
            else
            {
                m_playerName.text = "[" + VipManager.Instance.GetVIPChatNameColor(-1) + "]" + info.ChatUser.Name + "[-] " + LanguageManager.Instance.GetText("common", "level") + info.ChatUser.Level + gsName + info.GsName;
            }

            // Red-packet and voice rows return here, so the VIP badge, team or recruit text and
            // the long-press hook below apply only to the remaining rows.
            if (info.IsHongbao)//累计红包
            {
                InitHongbaoItem();
                return;
            }
            else if (info.IsVoice)
            {
                InitVoiceItem();
                return;
            }
            m_viptitle.gameObject.SetActive(info.ChatUser.VipLevel > 0);
            if (info.ChatUser.VipLevel > 0)
            {
                m_playerVip.text = info.ChatUser.VipLevel.ToString();
            }
            else
            {
                m_playerVip.text = string.Empty;
            }

            // ResizeFreely fits the label to its one-line text, so the width checks below read the
            // text's natural width. Newlines are flattened to keep it on one line.
            m_chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
            string temp = info.ChatContent;
            temp = temp.Replace('\n', ' ').Replace('\r', ' ');
            m_chatContent.text = temp;

            if (info.TeamInfo != null)
            {
                m_chatContent.color = new Color(1, 1, 1);

                string purpose = TeamManager.Instance.GetPurposeText(info.TeamInfo.Purpose);

                // A post with a team id advertises a team. Without one, the sender is looking for
                // a team, so their level, captain hero name and purpose are shown instead.
                if (info.TeamInfo.TeamId != null && info.TeamInfo.TeamId != string.Empty)
                {
                    temp = string.Format(LanguageManager.Instance.GetText("team", "choutContentForm1"), purpose, info.TeamInfo.LimitLevel);
                }
                else
                {
                    string heroName = DictDataManager.Instance.dictHero.GetModel(info.ChatUser.CaptainHeroId).name;
                    temp = string.Format(LanguageManager.Instance.GetText("team", "choutContentForm2"), info.ChatUser.Level, heroName, purpose);
                }
                m_chatContent.text = temp;
            }
            else if (info.RecruitInfo != null)
            {
                // A limit of 2 gives 2 * 5 + 20 = 30.
                if(info.RecruitInfo.ApplyLevelLimit > 0)
                    level = info.RecruitInfo.ApplyLevelLimit * 5 + 20;

                m_chatContent.color = new Color(1, 1, 1);

                // If the union name is null or the text "null", the plain chat content is kept but
                // still wrapped in the black color tag.
                if (info.RecruitInfo.UnionName != null && info.RecruitInfo.UnionName != "null")
                {
                    temp = string.Format(LanguageManager.Instance.GetText("team", "choutContentForm5"), info.RecruitInfo.UnionName, level);
                }
                m_chatContent.text = "[000000]" + temp + "[-]";
            }
            else if (info.IsQiecuo)
            {
                m_chatContent.text = LanguageManager.Instance.GetText("Qiecuo","hanhuaContent");
            }
            else if (m_chatContent.gameObject.GetComponent<UILongPress>() != null)
            {
                m_chatContent.gameObject.GetComponent<UILongPress>().m_longPressCallback += OnContentLongPress;
            }

            // A natural width of 300 gives a 330-wide background. Wider than 480 switches to
            // wrapping at 480 with a fixed 510 x 60 background. A zero width forces the label to
            // 40 and leaves the background unchanged.
            if (m_chatContent.width > 0 && m_chatContent.width <= 480)
            {
                m_bgWidget.width = m_chatContent.width + 30;
            }
            else if (m_chatContent.width > 480)//换行显示
            {
                m_chatContent.overflowMethod = UILabel.Overflow.ResizeHeight;
                m_chatContent.width = 480;
                m_chatContent.spacingY = 4;
                m_bgWidget.width = 510;
                m_bgWidget.height = 60;
            }
            else
            {
                m_chatContent.width = 40;
            }

            if (info.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)         //自己发送的消息需要重新定位一次位置
            {
                // With a 330-wide background, the content x becomes 315 (330 - 15).
                m_chatContent.transform.localPosition = new Vector3(m_bgWidget.width - 15, m_chatContent.transform.localPosition.y, 0);
            }

            SetHero(info.ChatUser);
        }
        /// <summary>
        /// 初始化佛耀累积红包项
        /// </summary>
        private void InitHongbaoItem()
        {
            m_clickHongbao.text = LanguageManager.Instance.GetText("Chat", "clickGetHb");
            m_chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
            string temp = m_chatInfo.ChatContent;
            temp = temp.Replace('\n', ' ').Replace('\r', ' ');
            m_chatContent.text = temp;

            // A text width of 150 gives a 250-wide background (150 + 100); any width up to 100
            // gets a fixed 210.
            if (m_chatContent.width > 100)
            {
                m_bgWidget.width = m_chatContent.width + 100;
            }
            else
            {
                m_bgWidget.width = 210;
            }

            SetHero(m_chatInfo.ChatUser);

        }
        /// <summary>
        /// 点击红包消息，弹出插入页面
        /// </summary>
        public void OnHongbaoItemClick()
        {
            // The message's channel is passed as the page parameter for the red-packet page.
            string param = string.Format("channel={0}", m_chatInfo.ChatChannel);
            UIPageManager.Instance.OpenPage("Chat/UIHongbaoPage", param, true);
        }

        public void InitVoiceItem()
        {
            // The duration label shows the raw voice length.
            m_chatTime.text = m_chatInfo.VoiceInfo.m_voiceLength.ToString();

            m_chatContent.overflowMethod = UILabel.Overflow.ResizeFreely;
            string temp = m_chatInfo.ChatContent;
            temp = temp.Replace('\n', ' ').Replace('\r', ' ');
            m_chatContent.text = temp;

            // Texts up to 200 wide keep a 222 background, and 201 to 480 add 30. Wider text wraps
            // at 480, and both the background and this row's own widget grow by half the wrapped
            // label height; a height of 40 adds 20.
            if (m_chatContent.width > 200 && m_chatContent.width <= 480)
            {
                m_bgWidget.width = m_chatContent.width + 30;
            }
            else if (m_chatContent.width > 480)//换行显示
            {
                m_bgWidget.width = 510;
                m_chatContent.overflowMethod = UILabel.Overflow.ResizeHeight;
                m_chatContent.width = 480;
                m_chatContent.spacingY = 4;
                m_bgWidget.height = m_bgWidget.height + m_chatContent.height / 2;
                gameObject.GetComponent<UIWidget>().height = gameObject.GetComponent<UIWidget>().height + m_chatContent.height / 2;
            }
            else
            {
                m_bgWidget.width = 222;
            }

            if (m_chatInfo.ChatUser.Uid == UserManager.Instance.CurPlayer.Uid)         //自己发送的消息需要重新定位一次位置
            {
                // With a 222-wide background, the content x becomes -216 (6 - 222).
                m_chatContent.transform.localPosition = new Vector3(6 - m_bgWidget.width, m_chatContent.transform.localPosition.y, m_chatContent.transform.localPosition.z);
            }

            SetHero(m_chatInfo.ChatUser);
            // The shine tween starts disabled so the voice sprite stays still until playback
            // begins.
            if (m_voiceSp.GetComponent<TweenAlpha>() != null)
            {
                m_voiceSp.GetComponent<TweenAlpha>().enabled = false;
            }
        }

        /// <summary>
        /// 点击播放消息，跳转
        /// </summary>
        public void OnVoiceItemClick()
        {
            PlayCurVoiceItem();
        }

        public void PlayCurVoiceItem()
        {
            // This data is handed to VoicePlugin and comes back as the first argument of
            // PlayRecordDelegate, carrying the sprite to animate.
            VoicePlugin.PlayEffectData temp = new VoicePlugin.PlayEffectData();
            temp.isStop = false;
            temp.timeNap = m_chatInfo.VoiceInfo.m_voiceLength;
            temp.sp = m_voiceSp;
            VoicePlugin.GetInstance().PlayRecord(m_chatInfo.VoiceInfo.m_chatVoiceFileId, PlayRecordDelegate, m_chatInfo.VoiceInfo.m_voiceLength, temp);
        }

        /// <summary>
        /// 播放声音代理
        /// </summary>
        public void PlayRecordDelegate(object obj, bool isPlay)
        {
            // When isStop is true, the shine ends at once. Otherwise the tween restarts and a
            // one-shot timer of voice length * 1000 (5 gives 5000) ends it; the earlier timer is
            // removed first so only one is pending.
            if (obj != null)
            {
                VoicePlugin.PlayEffectData temp = (VoicePlugin.PlayEffectData)obj;
                if (temp != null && temp.sp.GetComponent<TweenAlpha>() != null)
                {
                    if (temp.isStop)
                    {
                        StopSpriteShine(string.Empty);
                    }
                    else
                    {
                        temp.sp.GetComponent<TweenAlpha>().enabled = true;
                        temp.sp.GetComponent<TweenAlpha>().ResetToBeginning();
                        temp.sp.GetComponent<TweenAlpha>().PlayForward();
                        TimerFactory.GetInstance().Remove(m_timerId);
                        m_timerId = TimerFactory.GetInstance().CreateAndStart(m_chatInfo.VoiceInfo.m_voiceLength * 1000, StopSpriteShine, false, false, true);
                    }
                }
            }
            
        }

        /// <summary>
        /// Timer callback whose string argument is unused; it restores full alpha, stops the tween
        /// and clears the timer.
        /// </summary>
        private void StopSpriteShine(string str)
        {
            if (m_voiceSp.GetComponent<TweenAlpha>() != null)
            {
                m_voiceSp.alpha = 1;
                m_voiceSp.GetComponent<TweenAlpha>().enabled = false;
            }
            TimerFactory.GetInstance().Remove(m_timerId);
        }

        public void SetScrollView(UIScrollView scrollview)
        {
            // Red-packet rows take drag input on the background, other rows on the content label.
            // The icon root is hooked in both cases, so dragging these parts scrolls the list.
            if (m_chatInfo.IsHongbao)
            {
                m_bgWidget.GetComponent<UIDragScrollView>().scrollView = scrollview;
                m_iconRoot.GetComponent<UIDragScrollView>().scrollView = scrollview;
            }
            else
            {
                m_chatContent.gameObject.GetComponent<UIDragScrollView>().scrollView = scrollview;
                m_iconRoot.GetComponent<UIDragScrollView>().scrollView = scrollview;
            }
        }

        public void OnPlayerClick()
        {
            // The player popup opens only in the MMO scene and never for the player's own
            // messages.
            if (SceneManager.Instance.battleType != DictBattleTypeEnum.MMO)
            {
                return;
            }

            if (m_chatInfo.ChatUser.Uid != UserManager.Instance.CurPlayer.Uid)
            {
                FriendsPopFrame frame = UIPageManager.Instance.OpenPage("Friends/FriendPopFrame", "type=5", true) as FriendsPopFrame;
                // The sender uid is passed twice, and the quality and star come from SetHero.
                frame.GetComponent<FriendsPopFrame>().SetData(m_chatInfo.ChatUser.Uid, m_chatInfo.ChatUser.CaptainHeroId, m_chatInfo.ChatUser.FightPower, m_chatInfo.ChatUser.Name, m_chatInfo.ChatUser.Uid, m_quality, m_star);
                // Choosing private chat in the popup goes through OnPrivateChatClick to the
                // delegate set by PrivateChatCallback.
                frame.m_chatCallBack = OnPrivateChatClick;
            }
        }

        private void OnPrivateChatClick()
        {
            if (m_privateChatCallback != null)
            {
                m_privateChatCallback(m_chatInfo.ChatUser.Uid, m_chatInfo.ChatUser.Name);
            }
        }

        public void OnContentClick()
        {
            // Team, recruit and Qiecuo actions are separate checks, not exclusive branches, so one
            // message could trigger more than one. Other scenes only log.
            switch (SceneManager.Instance.battleType)
            {
                case DictBattleTypeEnum.MMO:
                case DictBattleTypeEnum.DragonTreasure:
                    if (m_chatInfo.TeamInfo != null)
                    {
                        // With a team id, the player joins only once their level reaches the
                        // post's limit. Without one, the sender is invited, unless the player
                        // leads a team whose limit is above the sender's level.
                        if (m_chatInfo.TeamInfo.TeamId != null && m_chatInfo.TeamInfo.TeamId != string.Empty)
                        {
                            if (UserManager.Instance.CurPlayer.Level < m_chatInfo.TeamInfo.LimitLevel)
                            {
                                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "teamlevelopen"));
                                return;
                            }
                            TeamManager.Instance.JoinTeam(m_chatInfo.TeamInfo.TeamId);
                        }
                        else
                        {
                            if (TeamManager.Instance.IsInTeam && TeamManager.Instance.IsMyselfLeader() && m_chatInfo.ChatUser.Level < TeamManager.Instance.TeamLimitLevel)
                            {
                                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("team", "teamlevelopen"));
                                return;
                            }
                            TeamManager.Instance.InviteTeam(m_chatInfo.ChatUser.Uid);
                        }
                    }

                    if (m_chatInfo.RecruitInfo != null && m_chatInfo.RecruitInfo.UnionName != null && m_chatInfo.RecruitInfo.UnionName != string.Empty)
                    {
                        UnionManager.Instance.SendUnionApply(m_chatInfo.RecruitInfo.UnionId, 0, JoinApplyCallBack, null);
                    }

                    if(m_chatInfo.IsQiecuo)
                    {
                        QieCuoDataManager.Instance.CheckQieCuoPlayer(m_chatInfo.ChatUser.Uid, null);
                    }

                    break;
                default:
                    LogFact.Inst().LogMsg("Only in MMO and DragonTreasure can Request Team");
                    break;
            }
        }

        private void OnContentLongPress()
        {
            string noText = LanguageManager.Instance.GetText("common", "cancel");
            string yesText = LanguageManager.Instance.GetText("common", "OK");
            string info = LanguageManager.Instance.GetText("Chat", "jubaoTip");
            // The report is sent only when the box's callback receives false.
            BoxManager.intance.CreatYesAndNoBox(noText, yesText, info, (bool config) =>
            {
                if (!config)
                {
                    ChatManager.Instance.SendChatTousu(m_chatInfo.ChatId, TousuRecv, null);
                }
            }, false);
        }

        private void TousuRecv(int suc, object obj, object obj2)
        {
            // A code of 0 shows the reported notice; other codes show nothing.
            if (suc == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Chat", "yijubao"));
            }
        }

        private void JoinApplyCallBack(int errorCode, object extraObj, object customObj)
        {
            // On code 0, a success popup appears. If the result is marked passed, the union main
            // page opens and the union page is closed if it is open.
            if (errorCode == 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("union", "applySuccess")); ;

                UnionBaseInfoList info = extraObj as UnionBaseInfoList;
                if (info.isPass)
                {
                    UIPageManager.Instance.OpenPage("Union/UIUnionMainPage", string.Empty, true);
                    UIPage page = UIPageManager.Instance.GetPage("Union/UIUnionPage");
                    if (page != null)
                    {
                        page.Close();
                    }
                }
            }
        }
        #region PRIVATE METHOD
        private void SetHero(PreviewPlayerSimple player)
        {
            // Draws the captain from the player's hero map at 0.75 scale under m_iconRoot. A
            // missing captain only logs, leaving no icon and the previous quality and star.
            if (player.Heros.ContainsKey(player.CaptainHeroId))
            {
                Hero hero = player.Heros[player.CaptainHeroId];
                float scale = 0.75f;

                m_quality = hero.Quality;
                m_star = hero.Star;
                HeroIcon icon = IconFact.CreateHeroIcon(hero.Id, hero.Level, hero.Quality, hero.Star, null);
                icon.ShowLevel = true;
                icon.ShowInnerStar = true;
                UITools.AddChild(icon.gameObject, m_iconRoot);
                icon.transform.localScale = new Vector3(scale, scale, scale);
                icon.transform.localPosition = new Vector3(0, 2, 0);
            }
            else
            {
                LogFact.Inst().LogError(string.Format("Error captain hero id : {0}", player.CaptainHeroId));
            }
        }
        #endregion
    }
}
