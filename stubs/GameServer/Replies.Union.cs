// Part of the game server stand-in: the replies of the union, country, arena, champions and ranking pages.
// They carry what the accounts told the server, held in memory: the unions created and who is in them,
// the country each role chose and the votes cast, the officials appointed, the arena's players (the roles
// that entered it) and slogans, the champions' entries. The other players, their union and arena places,
// the player who applies to each new union, the unions' activities and each country's king come from union.txt
// beside the stand-in (its top says the form). A union's member that the stand-in plays agrees at once to join a
// team it is invited to; a champions entrant's review holds its fight against the entrant after it, won by no one.
// No game rule is computed here: no fight, no reward, no election, no rank order beyond the order in which things
// were told.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel.PB;

public partial class Replies
{
    // The kings that union.txt names, by country; union.txt is read once, as the first role is asked for.
    readonly Dictionary<int, string> m_kings = new Dictionary<int, string>();
    bool m_unionFileRead;

    void ReadUnionFile()
    {
        m_unionFileRead = true;
        string path = null;
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && path == null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "union.txt"))) path = Path.Combine(dir.FullName, "union.txt");
        if (path == null) return;
        Dictionary<long, Role> players = new Dictionary<long, Role>();
        foreach (string line in File.ReadAllLines(path))
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#", StringComparison.Ordinal)) continue;
            string[] w = line.Split('\t');
            switch (w[0])
            {
                case "player": players[long.Parse(w[1])] = new Role { PlayerId = long.Parse(w[1]), Nickname = w[2], Level = int.Parse(w[3]), HeroId = int.Parse(w[4]) }; break;
                case "union":
                    Union union = new Union { Id = m_unions.Count + 1, Name = w[2], IconId = int.Parse(w[3]) };
                    union.Members.Add(players[long.Parse(w[1])]);
                    m_unions.Add(union);
                    break;
                case "arena": m_arena.Add(players[long.Parse(w[1])]); break;
                case "country": m_countries[players[long.Parse(w[1])]] = int.Parse(w[2]); break;
                case "king": m_kings[int.Parse(w[1])] = w[2]; break;
                case "applicant": m_applicants.Add(players[long.Parse(w[1])]); break;
                case "activity":
                    m_activities.Add(new UnionActivityInfo { activityId = int.Parse(w[1]), activityType = int.Parse(w[2]), copyId = int.Parse(w[3]), isOpen = true, startTime = Now, endTime = Now + long.Parse(w[4]) * 60000L, activityTime = w[5], smallDes = string.Empty });
                    break;
                case "reward":
                    ChampionReward reward = new ChampionReward { itemTitle = w[1] };
                    reward.rewards.Add(new SingleObject { classId = int.Parse(w[2]), objId = int.Parse(w[3]), valNum = int.Parse(w[4]) });
                    m_championsRewards.Add(reward);
                    break;
                case "fieldboss":
                    m_fieldBossRewards.Add(new[] { int.Parse(w[1]), w[2] == "join" ? 1 : 0, int.Parse(w[3]), int.Parse(w[4]), int.Parse(w[5]) });
                    break;
                case "lottery":
                    m_bossLottery = new int[] { int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]), int.Parse(w[4]), int.Parse(w[5]) };
                    break;
                case "war":
                    long start = Now + long.Parse(w[1]) * 60000L;
                    m_war = new CountryWarData { startTime = start, endTime = start + long.Parse(w[2]) * 60000L };
                    m_warAttacker = int.Parse(w[3]);
                    m_warFlagHp = int.Parse(w[4]);
                    break;
            }
        }
    }

    class Union
    {
        public int Id;
        public string Name;
        public int IconId;
        public string Notice = string.Empty;
        public readonly List<Role> Members = new List<Role>();
        public readonly List<Role> Applicants = new List<Role>();
    }

    readonly List<Union> m_unions = new List<Union>();
    static readonly bool s_invitePair = Pair("CSInviteSceneTeam", "SCSceneTeamInfoChange");
    // The players that apply to each union a role creates, and the unions' activities (union.txt).
    readonly List<Role> m_applicants = new List<Role>();
    readonly List<UnionActivityInfo> m_activities = new List<UnionActivityInfo>();
    // Without a logged-in role, requests are answered for one role of nobody's.
    readonly Role m_nobody = new Role { PlayerId = 0, Nickname = string.Empty };

    Role Me
    {
        get
        {
            if (!m_unionFileRead) ReadUnionFile();
            return m_current ?? m_nobody;
        }
    }

    Union UnionOf(Role role) { return m_unions.Find(u => u.Members.Contains(role)); }

    static PlayerSimpleInfo SimpleOf(Role role)
    {
        PlayerSimpleInfo info = new PlayerSimpleInfo { playerId = role.PlayerId, nickName = role.Nickname, level = role.Level, captainHeroId = role.HeroId, lastLoginTime = Now };
        info.heros.Add(new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId, heroLevel = role.Level, star = 1, heroQualityId = 1 });
        return info;
    }

    UnionBaseInfo BaseOf(Union union, Role role)
    {
        UnionBaseInfo info = new UnionBaseInfo();
        if (union == null) return info;
        info.UnionId = union.Id;
        info.unionName = union.Name;
        info.unionIconId = union.IconId;
        info.chairManName = union.Members.Count > 0 ? union.Members[0].Nickname : string.Empty;
        info.memberNum = union.Members.Count;
        info.maxNum = 30;
        info.level = 1;
        info.rank = m_unions.IndexOf(union) + 1;
        info.type = union.Members.IndexOf(role) == 0 ? UnionBaseInfo.PostType.BANGZHU : UnionBaseInfo.PostType.BANGZHONG;
        return info;
    }

    // Each member of a team carries its union (Replies.Social.cs's team answers list them).
    void TeamUnions(SCSceneTeamInfoChange team)
    {
        foreach (SceneTeamMemberInfo member in team.members)
        {
            Union union = m_unions.Find(u => u.Members.Exists(m => m.PlayerId == member.playerId));
            if (union != null) member.unionId = union.Id;
        }
    }

    void FeatureUnion(object request, object reply)
    {
        Role me = Me;
        Union mine = UnionOf(me);
        if (reply is SCSceneTeamInfoChange) TeamUnions((SCSceneTeamInfoChange)reply);
        if (request is CSCreateUnion)
        {
            CSCreateUnion q = (CSCreateUnion)request;
            if (mine == null)
            {
                mine = new Union { Id = m_unions.Count + 1, Name = q.unionName ?? string.Empty, IconId = q.unionIconId };
                mine.Members.Add(me);
                mine.Applicants.AddRange(m_applicants);
                m_unions.Add(mine);
                Program.Log("union " + mine.Id + " created: " + mine.Name + ", by " + me.Nickname);
            }
            ((SCCreateUnion)reply).recommends = BaseOf(mine, me);
        }
        else if (request is CSGetUnionInfo)
            ((SCGetUnionInfo)reply).recommends = BaseOf(mine, me);
        else if (request is CSOpenUnionPage)
        {
            CSOpenUnionPage q = (CSOpenUnionPage)request;
            SCOpenUnionPage r = (SCOpenUnionPage)reply;
            foreach (Union u in m_unions)
            {
                if (!string.IsNullOrEmpty(q.searchKey) && !u.Name.Contains(q.searchKey) && u.Id.ToString() != q.searchKey) continue;
                r.unions.Add(new UnionListInfo
                {
                    rank = m_unions.IndexOf(u) + 1, unionId = u.Id, unionName = u.Name, memberNum = u.Members.Count, memberMaxNum = 30,
                    limitDesc = 1, iconId = u.IconId, level = 1,
                    type = u.Applicants.Contains(me) ? UnionListInfo.JoinType.APPLYING : UnionListInfo.JoinType.CANJOIN,
                });
            }
            r.totalPage = r.unions.Count > 0 ? 1 : 0;
        }
        else if (request is CSApplyUnionCount)
            ((SCApplyUnionCount)reply).count = 5;
        else if (request is CSSendUnionApply)
        {
            CSSendUnionApply q = (CSSendUnionApply)request;
            Union u = m_unions.Find(x => x.Id == q.UnionId);
            if (u == null) return;
            if (q.isCancel == 0 && !u.Applicants.Contains(me)) u.Applicants.Add(me);
            if (q.isCancel == 1) u.Applicants.Remove(me);
            Program.Log("union " + u.Id + ": " + me.Nickname + (q.isCancel == 0 ? " applies" : " withdraws"));
        }
        else if (request is CSOpenUnionInfoPage)
        {
            SCOpenUnionInfoPage r = (SCOpenUnionInfoPage)reply;
            r.baseInfo = BaseOf(mine, me);
            if (mine != null)
                foreach (Role m in mine.Members)
                    r.memberInfo.Add(new UnionMemberInfo { playerInfo = SimpleOf(m), type = mine.Members.IndexOf(m) == 0 ? UnionMemberInfo.PostType.BANGZHU : UnionMemberInfo.PostType.BANGZHONG });
        }
        else if (request is CSOpenCheckPage)
        {
            if (mine != null)
                foreach (Role a in mine.Applicants)
                    ((SCOpenCheckPage)reply).players.Add(new ApplyPlayersInfo { playerInfo = SimpleOf(a), applyTime = Now });
        }
        else if (request is CSAgreeApply)
        {
            CSAgreeApply q = (CSAgreeApply)request;
            if (mine == null) return;
            foreach (Role a in mine.Applicants.ToArray())
                if (q.playerId.Contains(a.PlayerId))
                {
                    mine.Applicants.Remove(a);
                    if (q.checkId == 0 && UnionOf(a) == null) mine.Members.Add(a);
                    Program.Log("union " + mine.Id + ": " + a.Nickname + (q.checkId == 0 ? " admitted" : " refused"));
                }
        }
        else if (request is CSChangeUnionNotice && mine != null)
            mine.Notice = ((CSChangeUnionNotice)request).noticeMsg ?? string.Empty;
        else if (request is CSGetUnionNotice && mine != null)
        {
            SCGetUnionNotice r = (SCGetUnionNotice)reply;
            r.noticeMsg = mine.Notice;
            r.canChange = mine.Members.IndexOf(me) == 0;
        }
        else if (request is CSGetJuYingTingLog)
            ((SCGetJuYingTingLog)reply).Date = DateTime.Now.ToString("yyyy-MM-dd");
        else if (request is CSExitUnion && mine != null)
            mine.Members.Remove(me);
        else if (request is CSOpenUnionActivity)
            ((SCOpenUnionActivity)reply).activityInfo.AddRange(m_activities);
        else if (request is CSJoinUnionActivity)
        {
            // The activity's one difficulty, open at the union's level (1), with its copy.
            UnionActivityInfo activity = m_activities.Find(a => a.activityId == ((CSJoinUnionActivity)request).activityId);
            if (activity != null) ((SCJoinUnionActivity)reply).info.Add(new UnionOneActivityInfo { itemId = 1, openLevel = 1, unionLevel = 1, copyId = activity.copyId });
        }
        else if (request is CSOnlineUnionPlayer && mine != null)
        {
            foreach (Role m in mine.Members) if (m != me) ((SCOnlineUnionPlayer)reply).player.Add(SimpleOf(m));
        }
        else if (request is CSInviteSceneTeam && m_current != null)
        {
            // The answer is the team as it stands: a member of the leader's union that the stand-in plays agrees at
            // once and is in it.
            long id = ((CSInviteSceneTeam)request).playerId;
            Social team = SocialOf(me.PlayerId);
            if (mine != null && !team.TeamMembers.Contains(id) && PlayerOf(id) != null && mine.Members.Exists(m => m.PlayerId == id))
            {
                team.TeamMembers.Add(id);
                Program.Log("team: " + PlayerOf(id).Name + " of union " + mine.Id + " agrees to join " + me.Nickname + "'s team");
            }
            Team(team, (SCSceneTeamInfoChange)reply);
            TeamUnions((SCSceneTeamInfoChange)reply);
        }
    }

    // The country each role chose, the candidates who signed up (in that order) and the votes cast.
    readonly Dictionary<Role, int> m_countries = new Dictionary<Role, int>();
    readonly List<Role> m_candidates = new List<Role>();
    readonly Dictionary<Role, Role> m_votes = new Dictionary<Role, Role>();

    int CountryOf(Role role) { int c; return m_countries.TryGetValue(role, out c) ? c : 0; }

    // The officials each country's king appointed (by title) and what was done in each country, in order.
    readonly Dictionary<int, Dictionary<int, Role>> m_officials = new Dictionary<int, Dictionary<int, Role>>();
    readonly Dictionary<int, List<LogCountryHistory>> m_history = new Dictionary<int, List<LogCountryHistory>>();

    // The country's king: the role that union.txt names, once it is in that country.
    Role KingOf(int country)
    {
        string name;
        if (!m_kings.TryGetValue(country, out name)) return null;
        foreach (KeyValuePair<Role, int> c in m_countries) if (c.Value == country && c.Key.Nickname == name) return c.Key;
        return null;
    }

    // With no country chosen the role is in none; a country with a king is governed by it, with the officials
    // it appointed; else its election is open (no king is made here: that would be a rule of the game's server).
    MyCountryState StateOf(Role role)
    {
        int country = CountryOf(role);
        MyCountryState state = new MyCountryState { huangEnHaoDangInfo = new HuangEnHaoDangInfo(), beiZhanTunLiangInfo = new BeiZhanTunLiangInfo() };
        if (country == 0) { state.stateType = MyCountryState.CountryStateType.NON; return state; }
        Role king = KingOf(country);
        if (king != null)
        {
            Dictionary<int, Role> posts;
            m_officials.TryGetValue(country, out posts);
            posts = posts ?? new Dictionary<int, Role>();
            Func<int, PlayerSimpleInfo> post = t => posts.ContainsKey(t) ? SimpleOf(posts[t]) : null;
            state.stateType = MyCountryState.CountryStateType.GOVERNED;
            state.governedState = new MyCountryState.GovernedStateInfo
            {
                country = country, stateEndTime = Now + 86400000L, king = SimpleOf(king), taishi = post(1), taifu = post(2), taibao = post(3), taiwei = post(4), huangbang = string.Empty, guanbang = string.Empty,
            };
            return state;
        }
        state.stateType = MyCountryState.CountryStateType.PARTICIPANT;
        state.participantState = new MyCountryState.ParticipantStateInfo
        {
            country = country, stateEndTime = Now + 86400000L, signed = m_candidates.Contains(role), voted = m_votes.ContainsKey(role), canSign = true, canVote = true,
        };
        return state;
    }

    KingCadidateInfo CandidateOf(Role role)
    {
        int votes = 0;
        foreach (Role v in m_votes.Values) if (v == role) votes++;
        PlayerSimpleInfo info = SimpleOf(role);
        info.countryType = CountryOf(role);
        return new KingCadidateInfo { playerInfo = info, voteNum = votes, rank = m_candidates.IndexOf(role) + 1 };
    }

    void Candidates(Role me, List<KingCadidateInfo> list)
    {
        foreach (Role c in m_candidates) if (CountryOf(c) == CountryOf(me)) list.Add(CandidateOf(c));
    }

    List<LogCountryHistory> History(int country)
    {
        if (!m_history.ContainsKey(country)) m_history[country] = new List<LogCountryHistory>();
        return m_history[country];
    }

    // The country war that union.txt schedules (none: no war), the country that attacks and the main flag's HP,
    // which no fight lowers here.
    CountryWarData m_war;
    int m_warAttacker, m_warFlagHp;
    // A role starts with one country change token (the goods that the client's common_config names at 272)
    // and uses it up by migrating.
    readonly List<Role> m_migrated = new List<Role>();

    static int CountryChangeToken()
    {
        foreach (string[] row in Rows("common_config")) if (Cell(row, 0) == 272) return Cell(row, 1);
        return 0;
    }

    void FeatureCountry(object request, object reply)
    {
        Role me = Me;
        if (reply is SCGetPlayerInfo)
        {
            ((SCGetPlayerInfo)reply).CountryWarData = m_war;
            if (!m_migrated.Contains(me) && CountryChangeToken() != 0)
                ((SCGetPlayerInfo)reply).playerGoods.Add(new InstPlayerGoods { goodsId = CountryChangeToken(), stackNum = 1 });
        }
        // The kings' call is on (module switch 18).
        if (request is CSGetModulesOnOffList)
            ((SCGetModulesOnOffList)reply).modulesOnOffList.Add(new ModulesOnOff { id = (int)DictOnoffEnum.KingCallOnOff, nameValue = "1" });
        if (request is CSChooseCountry)
        {
            m_countries[me] = ((CSChooseCountry)request).country;
            Program.Log("country: " + me.Nickname + " chose country " + m_countries[me]);
            ((SCChooseCountry)reply).myCountryState = StateOf(me);
        }
        else if (request is CSMigrateCountry)
        {
            m_countries[me] = ((CSMigrateCountry)request).toCountry;
            m_candidates.Remove(me);
            m_votes.Remove(me);
            Program.Log("country: " + me.Nickname + " migrated to country " + m_countries[me]);
            if (!m_migrated.Contains(me))
            {
                m_migrated.Add(me);
                AddItemChange(new ItemChange { classId = (int)DictClassEnum.Goods, objId = CountryChangeToken(), incrNum = -1, finalNum = 0 });
            }
        }
        else if (request is CSMyCountryState)
            ((SCMyCountryState)reply).myCountryState = StateOf(me);
        else if (request is CSGetKingCadidateInfo)
        {
            SCGetKingCadidateInfo r = (SCGetKingCadidateInfo)reply;
            Candidates(me, r.cadidate);
            if (m_candidates.Contains(me)) r.personal = CandidateOf(me);
            r.cadidateAmount = r.cadidate.Count;
        }
        else if (request is CSCandidateApply)
        {
            if (!m_candidates.Contains(me)) m_candidates.Add(me);
            Program.Log("country: " + me.Nickname + " signed up for king");
            Candidates(me, ((SCCandidateApply)reply).cadidate);
        }
        else if (request is CSVoteKing)
        {
            Role to = m_candidates.Find(c => c.PlayerId == ((CSVoteKing)request).playerId);
            if (to != null) m_votes[me] = to;
            Program.Log("country: " + me.Nickname + " voted for " + (to == null ? "nobody" : to.Nickname));
            SCVoteKing r = (SCVoteKing)reply;
            Candidates(me, r.cadidate);
            if (m_candidates.Contains(me)) r.personal = CandidateOf(me);
            r.cadidateAmount = r.cadidate.Count;
        }
        else if (request is CSGetCanAppointOfficials)
        {
            foreach (KeyValuePair<Role, int> c in m_countries)
                if (c.Key != me && c.Value == CountryOf(me)) ((SCGetCanAppointOfficials)reply).userList.Add(SimpleOf(c.Key));
        }
        else if (request is CSAppointOrDismissOfficials)
        {
            CSAppointOrDismissOfficials q = (CSAppointOrDismissOfficials)request;
            Role to = null;
            foreach (Role r in m_countries.Keys) if (r.PlayerId == q.playerId) to = r;
            if (!m_officials.ContainsKey(CountryOf(me))) m_officials[CountryOf(me)] = new Dictionary<int, Role>();
            if (to == null) m_officials[CountryOf(me)].Remove(q.officialTitle);
            else
            {
                m_officials[CountryOf(me)][q.officialTitle] = to;
                // The history's template of a new official: 4 for the first title (taishi), on to 7.
                History(CountryOf(me)).Add(new LogCountryHistory { doType = 3 + q.officialTitle, time = Now, nickname = to.Nickname, param2 = string.Empty });
            }
            Program.Log("country: " + me.Nickname + " appoints " + (to == null ? "nobody" : to.Nickname) + " to title " + q.officialTitle);
            ((SCAppointOrDismissOfficials)reply).myCountryState = StateOf(me);
        }
        else if (request is CSGetCountryHistory)
            ((SCGetCountryHistory)reply).history.AddRange(History(CountryOf(me)));
        else if (request is CSChooseCountryBySystem)
            ((SCChooseCountryBySystem)reply).myCountryState = StateOf(me);
        else if (request is CSWarSituation && m_war != null)
        {
            // The war as it stands with no fight fought: the defender holds its main flag at full HP.
            SCWarSituation r = (SCWarSituation)reply;
            r.offCountry = m_warAttacker;
            r.mainFlagBeLong = 3 - m_warAttacker;
            r.mainFlagCurHP = r.mainFlagFullHP = m_warFlagHp;
            Program.Log("country war: " + me.Nickname + " reads the war, country " + m_warAttacker + " attacks");
        }
        else if (request is CSBloodBattleInfo)
        {
            // The state war's daily entries (common_config 206), none used: the stand-in fights none.
            SCBloodBattleInfo r = (SCBloodBattleInfo)reply;
            foreach (string[] row in Rows("common_config")) if (Cell(row, 0) == 206) r.dailyCanUseTimes = r.dailyMaxTimes = Cell(row, 1);
            Program.Log("state war: " + me.Nickname + " has " + r.dailyCanUseTimes + " of " + r.dailyMaxTimes + " entries");
        }
    }

    // The arena's players in the order they entered (that order is their rank here), their slogans and
    // how often each was worshipped.
    readonly List<Role> m_arena = new List<Role>();
    readonly Dictionary<Role, string> m_slogans = new Dictionary<Role, string>();
    readonly Dictionary<Role, int> m_worships = new Dictionary<Role, int>();
    // The players each role worshipped.
    readonly Dictionary<Role, List<long>> m_worshipped = new Dictionary<Role, List<long>>();

    ArenaPlayerInfo ArenaOf(Role role)
    {
        string slogan;
        int worships;
        m_slogans.TryGetValue(role, out slogan);
        m_worships.TryGetValue(role, out worships);
        PlayerArenaSimpleInfo simple = new PlayerArenaSimpleInfo { playerId = role.PlayerId, nickName = role.Nickname, level = role.Level, captainHeroId = role.HeroId, areanRank = m_arena.IndexOf(role) + 1, countryType = CountryOf(role) };
        simple.heros.Add(new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId, heroLevel = role.Level });
        return new ArenaPlayerInfo { arenaSimpleInfo = simple, slogan = slogan ?? string.Empty, worshipSumCount = worships };
    }

    void Enemies(Role me, List<ArenaPlayerInfo> list)
    {
        foreach (Role r in m_arena) if (r != me) list.Add(ArenaOf(r));
    }

    void FeatureArena(object request, object reply)
    {
        Role me = Me;
        if (request is CSEnterArena)
        {
            if (!m_arena.Contains(me)) m_arena.Add(me);
            SCEnterArena r = (SCEnterArena)reply;
            Enemies(me, r.playerInfos);
            r.rankNum = m_arena.IndexOf(me) + 1;
            r.totalAttackNum = 5;
            r.leftAttackNum = 5;
            string slogan;
            if (m_slogans.TryGetValue(me, out slogan)) r.slogan = slogan;
            if (m_worshipped.ContainsKey(me)) r.worshipList.AddRange(m_worshipped[me]);
            r.team.Add(new BattleHero { playerId = me.PlayerId, heroId = me.HeroId });
        }
        else if (request is CSChangeArenaEnemy)
            Enemies(me, ((SCChangeArenaEnemy)reply).playerInfos);
        else if (request is CSWriteArenaSlogan)
        {
            m_slogans[me] = ((CSWriteArenaSlogan)request).slogan ?? string.Empty;
            Program.Log("arena: " + me.Nickname + "'s slogan: " + m_slogans[me]);
        }
        else if (request is CSArenaWorshipPlayer)
        {
            Role to = m_arena.Find(x => x.PlayerId == ((CSArenaWorshipPlayer)request).playerId);
            if (to == null) return;
            int n;
            m_worships.TryGetValue(to, out n);
            m_worships[to] = n + 1;
            if (!m_worshipped.ContainsKey(me)) m_worshipped[me] = new List<long>();
            m_worshipped[me].Add(to.PlayerId);
            ((SCArenaWorshipPlayer)reply).playerWorshipNum = n + 1;
            ((SCArenaWorshipPlayer)reply).worshipList.AddRange(m_worshipped[me]);
            Program.Log("arena: " + me.Nickname + " worships " + to.Nickname);
        }
        else if (request is CSArenaSweep)
            Program.Log("arena: " + me.Nickname + " sweeps player " + ((CSArenaSweep)request).targetId);
    }

    // The champions' entrants in the order they applied, each role's bet and saved team.
    readonly List<Role> m_champions = new List<Role>();
    readonly Dictionary<Role, long> m_bets = new Dictionary<Role, long>();
    readonly List<ChampionReward> m_championsRewards = new List<ChampionReward>();
    readonly Dictionary<Role, List<ChampionHeroInfo>> m_championsTeams = new Dictionary<Role, List<ChampionHeroInfo>>();
    // GAMESERVER_CHAMPIONS_STEP=<step> (a ChampionsFightType) puts the contest at that step once the entries close,
    // GAMESERVER_CHAMPIONS_ENTRIES=<seconds> after the stand-in starts (at once without it); without the step,
    // the entries never close.
    static readonly int s_championsStep = int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_CHAMPIONS_STEP") ?? "0");
    static readonly long s_championsEntriesEnd = Now + 1000L * int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_CHAMPIONS_ENTRIES") ?? "0");

    static int ChampionsStep { get { return Now < s_championsEntriesEnd ? 0 : s_championsStep; } }

    // A step's fights: its team changes close and it is fought a day after the entries close, for an hour.
    static FightTime ChampionsFightTime(int step)
    {
        long start = s_championsEntriesEnd + 86400000L;
        return new FightTime { step = step, noChangeTime = start, startFightTime = start, endFightTime = start + 3600000L };
    }

    // The entrants of the knock-out rounds: the roles that applied, then the arena's players of union.txt, eight at most.
    List<Role> ChampionsKnockOut()
    {
        List<Role> entrants = new List<Role>(m_champions);
        foreach (Role r in m_arena) if (!entrants.Contains(r)) entrants.Add(r);
        return entrants.GetRange(0, Math.Min(8, entrants.Count));
    }

    // The team a role saved for the champions (its heroes at their places), else its first hero at place 1.
    List<ChampionsZhenRongHeroInfo> ChampionsTeam(Role role)
    {
        List<ChampionsZhenRongHeroInfo> team = new List<ChampionsZhenRongHeroInfo>();
        List<ChampionHeroInfo> saved;
        if (!m_championsTeams.TryGetValue(role, out saved)) saved = new List<ChampionHeroInfo> { new ChampionHeroInfo { postTyp = ChampionsZhenRongPostType.OnePost, heroId = role.HeroId } };
        foreach (ChampionHeroInfo h in saved)
            if (h.heroId > 0)
                team.Add(new ChampionsZhenRongHeroInfo { postTyp = h.postTyp, canChange = 1, playerHero = HeroesOf(role).List.Find(x => x.heroId == h.heroId) ?? new InstPlayerHero { playerId = role.PlayerId, heroId = h.heroId, heroLevel = role.Level } });
        return team;
    }

    // A role's opponent: the entrant after it in the champions' order (with fewer than two entrants, another of
    // the arena's players).
    Role ChampionsOpponent(Role me)
    {
        return m_champions.Count < 2 ? m_arena.Find(x => x != me) : m_champions[(m_champions.IndexOf(me) + 1) % m_champions.Count];
    }

    void FeatureChampions(object request, object reply)
    {
        Role me = Me;
        if (request is CSApplyChampions)
        {
            if (!m_champions.Contains(me)) m_champions.Add(me);
            Program.Log("champions: " + me.Nickname + " applies");
            ((SCApplyChampions)reply).canApply = ChampionsApplyType.AlreadyApply;
        }
        else if (request is CSMainChampionsNoStart)
        {
            SCMainChampionsNoStart r = (SCMainChampionsNoStart)reply;
            r.canApply = m_champions.Contains(me) ? ChampionsApplyType.AlreadyApply : ChampionsApplyType.CanApply;
            foreach (Role c in m_champions) r.championsPlayers.Add(new ChampionsPlayerInfo { simpleInfo = SimpleOf(c), championsRank = m_champions.IndexOf(c) + 1 });
            r.curApplyNum = m_champions.Count;
            r.applyMax = 64;
            r.applyEndTime = Now + 86400000L;
            // Bets are taken while entries are.
            r.StartGamleTime = Now;
            r.EndGamleTime = r.applyEndTime;
        }
        else if (request is CSMainChampions)
        {
            SCMainChampions r = (SCMainChampions)reply;
            r.applyType = m_champions.Contains(me) ? ChampionsApplyType.AlreadyApply : ChampionsApplyType.CanApply;
            r.step = ChampionsStep;
            if (s_championsStep == 0) return;
            // The contest's two days from the entries' close, and the step's fights.
            r.fightStartTime = s_championsEntriesEnd;
            r.fightEndTime = s_championsEntriesEnd + 2 * 86400000L;
            r.curFightTime = ChampionsFightTime(r.step);
        }
        else if (request is CSGetChampionRewardInfo)
            ((SCGetChampionRewardInfo)reply).rewards.AddRange(m_championsRewards);
        else if (request is CSChampionRequestZhanBao)
        {
            // The points rounds' reports up to this one: the role's fight of each, against the entrant after it.
            SCChampionRequestZhanBao r = (SCChampionRequestZhanBao)reply;
            r.fightNum = ChampionsStep;
            Role other = ChampionsOpponent(me) ?? me;
            for (int round = 1; round <= ChampionsStep && round <= (int)ChampionsFightType.JiFenSaiSeven && m_champions.Contains(me); round++)
                r.reportInfos.Add(new JiFenSaiZhanBao { fightNum = (ChampionsFightType)round, reportInfos = { me.Nickname + " vs " + other.Nickname } });
            Program.Log("champions: points round " + r.fightNum + ", " + r.reportInfos.Count + " report(s) for " + me.Nickname);
        }
        else if (request is CSChampionReqestBaQiang)
        {
            SCChampionReqestBaQiang r = (SCChampionReqestBaQiang)reply;
            List<Role> entrants = ChampionsKnockOut();
            for (int i = 0; i < entrants.Count; i++)
            {
                r.playerInfos.Add(new ChampionsBaQiangPlayerInfo { playerImfo = SimpleOf(entrants[i]), index = i + 1 });
                if (i % 2 == 0) r.replayerInfo.Add(new ChampionsBaQiangReplayerInfo { index = i / 2 + 1, oneFightUid = i / 2 + 1 });
            }
            Program.Log("champions: the knock-out's " + entrants.Count + " entrant(s)");
        }
        else if (request is CSSelfChampionsSaiCheng && m_champions.Contains(me))
        {
            SCSelfChampionsSaiCheng r = (SCSelfChampionsSaiCheng)reply;
            r.startTime = s_championsEntriesEnd;
            Role other = ChampionsOpponent(me) ?? me;
            r.saiChengInfos.Add(new OneFightInfo { oneFightUid = m_champions.IndexOf(me) + 1, fightType = (ChampionsFightType)Math.Max(1, ChampionsStep), selfPlayerInfo = SimpleOf(me), enemyPlayerInfo = SimpleOf(other), fightTime = ChampionsFightTime(Math.Max(1, ChampionsStep)) });
            Program.Log("champions: " + me.Nickname + "'s schedule: against " + other.Nickname);
        }
        else if (request is CSGetChampionsGamble)
        {
            SCGetChampionsGamble r = (SCGetChampionsGamble)reply;
            foreach (Role c in m_champions) r.gamblePlayerInfo.Add(new ChampionsGamblePlayerInfo { gamblesimpleinfo = new ChampionsGambleSimpleInfo(), playerinfo = SimpleOf(c) });
            long bet;
            r.isGamble = m_bets.TryGetValue(me, out bet);
            r.gamblePlayerid = bet;
        }
        else if (request is CSChampionsGambleDone)
        {
            m_bets[me] = ((CSChampionsGambleDone)request).playerid;
            Program.Log("champions: " + me.Nickname + " bets on player " + m_bets[me]);
        }
        else if (request is CSRequestChampionsZhenRong)
        {
            Role whose = ChampionsKnockOut().Find(x => x.PlayerId == ((CSRequestChampionsZhenRong)request).playerId) ?? me;
            ((SCRequestChampionsZhenRong)reply).player = SimpleOf(whose);
            ((SCRequestChampionsZhenRong)reply).step = ChampionsStep;
            ((SCRequestChampionsZhenRong)reply).isOnLine = whose == me;
            ((SCRequestChampionsZhenRong)reply).jiFenZhenRongHeros.AddRange(ChampionsTeam(whose));
            // The team may be changed while entries are taken.
            ((SCRequestChampionsZhenRong)reply).noChangeTime = Now + 86400000L;
        }
        else if (request is CSGetChampionHuiGuInfo && m_champions.Contains(me))
        {
            // The role's fight of the first points round against the entrant after it; no one won it here.
            Role other = ChampionsOpponent(me);
            ((SCGetChampionHuiGuInfo)reply).records.Add(new OneFightInfo { oneFightUid = m_champions.IndexOf(me) + 1, fightType = ChampionsFightType.JiFenSaiOne, selfPlayerInfo = SimpleOf(me), enemyPlayerInfo = SimpleOf(other ?? me) });
            Program.Log("champions: " + me.Nickname + "'s review: fight " + (m_champions.IndexOf(me) + 1) + " against " + (other ?? me).Nickname);
        }
        else if (request is CSSaveChampionsZhenRong)
        {
            m_championsTeams[me] = new List<ChampionHeroInfo>(((CSSaveChampionsZhenRong)request).zhenRongHeros);
            ((SCSaveChampionsZhenRong)reply).jiFenZhenRongHeros.AddRange(ChampionsTeam(me));
            Program.Log("champions: " + me.Nickname + " saves a team of " + ((CSSaveChampionsZhenRong)request).zhenRongHeros.Count);
        }
    }

    // Each ranking lists what the server was told: the roles in the order they were made (their level as
    // the number shown), the unions in the order they were made.
    void FeatureRank(object request, object reply)
    {
        Role me = Me;
        string name = reply.GetType().Name;
        if (!name.StartsWith("SCGet", StringComparison.Ordinal) || !name.EndsWith("RankInfo", StringComparison.Ordinal)) return;
        System.Reflection.PropertyInfo list = reply.GetType().GetProperty("rankInfo");
        if (list == null) return;
        System.Collections.IList items = (System.Collections.IList)list.GetValue(reply, null);
        if (list.PropertyType == typeof(List<PlayerRankItem>))
            foreach (Account a in m_accounts.Values)
                foreach (Role r in a.Roles)
                {
                    items.Add(new PlayerRankItem { playerInfo = SimpleOf(r), rank = items.Count + 1, number = r.Level });
                    if (r == me) SetValue(reply, "myRank", items.Count);
                }
        else if (list.PropertyType == typeof(List<UnionRankItem>))
            foreach (Union u in m_unions)
                items.Add(new UnionRankItem { id = u.Id, name = u.Name, icon = u.IconId, leaderName = u.Members.Count > 0 ? u.Members[0].Nickname : string.Empty, rank = items.Count + 1 });
    }
}
