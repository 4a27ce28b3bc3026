// Part of the game server stand-in: friends, chat, mail and team. What these replies carry is
// held here in memory, a record a role: its friends, the applications it got, its black list, the power it
// gave and took, its mails and its team. The other players of the server, the application, the gift, the
// mail and the team invitation that each new role finds come from social.txt beside the stand-in (its top
// says the form); the roles that clients make are players too. A chat message sent to a channel comes back
// through the gateway as the server pushes one, and a waiting team invitation is pushed when the role comes
// online. Another player's details are its record: a role's (level, hero, country, union, its place in the
// rankings and the arena) or the file's player's. A red packet made on a channel is kept with who took how
// much; its maker pays its cost in ruby, a taker gets an even share (the last one what is left), each sent
// with the reply as the item change, and the chat says it through the gateway. No game rule is computed here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVel.PB;

public partial class Replies
{
    class Player
    {
        public long Id;
        public string Name;
        public int Level;
        public bool Online;
        public int Hero;
        public int Power;
    }

    class Social
    {
        public readonly List<long> Friends = new List<long>();
        public readonly List<LogFriendApply> Applies = new List<LogFriendApply>();
        public readonly List<long> Black = new List<long>();
        public readonly HashSet<long> GaveTo = new HashSet<long>();
        public readonly HashSet<long> TookFrom = new HashSet<long>();
        public readonly List<MailInfo> Mails = new List<MailInfo>();
        public string TeamId = string.Empty;
        public int TeamPurpose;
        public int TeamLimit;
        public readonly List<long> TeamMembers = new List<long>();
        public bool Invited;
        public int WorldChats = Setting("worldChats");
    }

    class SocialFile
    {
        public readonly List<Player> Players = new List<Player>();
        public readonly List<string[]> Applies = new List<string[]>();
        public readonly HashSet<long> Gifts = new HashSet<long>();
        public readonly List<string[]> Mails = new List<string[]>();
        public readonly List<string[]> Teams = new List<string[]>();
        public readonly List<string[]> Chats = new List<string[]>();
        public readonly List<string[]> Hongbaos = new List<string[]>();
        public readonly List<int> Limits = new List<int>();
        public readonly Dictionary<string, int> Settings = new Dictionary<string, int>();
    }

    static readonly SocialFile s_social = ReadSocial();
    readonly Dictionary<long, Social> m_social = new Dictionary<long, Social>();
    readonly List<ChatInfo> m_chat = new List<ChatInfo>();
    // The red packets made here (their ids follow the file's) and their makers.
    readonly List<HongbaoInfo> m_hongbaos = new List<HongbaoInfo>();
    long m_nextSocialId = 1;

    static SocialFile ReadSocial()
    {
        SocialFile file = new SocialFile();
        string path = null;
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && path == null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "social.txt"))) path = Path.Combine(dir.FullName, "social.txt");
        if (path == null) return file;
        foreach (string line in File.ReadAllLines(path))
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#", StringComparison.Ordinal)) continue;
            string[] w = line.Split('\t');
            switch (w[0])
            {
                case "player": file.Players.Add(new Player { Id = long.Parse(w[1]), Name = w[2], Level = int.Parse(w[3]), Online = w[4] == "1", Hero = int.Parse(w[5]), Power = w.Length > 6 ? int.Parse(w[6]) : 0 }); break;
                case "apply": file.Applies.Add(w); break;
                case "gift": file.Gifts.Add(long.Parse(w[1])); break;
                case "mail": file.Mails.Add(w); break;
                case "team": file.Teams.Add(w); break;
                case "chat": file.Chats.Add(w); break;
                case "hongbao": file.Hongbaos.Add(w); break;
                case "limits": file.Limits.AddRange(w.Skip(1).Select(int.Parse)); break;
                case "setting": file.Settings[w[1]] = int.Parse(w[2]); break;
            }
        }
        return file;
    }

    static int Setting(string name)
    {
        int value;
        return s_social.Settings.TryGetValue(name, out value) ? value : 0;
    }

    // A new role finds the application and the mail of the file.
    Social SocialOf(long playerId)
    {
        Social social;
        if (m_social.TryGetValue(playerId, out social)) return social;
        social = new Social();
        m_social[playerId] = social;
        foreach (string[] w in s_social.Applies)
        {
            Player from = PlayerOf(long.Parse(w[1]));
            if (from != null)
                social.Applies.Add(new LogFriendApply { friendApplyId = m_nextSocialId++, player = Simple(from), applyTime = Now, applyContent = w[2] });
        }
        foreach (string[] w in s_social.Mails)
        {
            MailInfo mail = new MailInfo { mailId = m_nextSocialId++, sender = w[1], title = w[2], content = w[3], sendTime = Now };
            foreach (string item in w.Skip(4))
            {
                string[] parts = item.Split(':');
                mail.attachment.Add(new SelectedItem { classId = int.Parse(parts[0]), objId = int.Parse(parts[1]), number = int.Parse(parts[2]) });
            }
            social.Mails.Add(mail);
        }
        return social;
    }

    // The players of the file and the roles that clients made.
    IEnumerable<Player> Players()
    {
        foreach (Player p in s_social.Players) yield return p;
        foreach (Account account in m_accounts.Values)
            foreach (Role role in account.Roles)
                yield return new Player { Id = role.PlayerId, Name = role.Nickname, Level = role.Level, Online = m_sessions.ContainsValue(role), Hero = role.HeroId };
    }

    Player PlayerOf(long id)
    {
        return Players().FirstOrDefault(p => p.Id == id);
    }

    static PlayerSimpleInfo Simple(Player p)
    {
        PlayerSimpleInfo info = new PlayerSimpleInfo { playerId = p.Id, nickName = p.Name, level = p.Level, online = p.Online, lastLoginTime = Now, captainHeroId = p.Hero, fightPower = p.Power };
        // The file's power is its hero's, the same in each kind of battle.
        HeroFightPowerValue power = new HeroFightPowerValue { heroId = p.Hero, fightPower = p.Power, mmoFightPower = p.Power, fubenFightPower = p.Power, arenaFightPower = p.Power, breakThroughFightPower = p.Power };
        if (p.Hero > 0) info.heros.Add(new InstPlayerHero { playerId = p.Id, heroId = p.Hero, heroLevel = p.Level, fightPower = power });
        return info;
    }

    FriendRelationInfo Relation(Social mine, long friendId)
    {
        Player p = PlayerOf(friendId);
        Social theirs;
        bool gave = s_social.Gifts.Contains(friendId) || (m_social.TryGetValue(friendId, out theirs) && theirs.GaveTo.Contains(m_current.PlayerId));
        return new FriendRelationInfo
        {
            friendId = friendId,
            playerInfo = Simple(p),
            powerFromMeState = mine.GaveTo.Contains(friendId) ? 1 : 0,
            powerToMeState = mine.TookFrom.Contains(friendId) ? 1 : gave ? 2 : 0,
            lastSendPowerTime = gave ? Now : 0,
        };
    }

    void FeatureSocial(object request, object reply)
    {
        if (m_current == null) return;
        Social mine = SocialOf(m_current.PlayerId);
        if (reply is SCOpenFriendPage)
        {
            SCOpenFriendPage r = (SCOpenFriendPage)reply;
            r.friends.AddRange(mine.Friends.Where(id => PlayerOf(id) != null).Select(id => Relation(mine, id)));
            r.maxFriendsNum = Setting("maxFriends");
        }
        else if (reply is SCOpenOnlineFriendPage)
            ((SCOpenOnlineFriendPage)reply).friends.AddRange(mine.Friends.Select(PlayerOf).Where(p => p != null && p.Online).Select(Simple));
        else if (request is CSGetPlayerDetailInfoMessage)
            ((SCGetPlayerDetailInfoMessage)reply).playerDetailInfo = Detail(((CSGetPlayerDetailInfoMessage)request).playerId);
        else if (reply is SCOpenSearchFriendPage || reply is SCChangeOtherPlayers)
        {
            List<PlayerSimpleInfo> list = reply is SCOpenSearchFriendPage ? ((SCOpenSearchFriendPage)reply).recommends : ((SCChangeOtherPlayers)reply).recommends;
            list.AddRange(Players().Where(p => p.Id != m_current.PlayerId && !mine.Friends.Contains(p.Id) && !mine.Black.Contains(p.Id)).Select(Simple));
        }
        else if (request is CSSearchFriend)
        {
            string key = ((CSSearchFriend)request).searchKey ?? string.Empty;
            ((SCSearchFriend)reply).player.AddRange(Players().Where(p => p.Id != m_current.PlayerId && (p.Name.Contains(key) || p.Id.ToString() == key)).Select(Simple));
        }
        else if (request is CSSendApply)
        {
            // An application to another role waits in that role's record; the file's players don't answer.
            foreach (FriendApplyInfo apply in ((CSSendApply)request).applyPlayers)
            {
                Social theirs;
                if (m_social.TryGetValue(apply.playerId, out theirs) && !theirs.Applies.Any(a => a.player.playerId == m_current.PlayerId))
                    theirs.Applies.Add(new LogFriendApply { friendApplyId = m_nextSocialId++, player = Simple(PlayerOf(m_current.PlayerId)), applyTime = Now, applyContent = apply.sendContent });
                Program.Log("friends: " + m_current.Nickname + " applies to " + apply.playerId);
            }
        }
        else if (reply is SCOpenApplyPage)
            ((SCOpenApplyPage)reply).applys.AddRange(mine.Applies);
        else if (request is CSApplyFriendApproval)
        {
            foreach (FriendApprovalInfo approval in ((CSApplyFriendApproval)request).friendApprovalInfos)
            {
                LogFriendApply apply = mine.Applies.Find(a => a.friendApplyId == approval.friendApplyId);
                if (apply == null) continue;
                mine.Applies.Remove(apply);
                if (approval.state == 1) Befriend(m_current.PlayerId, apply.player.playerId);
                Program.Log("friends: " + m_current.Nickname + (approval.state == 1 ? " approves " : " refuses ") + apply.player.nickName);
            }
        }
        else if (request is CSDeleteFriend)
        {
            long id = ((CSDeleteFriend)request).playerFriendId;
            Unfriend(m_current.PlayerId, id);
            Program.Log("friends: " + m_current.Nickname + " deletes friend " + id);
        }
        else if (request is CSAddBlacklist)
        {
            long id = ((CSAddBlacklist)request).playerId;
            Unfriend(m_current.PlayerId, id);
            if (!mine.Black.Contains(id)) mine.Black.Add(id);
            Program.Log("friends: " + m_current.Nickname + " puts " + id + " on the black list");
        }
        else if (reply is SCOpenBlackListPage)
        {
            SCOpenBlackListPage r = (SCOpenBlackListPage)reply;
            r.blackLists.AddRange(mine.Black.Select(PlayerOf).Where(p => p != null).Select(p => new BlackListInfo { blackListId = p.Id, playerInfo = Simple(p), addTime = Now }));
            r.maxSize = Setting("maxBlack");
        }
        else if (request is CSDeleteBlackList)
            mine.Black.Remove(((CSDeleteBlackList)request).blackListId);
        else if (request is CSClearBlackLists)
            mine.Black.Clear();
        else if (reply is SCOpenFeudPage)
            ((SCOpenFeudPage)reply).maxSize = Setting("maxFeud");
        else if (request is CSGivePower)
        {
            foreach (long id in ((CSGivePower)request).playerFriendId) mine.GaveTo.Add(id);
            Program.Log("friends: " + m_current.Nickname + " gives power to " + string.Join(",", ((CSGivePower)request).playerFriendId));
        }
        else if (request is CSReceivePower)
        {
            foreach (long id in ((CSReceivePower)request).playerFriendId) mine.TookFrom.Add(id);
            Program.Log("friends: " + m_current.Nickname + " takes the power of " + string.Join(",", ((CSReceivePower)request).playerFriendId));
        }
        else if (reply is SCOpenReceivePowerPage)
        {
            SCOpenReceivePowerPage r = (SCOpenReceivePowerPage)reply;
            r.friendReceivePowers.AddRange(mine.Friends.Where(id => PlayerOf(id) != null).Select(id => Relation(mine, id)).Where(f => f.powerToMeState != 0));
            r.curReceiveTimes = mine.TookFrom.Count;
            r.maxReceiveTimes = Setting("maxReceive");
            r.friendGivePowerUnit = Setting("powerUnit");
        }
    }

    // A role's record (the clients' roles, then union.txt's) or a player of social.txt: its hero leads both
    // teams; its title the first (as each role's info gives it); its level and power ranks are its place among
    // the roles as the rankings list them, its arena rank its place in the arena; -1: not ranked. A role's power
    // is no record here (no client reports it), so it reads 0.
    PlayerDetailInfo Detail(long id)
    {
        if (!m_unionFileRead) ReadUnionFile();
        List<Role> ranked = m_accounts.Values.SelectMany(a => a.Roles).ToList();
        Role role = ranked.Concat(m_arena).Concat(m_unions.SelectMany(u => u.Members)).Concat(m_countries.Keys).FirstOrDefault(r => r.PlayerId == id);
        Player p = PlayerOf(id);
        if (role == null && p == null) return null;
        PlayerSimpleInfo simple = role == null ? Simple(p) : SimpleOf(role);
        if (role != null)
        {
            simple.countryType = CountryOf(role);
            simple.unionName = UnionOf(role) == null ? string.Empty : UnionOf(role).Name;
            simple.areanRank = m_arena.IndexOf(role) + 1;
        }
        simple.titleId = 1;
        int place = role == null ? -1 : ranked.IndexOf(role) + 1;
        PlayerDetailInfo info = new PlayerDetailInfo { simpleInfo = simple, capatainHeroId = simple.captainHeroId, levelRank = place > 0 ? place : -1, fightPowerRank = place > 0 ? place : -1, arenaRank = simple.areanRank > 0 ? simple.areanRank : -1 };
        info.pveTeam.Add(new BattleHero { playerId = id, heroId = simple.captainHeroId });
        info.arenaTeam.Add(new BattleHero { playerId = id, heroId = simple.captainHeroId });
        Program.Log("player info: " + (m_current == null ? "?" : m_current.Nickname) + " reads " + simple.nickName + "'s, level " + simple.level + ", hero " + simple.captainHeroId);
        return info;
    }

    void Befriend(long a, long b)
    {
        if (!SocialOf(a).Friends.Contains(b)) SocialOf(a).Friends.Add(b);
        if (m_accounts.Values.Any(x => x.Roles.Any(r => r.PlayerId == b)) && !SocialOf(b).Friends.Contains(a)) SocialOf(b).Friends.Add(a);
    }

    void Unfriend(long a, long b)
    {
        SocialOf(a).Friends.Remove(b);
        Social theirs;
        if (m_social.TryGetValue(b, out theirs)) theirs.Friends.Remove(a);
    }

    void FeatureChat(object request, object reply)
    {
        if (m_current == null) return;
        if (request is CSChatSend)
        {
            CSChatSend q = (CSChatSend)request;
            ChatInfo info = new ChatInfo { sendChannel = q.sendChannel, senderInfo = Simple(PlayerOf(m_current.PlayerId)), sendContent = q.sendContent, sendTime = Now, chatId = (m_nextSocialId++).ToString(), isVoice = q.isVoice, chatVoiceInfo = q.chatVoiceInfo };
            m_chat.Add(info);
            Social mine = SocialOf(m_current.PlayerId);
            if (q.sendChannel == 2 && mine.WorldChats > 0) mine.WorldChats--;
            SCChatPush push = new SCChatPush { chatInfo = info };
            Program.Push(Frame(OpDefine.SCChatPush, push), "SCChatPush (" + m_current.Nickname + " on channel " + q.sendChannel + ": " + q.sendContent + ")");
        }
        else if (reply is SCGetPlayerInfo)
            ((SCGetPlayerInfo)reply).leftChatCountInWorld = SocialOf(m_current.PlayerId).WorldChats;
        else if (reply is SCBeginGame)
            ((SCBeginGame)reply).isHongbaoOpen = Setting("hongbaoOpen");
        else if (request is CSGetModulesOnOffList)
            ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = 9, nameValue = "1" });
        else if (request is CSGetHongbaoList)
        {
            int channel = ((CSGetHongbaoList)request).channel;
            SCGetHongbaoList r = (SCGetHongbaoList)reply;
            for (int i = 0; i < s_social.Hongbaos.Count; i++)
            {
                HongbaoInfo info = Hongbao(i);
                if (info != null && info.sendChannel == channel) r.hongbaoList.Add(info);
            }
            r.hongbaoList.AddRange(m_hongbaos.Where(h => h.sendChannel == channel));
            // The file's limits and scales; the role's red packets made and taken, as kept.
            r.hongbaoLimits.AddRange(s_social.Limits);
            r.coinHongbaoScale = Setting("coinScale");
            r.rubyHongbaoScale = Setting("rubyScale");
            List<HongbaoInfo> made = m_hongbaos.Where(h => h.senderId == m_current.PlayerId).ToList();
            r.mySendNum = made.Count;
            r.mySendCoinNum = made.Where(h => h.type == 0).Sum(h => h.totalCoin);
            r.mySendRubyNum = made.Where(h => h.type == 1).Sum(h => h.totalCoin);
            r.myLeftSendTimes = Setting("coinSends") - made.Count(h => h.type == 0);
            r.myLeftSendRubyTimes = Setting("rubySends") - made.Count(h => h.type == 1);
            List<HongbaoInfo> taken = m_hongbaos.Where(h => h.recordList.Any(x => x.playerName == m_current.Nickname)).ToList();
            r.myGrabNum = taken.Count;
            r.myGrabCoinNum = taken.Where(h => h.type == 0).Sum(h => h.recordList.First(x => x.playerName == m_current.Nickname).goodsNum);
            r.myGrabRubyNum = taken.Where(h => h.type == 1).Sum(h => h.recordList.First(x => x.playerName == m_current.Nickname).goodsNum);
        }
        else if (request is CSGetHongbaoInfo)
        {
            long id = ((CSGetHongbaoInfo)request).hongbaoId;
            ((SCGetHongbaoInfo)reply).hongbaoInfo = Hongbao((int)id - 1) ?? m_hongbaos.Find(h => h.hongbaoId == id);
        }
        else if (request is CSSendHongbao)
        {
            CSSendHongbao q = (CSSendHongbao)request;
            HongbaoInfo info = new HongbaoInfo { hongbaoId = s_social.Hongbaos.Count + m_hongbaos.Count + 1, senderId = m_current.PlayerId, senderName = m_current.Nickname, sendChannel = q.channel, type = q.type, totalCoin = q.hongbaoCost * Setting(q.type == 1 ? "rubyScale" : "coinScale"), totalCount = q.hongbaoNum, leftCount = q.hongbaoNum, sendContent = q.content, sendTime = Now };
            m_hongbaos.Add(info);
            Pay(1, -q.hongbaoCost);
            ChatInfo chat = new ChatInfo { sendChannel = q.channel, senderInfo = Simple(PlayerOf(m_current.PlayerId)), sendContent = q.content, sendTime = Now, chatId = (m_nextSocialId++).ToString(), isHongbao = 1 };
            m_chat.Add(chat);
            Program.Log("hongbao: " + m_current.Nickname + " makes red packet " + info.hongbaoId + " on channel " + q.channel + ": " + info.totalCoin + (q.type == 1 ? " ruby" : " coin") + " in " + q.hongbaoNum + ", for " + q.hongbaoCost + " ruby");
            Program.Push(Frame(OpDefine.SCChatPush, new SCChatPush { chatInfo = chat }), "SCChatPush (" + m_current.Nickname + "'s red packet on channel " + q.channel + ")");
        }
        else if (request is CSGrabHongbao)
        {
            HongbaoInfo info = m_hongbaos.Find(h => h.hongbaoId == ((CSGrabHongbao)request).hongbaoId);
            if (info == null || info.leftCount <= 0 || info.recordList.Any(x => x.playerName == m_current.Nickname)) return;
            int share = info.leftCount == 1 ? info.totalCoin - info.recordList.Sum(x => x.goodsNum) : info.totalCoin / info.totalCount;
            info.recordList.Add(new HongbaoRecord { playerName = m_current.Nickname, goodsNum = share, time = Now, luckType = HongbaoRecord.LukyType.NORMAL });
            info.leftCount--;
            Pay(info.type, share);
            ((SCGrabHongbao)reply).reward = new SelectedItem { classId = (int)DictClassEnum.Player, objId = info.type == 1 ? (int)DictPropEnum.Ruby : (int)DictPropEnum.Gold, number = share };
            Program.Log("hongbao: " + m_current.Nickname + " takes " + share + (info.type == 1 ? " ruby" : " coin") + " of red packet " + info.hongbaoId + ", " + info.leftCount + " left");
        }
        else if (request is CSChatList)
        {
            int channel = ((CSChatList)request).channel;
            foreach (string[] w in s_social.Chats)
            {
                Player from = PlayerOf(long.Parse(w[1]));
                if (from != null && (channel == 0 || channel == int.Parse(w[2])))
                    ((SCChatList)reply).chatInfoList.Add(new ChatInfo { sendChannel = int.Parse(w[2]), senderInfo = Simple(from), sendContent = w[3], sendTime = Now - 60000, chatId = "file" + w[1] });
            }
            ((SCChatList)reply).chatInfoList.AddRange(m_chat.Where(c => channel == 0 || c.sendChannel == channel));
        }
    }

    // The red packet of the file's line (its id is the line's number from 1), with who took how much.
    HongbaoInfo Hongbao(int index)
    {
        if (index < 0 || index >= s_social.Hongbaos.Count) return null;
        string[] w = s_social.Hongbaos[index];
        Player from = PlayerOf(long.Parse(w[1]));
        if (from == null) return null;
        HongbaoInfo info = new HongbaoInfo { hongbaoId = index + 1, senderId = from.Id, senderName = from.Name, sendChannel = int.Parse(w[2]), type = int.Parse(w[3]), totalCoin = int.Parse(w[4]), totalCount = int.Parse(w[5]), sendContent = w[6], sendTime = Now - 60000 };
        foreach (string taken in w.Skip(7))
        {
            string[] parts = taken.Split(':');
            Player by = PlayerOf(long.Parse(parts[0]));
            if (by != null) info.recordList.Add(new HongbaoRecord { playerName = by.Name, goodsNum = int.Parse(parts[1]), time = Now - 30000, luckType = HongbaoRecord.LukyType.NORMAL });
        }
        info.leftCount = info.totalCount - info.recordList.Count;
        return info;
    }

    // The role's gold (type 0) or ruby (1) changed by the amount, sent with the reply as the item change.
    void Pay(int type, long by)
    {
        Bag bag;
        if (m_bags.TryGetValue(m_current.PlayerId, out bag)) ChangeEconomy(bag, type == 1 ? (int)DictPropEnum.Ruby : (int)DictPropEnum.Gold, by);
    }

    void FeatureMail(object request, object reply)
    {
        if (m_current == null) return;
        Social mine = SocialOf(m_current.PlayerId);
        if (reply is SCMailList)
            ((SCMailList)reply).mailList.AddRange(mine.Mails);
        else if (request is CSMailRead)
        {
            MailInfo mail = mine.Mails.Find(m => m.mailId == ((CSMailRead)request).mailId);
            if (mail != null) mail.readState = true;
            ((SCMailRead)reply).success = mail != null;
        }
        else if (request is CSMailGetAttachment)
        {
            SCMailGetAttachment r = (SCMailGetAttachment)reply;
            foreach (MailInfo mail in mine.Mails.Where(m => ((CSMailGetAttachment)request).mailId.Contains(m.mailId) && !m.getState))
            {
                mail.getState = mail.readState = true;
                r.attachments.AddRange(mail.attachment.Select(a => new SingleObject { classId = a.classId, objId = a.objId, valNum = a.number }));
                Program.Log("mail: " + m_current.Nickname + " takes the attachment of mail " + mail.mailId);
            }
            r.success = true;
        }
        else if (request is CSDeleteMail)
        {
            mine.Mails.RemoveAll(m => ((CSDeleteMail)request).mailId.Contains(m.mailId));
            Program.Log("mail: " + m_current.Nickname + " deletes mail " + string.Join(",", ((CSDeleteMail)request).mailId));
        }
    }

    // The team requests that the server answers with the team as it stands.
    static readonly bool s_teamPairs = Pair("CSCreateSceneTeam", "SCSceneTeamInfoChange") && Pair("CSAgreeInviteSceneTeam", "SCSceneTeamInfoChange");

    void FeatureTeam(object request, object reply)
    {
        if (m_current == null) return;
        Social mine = SocialOf(m_current.PlayerId);
        if (request is CSLoginTcp)
        {
            // An invitation that waits for the role comes when it is online.
            string[] team = s_social.Teams.FirstOrDefault();
            if (team != null && !mine.Invited && mine.TeamId.Length == 0 && PlayerOf(long.Parse(team[1])) != null)
            {
                mine.Invited = true;
                SCInviteSceneTeamRequst invite = new SCInviteSceneTeamRequst { teamId = team[1], teamPurpose = int.Parse(team[2]), playerInfo = Simple(PlayerOf(long.Parse(team[1]))) };
                Program.Push(Frame(OpDefine.SCInviteSceneTeamRequst, invite), "SCInviteSceneTeamRequst (team " + invite.teamId + " of " + invite.playerInfo.nickName + ")");
            }
        }
        else if (reply is SCFindSceneTeam)
        {
            // The teams of the file that the role is not in.
            foreach (string[] team in s_social.Teams.Where(t => t[1] != mine.TeamId))
                ((SCFindSceneTeam)reply).sceneSceneTeamInfos.Add(new SceneTeamInfo { teamId = team[1], purpose = int.Parse(team[2]), currentNum = 1, maxNum = 3 });
        }
        else if (request is CSCreateSceneTeam)
        {
            CSCreateSceneTeam q = (CSCreateSceneTeam)request;
            mine.TeamId = m_current.PlayerId.ToString();
            mine.TeamPurpose = q.purpose;
            mine.TeamLimit = q.limitLevel;
            mine.TeamMembers.Clear();
            mine.TeamMembers.Add(m_current.PlayerId);
            Team(mine, (SCSceneTeamInfoChange)reply);
        }
        else if (request is CSAgreeInviteSceneTeam)
        {
            string[] team = s_social.Teams.FirstOrDefault(t => t[1] == ((CSAgreeInviteSceneTeam)request).teamId);
            if (team != null)
            {
                mine.TeamId = team[1];
                mine.TeamPurpose = int.Parse(team[2]);
                mine.TeamMembers.Clear();
                mine.TeamMembers.Add(long.Parse(team[1]));
                mine.TeamMembers.Add(m_current.PlayerId);
            }
            Team(mine, (SCSceneTeamInfoChange)reply);
        }
        else if (request is CSQuitSceneTeam)
        {
            Program.Log("team: " + m_current.Nickname + " leaves team " + mine.TeamId);
            mine.TeamId = string.Empty;
            mine.TeamMembers.Clear();
        }
    }

    void Team(Social mine, SCSceneTeamInfoChange team)
    {
        team.teamId = mine.TeamId;
        team.purpose = mine.TeamPurpose;
        team.limitLevel = mine.TeamLimit;
        foreach (long id in mine.TeamMembers)
        {
            Player p = PlayerOf(id);
            if (p != null) team.members.Add(new SceneTeamMemberInfo { playerId = p.Id, playerName = p.Name, avatar = p.Hero, level = p.Level, isOnline = p.Online, isLeader = id == mine.TeamMembers[0] });
        }
        Program.Log("team: " + m_current.Nickname + " is in team " + mine.TeamId + " with " + string.Join(", ", team.members.Select(m => m.playerName)));
    }
}
