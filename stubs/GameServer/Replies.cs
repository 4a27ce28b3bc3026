// Part of the game server stand-in: what each request gets. A CSxxx request is answered with its SCxxx
// message (the pair found by name in OpDefine), carrying the fields of the same name from the request and
// the success code (0, the default); what the client set by earlier requests comes back in replies with
// fields of that name. The login chain's replies carry what the client needs to go on (versions, this
// server, the account's roles, the session, the role's records, the gateway). All state is in memory, for
// one client at a time: the session is the one the last CSBeginGame or CSLoginTcp opened.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using CysaVel;
using CysaVel.PB;
using ProtoBuf;

public partial class Replies
{
    public const string ApiPath = "/badperson/api";
    public const string ResPath = "/res/";

    class Role
    {
        public long PlayerId;
        public string Nickname;
        public int HeroId;
        public int Level = StartLevel;
        public long Created;
        // What the requests of this role set, by field name (plain values only).
        public readonly Dictionary<string, object> Record = new Dictionary<string, object>();
    }

    class Account
    {
        public string LoginId;
        public string LoginKey;
        public readonly List<Role> Roles = new List<Role>();
    }

    // The level a new role starts at (env GAMESERVER_ROLE_LEVEL, default 1): a run can begin with a role past the
    // early level limits.
    static readonly int StartLevel = Math.Max(1, int.Parse(Environment.GetEnvironmentVariable("GAMESERVER_ROLE_LEVEL") ?? "1"));

    // Fields every request carries about the client, not about the role.
    static readonly HashSet<string> s_clientFields = new HashSet<string> { "platformId", "gameVersion", "deviceInfo", "accountInfo", "sessionKey", "resourceStep" };
    static readonly Dictionary<string, int> s_codes = new Dictionary<string, int>();
    static readonly Dictionary<int, string> s_names = new Dictionary<int, string>();
    // Each feature's own replies stand in a file of their own (Replies.<Feature>.cs, a part of this class):
    // every method named Feature... taking (object request, object reply) runs after the login chain.
    static readonly List<MethodInfo> s_features = new List<MethodInfo>();
    // Replies of requests whose pair is not found by name (request name -> reply name): a feature names
    // them from its own static fields (no initializer here: the order of the parts' initializers is not fixed).
    static Dictionary<string, string> s_pairs;
    static bool Pair(string request, string reply) { (s_pairs ?? (s_pairs = new Dictionary<string, string>()))[request] = reply; return true; }

    readonly string m_address;
    readonly int m_gatewayPort;
    readonly object m_lock = new object();
    // Frames that a feature part adds to the HTTP answer, before its reply: the client applies some messages (as the
    // item change, 30006) only from the bundle of an HTTP answer.
    readonly List<byte[]> m_with = new List<byte[]>();
    readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
    readonly Dictionary<string, Role> m_sessions = new Dictionary<string, Role>();
    Role m_current;
    // The role of the last login, as which a request without a link (HTTP) is answered.
    Role m_lastLogin;
    // The role that logged in on each gateway link (CSLoginTcp): a gateway request is answered as that role's, so
    // that two clients each keep their own; an HTTP request carries no session and is the last login's.
    readonly Dictionary<object, Role> m_links = new Dictionary<object, Role>();
    object m_link;
    long m_nextPlayerId = 10001;

    static Replies()
    {
        foreach (MethodInfo m in typeof(Replies).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
            if (m.Name.StartsWith("Feature", StringComparison.Ordinal) && m.GetParameters().Length == 2)
                s_features.Add(m);
        foreach (FieldInfo f in typeof(OpDefine).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (f.IsLiteral && f.FieldType == typeof(int))
            {
                int code = (int)f.GetRawConstantValue();
                s_codes[f.Name] = code;
                if (!s_names.ContainsKey(code)) s_names[code] = f.Name;
            }
    }

    public Replies(string address, int gatewayPort)
    {
        m_address = address;
        m_gatewayPort = gatewayPort;
    }

    static long Now { get { return (DateTime.UtcNow.Ticks - 621355968000000000L) / TimeSpan.TicksPerMillisecond; } }
    string NoticeUrl { get { return "http://" + m_address + ApiPath + "/notice?from=stand-in"; } }

    public byte[] AnswerHttp(byte[] data) { return Answer("HTTP", data); }
    public byte[] AnswerGateway(byte[] frame, object link) { return Answer("gateway", frame, link); }

    // An empty message named in OpDefine, framed, for the gateway to push.
    public static byte[] EmptyFrame(string name)
    {
        int code;
        object body = s_codes.TryGetValue(name, out code) ? PBConvert.toObject(code, new byte[0]) : null;
        if (body == null) return null;
        byte[] frame;
        PacketBundle.ToMsg(code, body, out frame);
        return frame;
    }

    byte[] Answer(string way, byte[] data, object link = null)
    {
        Dictionary<int, Packet> packets = new Dictionary<int, Packet>();
        int status = PacketBundle.ToObject(data, ref packets);
        List<byte> answer = new List<byte>();
        if (status != 0)
        {
            Program.Log(way + " unreadable request (PacketBundle status " + status + ")");
            answer.AddRange(Frame(OpDefine.ErrorMessage, new ErrorMessage { code = -status, msg = "unreadable request" }));
        }
        foreach (Packet packet in packets.Values)
        {
            int replyCode;
            object reply;
            lock (m_lock)
            {
                Role own;
                m_link = link;
                if (link != null && m_links.TryGetValue(link, out own)) m_current = own;
                else if (link == null) m_current = m_lastLogin;
                reply = Reply(packet.nOpCode, packet.kBody, out replyCode);
                foreach (byte[] with in m_with) answer.AddRange(with);
                m_with.Clear();
            }
            string request = packet.nOpCode + " " + packet.kBody.GetType().Name;
            if (reply == null && link != null && replyCode == 0)
            {
                // A gateway request that has no reply at all (a notice, such as a team member's level change) gets none.
                Program.Log(way + " " + request + " (one-way, no reply)");
                continue;
            }
            if (reply == null)
            {
                Program.Log(way + " " + request + " -> 10001 ErrorMessage (no paired reply)");
                answer.AddRange(Frame(OpDefine.ErrorMessage, new ErrorMessage { code = -1, opcode = packet.nOpCode, msg = "no reply for " + packet.kBody.GetType().Name }));
                continue;
            }
            Program.Log(way + " " + request + " -> " + replyCode + " " + reply.GetType().Name);
            answer.AddRange(Frame(replyCode, reply));
        }
        return answer.ToArray();
    }

    static byte[] Frame(int code, object body)
    {
        byte[] frame;
        PacketBundle.ToMsg(code, body, out frame);
        return frame;
    }

    object Reply(int code, object request, out int replyCode)
    {
        replyCode = 0;
        string name;
        if (!s_names.TryGetValue(code, out name) || !name.StartsWith("CS", StringComparison.Ordinal)
            || !(s_codes.TryGetValue("SC" + name.Substring(2), out replyCode)
                 || s_pairs != null && s_pairs.ContainsKey(name) && s_codes.TryGetValue(s_pairs[name], out replyCode)))
            return null;
        object reply = PBConvert.toObject(replyCode, new byte[0]);
        if (reply == null) return null;
        if (m_current != null) Apply(m_current.Record, reply);
        Copy(request, reply);
        Fill(reply, 0);
        SetValue(reply, "serverTime", Now);
        LoginChain(request, reply);
        foreach (MethodInfo feature in s_features) feature.Invoke(this, new object[] { request, reply });
        // A payment is never reported paid.
        SetValue(reply, "payStatus", string.Empty);
        if (m_current != null) Remember(request, m_current.Record);
        return reply;
    }

    // The login chain: what each step's reply must carry for the client to go on.
    void LoginChain(object request, object reply)
    {
        if (request is CSCheckVersion)
        {
            SCCheckVersion r = (SCCheckVersion)reply;
            r.gameVersion = ((CSCheckVersion)request).gameVersion;
            // The resource update's setting goes here: a resource version above the client's, with the update's
            // files in the resource folder served at resourceUpdateUrl. Unset, the client's own
            // versions come back and the folder holds the client's own files: no update.
            r.programMethod = 0;
            r.resourceMethod = 0;
            r.resourceUpdateUrl = "http://" + m_address + ResPath;
            r.platformNoticUrlPath = NoticeUrl;
        }
        else if (request is CSLoginCheck)
        {
            ((SCLoginCheck)reply).accountInfo = AccountInfoOf(AccountOf(((CSLoginCheck)request).username));
        }
        else if (request is CSGetServerInfos)
        {
            SCGetServerInfos r = (SCGetServerInfos)reply;
            r.serverInfos.Add(new ServerInfo { globalId = 1, serverId = 1, displayServerId = 1, serverName = "stand-in", serverIp = m_address, serverDomain = m_address, serverState = ServerState.SERVER_STATE_RECOMMEND });
            AccountInfo info = ((CSGetServerInfos)request).accountInfo;
            if (info != null && AccountOf(info.loginId).Roles.Count > 0)
                r.lastestLoginServers.Add(new LatestServerInfo { globalId = 1, lastestLoginTime = Now });
        }
        else if (request is CSPreBeginGame)
        {
            AccountInfo info = ((CSPreBeginGame)request).accountInfo;
            foreach (Role role in AccountOf(info == null ? null : info.loginId).Roles)
                ((SCPreBeginGame)reply).players.Add(new CysaVel.PB.PreEnterPlayerInfo { playerId = role.PlayerId, heroId = role.HeroId, nickname = role.Nickname, level = role.Level });
        }
        else if (request is CSBeginGame)
        {
            CSBeginGame q = (CSBeginGame)request;
            SCBeginGame r = (SCBeginGame)reply;
            Account account = AccountOf(q.accountInfo == null ? null : q.accountInfo.loginId);
            Role role = account.Roles.Find(x => q.player != null && x.PlayerId == q.player.playerId);
            if (role == null && q.player != null && q.player.playerId == 0)
            {
                role = new Role { PlayerId = m_nextPlayerId++, Nickname = q.player.nickname, HeroId = q.player.heroId, Created = Now };
                account.Roles.Add(role);
                Program.Log("role " + role.PlayerId + " created: " + role.Nickname + ", hero " + role.HeroId);
            }
            if (role == null) return;
            m_current = m_lastLogin = role;
            r.playerId = role.PlayerId;
            r.sessionKey = Guid.NewGuid().ToString("N");
            m_sessions[r.sessionKey] = role;
            r.createRoleTime = role.Created;
            r.platformNoticUrlPath = NoticeUrl;
            r.GSName = "stand-in";
        }
        else if (request is CSLoginTcp)
        {
            Role role;
            string key = ((CSLoginTcp)request).sessionKey ?? string.Empty;
            bool known = m_sessions.TryGetValue(key, out role);
            if (known) m_current = m_lastLogin = role;
            if (known && m_link != null) m_links[m_link] = role;
            ((SCLoginTcp)reply).errorCode = known ? 0 : 1;
        }
        else if (request is CSGetGatewayInfo)
        {
            SCGetGatewayInfo r = (SCGetGatewayInfo)reply;
            r.retGatewayInfo = new RetGatewayInfo { ip = m_address.Split(':')[0], port = m_gatewayPort };
            r.targetSceneType = 100;
        }
        else if (m_current == null)
        {
        }
        else if (request is CSGetPlayerInfo)
        {
            Role role = m_current;
            ((SCGetPlayerInfo)reply).playerBaseInfo = new InstPlayer { playerId = role.PlayerId, nickName = role.Nickname, level = role.Level, startHeroId = role.HeroId, iconHeroId = role.HeroId };
        }
        else if (request is CSGetPlayerMainGrowInfo)
        {
            Role role = m_current;
            SCGetPlayerMainGrowInfo r = (SCGetPlayerMainGrowInfo)reply;
            r.hero.Add(new InstPlayerHero { playerId = role.PlayerId, heroId = role.HeroId, heroLevel = role.Level });
            r.captainHeroId = role.HeroId;
            r.pveTeam.Add(new BattleHero { playerId = role.PlayerId, heroId = role.HeroId });
        }
    }

    Account AccountOf(string loginId)
    {
        loginId = loginId ?? string.Empty;
        Account account;
        if (!m_accounts.TryGetValue(loginId, out account))
        {
            account = new Account { LoginId = loginId, LoginKey = Guid.NewGuid().ToString("N") };
            m_accounts[loginId] = account;
        }
        return account;
    }

    static AccountInfo AccountInfoOf(Account account)
    {
        return new AccountInfo { loginId = account.LoginId, loginKey = account.LoginKey, sdkUserId = string.Empty };
    }

    // The SDK channel's login check (IPConfig.SuperSDKUserCallBackUrl): the account the callback brings
    // is taken, and its id and key go back as the app data the client reads (account_id, account_key).
    public string SdkLoginCheck(NameValueCollection query, string body)
    {
        NameValueCollection form = System.Web.HttpUtility.ParseQueryString(body ?? string.Empty);
        string uid = query["uid"] ?? form["uid"] ?? query["account_id"] ?? form["account_id"];
        // The SDK posts its user as JSON: the channel's own user id is sdk_uid.
        if (uid == null && body != null && body.TrimStart().StartsWith("{", StringComparison.Ordinal))
        {
            LitJson.JsonData json = LitJson.JsonMapper.ToObject(body);
            if (json.Keys.Contains("sdk_uid")) uid = json["sdk_uid"].ToString();
        }
        uid = uid ?? string.Empty;
        Account account;
        lock (m_lock) account = AccountOf(uid);
        Program.Log("HTTP ssdk login check: account " + uid);
        LitJson.JsonData data = new LitJson.JsonData();
        data["account_id"] = account.LoginId;
        data["account_key"] = account.LoginKey;
        data["sdkUserId"] = uid;
        return data.ToJson();
    }

    static IEnumerable<PropertyInfo> Fields(object message)
    {
        foreach (PropertyInfo p in message.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            if (p.GetIndexParameters().Length == 0 && p.IsDefined(typeof(ProtoMemberAttribute), true))
                yield return p;
    }

    static void SetValue(object message, string name, object value)
    {
        PropertyInfo p = message.GetType().GetProperty(name);
        if (p != null && p.CanWrite && p.PropertyType == value.GetType()) p.SetValue(message, value, null);
    }

    // Fields of the same name and type go from the request to the reply; repeated ones are added.
    static void Copy(object from, object to)
    {
        foreach (PropertyInfo p in Fields(to))
        {
            PropertyInfo q = from.GetType().GetProperty(p.Name);
            if (q == null || q.PropertyType != p.PropertyType || !q.IsDefined(typeof(ProtoMemberAttribute), true)) continue;
            object value = q.GetValue(from, null);
            if (value is IList && !p.CanWrite)
                foreach (object item in (IList)value) ((IList)p.GetValue(to, null)).Add(item);
            else if (p.CanWrite)
                p.SetValue(to, value, null);
        }
    }

    static void Remember(object request, Dictionary<string, object> record)
    {
        foreach (PropertyInfo p in Fields(request))
            if (!s_clientFields.Contains(p.Name) && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)))
                record[p.Name] = p.GetValue(request, null);
    }

    static void Apply(Dictionary<string, object> record, object reply)
    {
        foreach (PropertyInfo p in Fields(reply))
        {
            object value;
            if (p.CanWrite && record.TryGetValue(p.Name, out value) && value != null && value.GetType() == p.PropertyType)
                p.SetValue(reply, value, null);
        }
    }

    // Sub-messages the reply leaves out are sent empty rather than absent, as records with nothing in
    // them yet.
    static void Fill(object message, int depth)
    {
        if (depth > 3) return;
        foreach (PropertyInfo p in Fields(message))
        {
            if (!p.CanWrite || !p.PropertyType.IsDefined(typeof(ProtoContractAttribute), false) || p.PropertyType.IsEnum) continue;
            object value = p.GetValue(message, null);
            if (value == null && p.PropertyType.GetConstructor(Type.EmptyTypes) != null)
            {
                value = Activator.CreateInstance(p.PropertyType);
                p.SetValue(message, value, null);
            }
            if (value != null) Fill(value, depth + 1);
        }
    }
}
