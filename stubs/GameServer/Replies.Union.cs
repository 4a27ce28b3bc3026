// Part of the game server stand-in: the replies of the union, country, arena, champions and ranking pages.
// They carry what the accounts told the server, held in memory: the unions created and who is in them,
// the country each role chose and the votes cast, the arena's players (the roles that entered it) and
// slogans, the champions' entries. No game rule is computed here: no fight, no reward, no rank order
// beyond the order in which things were told.
using System;
using System.Collections.Generic;
using CysaVel.PB;

public partial class Replies
{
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
    // Without a logged-in role, requests are answered for one role of nobody's.
    readonly Role m_nobody = new Role { PlayerId = 0, Nickname = string.Empty };

    Role Me { get { return m_current ?? m_nobody; } }

    Union UnionOf(Role role) { return m_unions.Find(u => u.Members.Contains(role)); }

    static PlayerSimpleInfo SimpleOf(Role role)
    {
        return new PlayerSimpleInfo { playerId = role.PlayerId, nickName = role.Nickname, level = role.Level, captainHeroId = role.HeroId, lastLoginTime = Now };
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

    void FeatureUnion(object request, object reply)
    {
        Role me = Me;
        Union mine = UnionOf(me);
        if (request is CSCreateUnion)
        {
            CSCreateUnion q = (CSCreateUnion)request;
            if (mine == null)
            {
                mine = new Union { Id = m_unions.Count + 1, Name = q.unionName ?? string.Empty, IconId = q.unionIconId };
                mine.Members.Add(me);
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
        else if (request is CSExitUnion && mine != null)
            mine.Members.Remove(me);
    }

    // The country each role chose, the candidates who signed up (in that order) and the votes cast.
    readonly Dictionary<Role, int> m_countries = new Dictionary<Role, int>();
    readonly List<Role> m_candidates = new List<Role>();
    readonly Dictionary<Role, Role> m_votes = new Dictionary<Role, Role>();

    int CountryOf(Role role) { int c; return m_countries.TryGetValue(role, out c) ? c : 0; }

    // With no country chosen the role is in none; else its country's election is open (no king is made
    // here: that would be a rule of the game's server).
    MyCountryState StateOf(Role role)
    {
        int country = CountryOf(role);
        MyCountryState state = new MyCountryState { huangEnHaoDangInfo = new HuangEnHaoDangInfo(), beiZhanTunLiangInfo = new BeiZhanTunLiangInfo() };
        if (country == 0) { state.stateType = MyCountryState.CountryStateType.NON; return state; }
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

    void FeatureCountry(object request, object reply)
    {
        Role me = Me;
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
            ((SCAppointOrDismissOfficials)reply).myCountryState = StateOf(me);
        else if (request is CSChooseCountryBySystem)
            ((SCChooseCountryBySystem)reply).myCountryState = StateOf(me);
    }
}
