#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace CysaVel.PB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"InstPlayerExtendsProp")]
    public partial class InstPlayerExtendsProp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for tag 1. Its initializer equals DefaultValue(0), so a zero id is never
        /// written. A reader that finds no tag 1 keeps 0, which means "zero" and "not sent" look
        /// the same on the receiving side.
        /// </summary>
        private long _playerExtendPropId = default(long);
        /// <summary>
        /// TwosComplement writes a plain varint. For example, 300 takes two bytes, but any negative
        /// long is sign-extended and takes ten bytes, so non-negative ids are the cheapest to send.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerExtendPropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerExtendPropId
        {
            get { return _playerExtendPropId; }
            set { _playerExtendPropId = value; }
        }

        /// <summary>
        /// Only a raw long is kept here; the class does not check that it matches any player
        /// message sent alongside it.
        /// </summary>
        private long _playerId = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private int _propId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int propId
        {
            get { return _propId; }
            set { _propId = value; }
        }

        /// <summary>
        /// Counter held as an int. Under TwosComplement, 1 costs one data byte while -1 costs ten,
        /// because negative ints are sign-extended to 64 bits before varint encoding.
        /// </summary>
        private int _times = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }

        /// <summary>
        /// Raw long passed through unchanged; this class applies no unit or epoch conversion, so
        /// producer and consumer must agree on the meaning themselves.
        /// </summary>
        private long _time = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Starts as string.Empty, matching DefaultValue(""), so an empty state is omitted on
        /// write. A null assigned here is also left off the wire, and the reader then gets
        /// string.Empty from its own initializer, not null.
        /// </summary>
        private string _state = string.Empty;
        /// <summary>
        /// For strings, DataFormat.Default means a length-prefixed UTF-8 field. For example, "ok"
        /// costs one tag byte, one length byte and two data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Holder for unknown fields. While reading, protobuf-net stores here any tag this class
        /// does not declare, and it writes that data back on serialize, so data carrying extra tags
        /// can be relayed without losing them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member. With createIfMissing false it returns the current holder,
        /// which stays null until an unknown field is read; with true it creates the holder first.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerSimpleInfo")]
    public partial class PlayerSimpleInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 of this message. PlayerDetailInfo nests the whole message as its own tag 1, so a
        /// detail message carries the player id only through simpleInfo.
        /// </summary>
        private long _playerId = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _nickName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        /// <summary>
        /// Level and vipLevel both start at 0 and have DefaultValue 0, so a zero level is never
        /// sent and cannot be told apart from an unset one.
        /// </summary>
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _vipLevel = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        private int _captainHeroId = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"captainHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int captainHeroId
        {
            get { return _captainHeroId; }
            set { _captainHeroId = value; }
        }

        /// <summary>
        /// Read-only list created with the object, so it is never null. protobuf-net fills it
        /// through the getter by calling Add for each tag-6 element, so deserializing into an
        /// instance that already holds items appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> _heros = new global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero>();
        /// <summary>
        /// Repeated members take no IsRequired or DefaultValue. Each element is written as its own
        /// tag-6 sub-message, and an empty list produces no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> heros
        {
            get { return _heros; }
        }

        /// <summary>
        /// Sent under its own tag, next to heros. Nothing in this class links entries of the two
        /// lists by position or id, so any pairing is left to the code that fills and reads them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip> _heroExc = new global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip>();
        [global::ProtoBuf.ProtoMember(7, Name = @"heroExc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip> heroExc
        {
            get { return _heroExc; }
        }

        private string _unionName = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        private int _countryType = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countryType
        {
            get { return _countryType; }
            set { _countryType = value; }
        }

        /// <summary>
        /// Held in an int, so the value can only range from -2,147,483,648 to 2,147,483,647; 0 is
        /// the omitted value.
        /// </summary>
        private int _fightPower = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightPower
        {
            get { return _fightPower; }
            set { _fightPower = value; }
        }

        /// <summary>
        /// Starts at -1 rather than 0, and DefaultValue(-1) matches. A -1 rank is therefore left
        /// off the wire and comes back as -1 when tag 12 is absent, while 0 is written explicitly.
        /// Changing only the initializer or only the attribute would make an omitted rank read back
        /// as a different number.
        /// </summary>
        private int _areanRank = -1;

        /// <summary>
        /// No member of this class uses tag 11, so a tag-11 field arriving on the wire lands in
        /// extensionObject. A new member given tag 11 would start reinterpreting such data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"areanRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int areanRank
        {
            get { return _areanRank; }
            set { _areanRank = value; }
        }

        private int _titleId = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }

        private int _officeId = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"officeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int officeId
        {
            get { return _officeId; }
            set { _officeId = value; }
        }

        private long _lastLoginTime = default(long);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastLoginTime
        {
            get { return _lastLoginTime; }
            set { _lastLoginTime = value; }
        }

        /// <summary>
        /// A bool travels as a one-byte varint. Because DefaultValue is false, only true reaches
        /// the wire, and an absent tag reads back as false.
        /// </summary>
        private bool _online = default(bool);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool online
        {
            get { return _online; }
            set { _online = value; }
        }

        /// <summary>
        /// Kept as text, unlike the int-coded fields around it. Comparisons against it are plain
        /// string comparisons, and the empty string is the omitted value.
        /// </summary>
        private string _playerType = string.Empty;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"playerType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerType
        {
            get { return _playerType; }
            set { _playerType = value; }
        }

        /// <summary>
        /// The four chengHao fields (tags 18 to 21) are independent optional values. Nothing here
        /// requires them to be set together, so a reader may receive a name without a level,
        /// picture or icon.
        /// </summary>
        private string _chengHaoName = string.Empty;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"chengHaoName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chengHaoName
        {
            get { return _chengHaoName; }
            set { _chengHaoName = value; }
        }

        private int _chengHaoLevel = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"chengHaoLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chengHaoLevel
        {
            get { return _chengHaoLevel; }
            set { _chengHaoLevel = value; }
        }

        private string _chengHaoPic = string.Empty;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"chengHaoPic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chengHaoPic
        {
            get { return _chengHaoPic; }
            set { _chengHaoPic = value; }
        }

        private string _chengHaoIcon = string.Empty;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"chengHaoIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chengHaoIcon
        {
            get { return _chengHaoIcon; }
            set { _chengHaoIcon = value; }
        }

        /// <summary>
        /// Integer status code whose values are set elsewhere. As with the other ints here, 0 is
        /// both the initial value and the one left off the wire.
        /// </summary>
        private int _teamStatus = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"teamStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int teamStatus
        {
            get { return _teamStatus; }
            set { _teamStatus = value; }
        }

        /// <summary>
        /// serverId, regionIndex and serverIndex are three separate ints. All start at 0, are
        /// omitted when 0, and no relation between them is enforced in this class.
        /// </summary>
        private int _serverId = default(int);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        private int _regionIndex = default(int);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"regionIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int regionIndex
        {
            get { return _regionIndex; }
            set { _regionIndex = value; }
        }

        private int _serverIndex = default(int);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"serverIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverIndex
        {
            get { return _serverIndex; }
            set { _serverIndex = value; }
        }

        /// <summary>
        /// Same unknown-field holder as in the other classes. Here it also keeps any data that
        /// arrives under the unused tag 11.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerArenaSimpleInfo")]
    public partial class PlayerArenaSimpleInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags 1 to 3 carry the same fields as in PlayerSimpleInfo, but from captainHeroId on the
        /// numbers differ (4 here, 5 there). Bytes of one message decoded as the other would
        /// therefore put values into the wrong members.
        /// </summary>
        private long _playerId = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _nickName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private int _level = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _captainHeroId = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"captainHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int captainHeroId
        {
            get { return _captainHeroId; }
            set { _captainHeroId = value; }
        }

        /// <summary>
        /// Same element type as PlayerSimpleInfo.heros but under tag 5 instead of 6. Like the other
        /// getter-only lists here, it is never null and is appended to on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> _heros = new global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero>();
        [global::ProtoBuf.ProtoMember(5, Name = @"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> heros
        {
            get { return _heros; }
        }

        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip> _heroExc = new global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip>();
        [global::ProtoBuf.ProtoMember(6, Name = @"heroExc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroEquip> heroExc
        {
            get { return _heroExc; }
        }

        private string _unionName = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unionName
        {
            get { return _unionName; }
            set { _unionName = value; }
        }

        private int _fightPower = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightPower
        {
            get { return _fightPower; }
            set { _fightPower = value; }
        }

        /// <summary>
        /// Unlike PlayerSimpleInfo.areanRank, this field starts at 0 with DefaultValue(0). Here 0
        /// is the omitted value and -1 is written explicitly (ten bytes), so copying ranks between
        /// the two types keeps the number but not which value counts as "not sent".
        /// </summary>
        private int _areanRank = default(int);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"areanRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int areanRank
        {
            get { return _areanRank; }
            set { _areanRank = value; }
        }

        private int _serverId = default(int);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        /// <summary>
        /// arenaId and serverId sit next to realArenaId and realServerId (tags 10 to 13). This
        /// class stores all four independently and derives none from another.
        /// </summary>
        private int _arenaId = default(int);

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"arenaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arenaId
        {
            get { return _arenaId; }
            set { _arenaId = value; }
        }

        private int _realServerId = default(int);

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"realServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int realServerId
        {
            get { return _realServerId; }
            set { _realServerId = value; }
        }

        private int _realArenaId = default(int);

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"realArenaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int realArenaId
        {
            get { return _realArenaId; }
            set { _realArenaId = value; }
        }

        private int _titleId = default(int);

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }

        private int _countryType = default(int);

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countryType
        {
            get { return _countryType; }
            set { _countryType = value; }
        }

        /// <summary>
        /// Unknown-field holder, as in the other contracts; it is created only once a field this
        /// class does not declare is read or a caller asks for one.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerDetailInfo")]
    public partial class PlayerDetailInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested message that starts as null. DefaultValue(null) means a null reference is not
        /// written and the reader leaves it null, so consumers must check it before reading the
        /// player's id or name through it. When present, it is written as a length-prefixed
        /// sub-message under tag 1.
        /// </summary>
        private global::CysaVel.PB.PlayerSimpleInfo _simpleInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"simpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::CysaVel.PB.PlayerSimpleInfo))]
        public CysaVel.PB.PlayerSimpleInfo simpleInfo
        {
            get { return _simpleInfo; }
            set { _simpleInfo = value; }
        }

        /// <summary>
        /// The name is spelled capatainHeroId and is also the contract Name. It is stored
        /// separately from simpleInfo.captainHeroId, and nothing here keeps the two equal.
        /// </summary>
        private int _capatainHeroId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"capatainHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int capatainHeroId
        {
            get { return _capatainHeroId; }
            set { _capatainHeroId = value; }
        }

        /// <summary>
        /// pveTeam and arenaTeam share one element type under tags 3 and 4. The tag alone decides
        /// which list an entry lands in, so swapping the numbers would swap the teams for existing
        /// senders.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _pveTeam = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
        [global::ProtoBuf.ProtoMember(3, Name = @"pveTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> pveTeam
        {
            get { return _pveTeam; }
        }

        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _arenaTeam = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
        [global::ProtoBuf.ProtoMember(4, Name = @"arenaTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> arenaTeam
        {
            get { return _arenaTeam; }
        }

        /// <summary>
        /// All three rank fields start at -1 with a matching DefaultValue(-1), so -1 costs nothing
        /// on the wire. Sending it explicitly would take ten bytes, because a negative int is
        /// sign-extended to 64 bits as a varint.
        /// </summary>
        private int _fightPowerRank = -1;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"fightPowerRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int fightPowerRank
        {
            get { return _fightPowerRank; }
            set { _fightPowerRank = value; }
        }

        private int _levelRank = -1;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"levelRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int levelRank
        {
            get { return _levelRank; }
            set { _levelRank = value; }
        }

        /// <summary>
        /// Spelled arenaRank here, while both simple-info classes use areanRank. They are separate
        /// members of separate contracts, and nothing maps one onto the other.
        /// </summary>
        private int _arenaRank = -1;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"arenaRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(-1)]
        public int arenaRank
        {
            get { return _arenaRank; }
            set { _arenaRank = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaPlayerInfo")]
    public partial class ArenaPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until assigned and, like the other nested messages, not written while null. Readers
        /// must handle a missing arenaSimpleInfo before reaching the player fields inside it.
        /// </summary>
        private global::CysaVel.PB.PlayerArenaSimpleInfo _arenaSimpleInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"arenaSimpleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::CysaVel.PB.PlayerArenaSimpleInfo))]
        public CysaVel.PB.PlayerArenaSimpleInfo arenaSimpleInfo
        {
            get { return _arenaSimpleInfo; }
            set { _arenaSimpleInfo = value; }
        }

        /// <summary>
        /// Free text kept as an empty string by default, so an empty slogan is not sent.
        /// </summary>
        private string _slogan = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"slogan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string slogan
        {
            get { return _slogan; }
            set { _slogan = value; }
        }

        /// <summary>
        /// Total held as an int starting at 0; this class only stores it and does not increment it.
        /// </summary>
        private int _worshipSumCount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"worshipSumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int worshipSumCount
        {
            get { return _worshipSumCount; }
            set { _worshipSumCount = value; }
        }

        /// <summary>
        /// Integer status code whose meaning comes from the code that sets it. 0 is both the
        /// initial value and the one left off the wire.
        /// </summary>
        private int _challengeStatus = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"challengeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int challengeStatus
        {
            get { return _challengeStatus; }
            set { _challengeStatus = value; }
        }

        /// <summary>
        /// Raw long with no conversion; a zero value is omitted and reads back as 0.
        /// </summary>
        private long _lastChallengeTime = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastChallengeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lastChallengeTime
        {
            get { return _lastChallengeTime; }
            set { _lastChallengeTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBattleLog")]
    public partial class ArenaBattleLog : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Attacker and defender are each recorded twice: by nickname at tags 1 and 2, and by id at
        /// tags 7 and 8. The class does not check that each name and id belong together.
        /// </summary>
        private string _attackPlayerNickName = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"attackPlayerNickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string attackPlayerNickName
        {
            get { return _attackPlayerNickName; }
            set { _attackPlayerNickName = value; }
        }

        private string _attackedPlayerNickname = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackedPlayerNickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string attackedPlayerNickname
        {
            get { return _attackedPlayerNickname; }
            set { _attackedPlayerNickname = value; }
        }

        /// <summary>
        /// Integer result code stored as sent. 0 is omitted, so a result coded as 0 arrives only
        /// through the default.
        /// </summary>
        private int _resultType = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"resultType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int resultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }

        private long _battleTime = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"battleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battleTime
        {
            get { return _battleTime; }
            set { _battleTime = value; }
        }

        /// <summary>
        /// Long identifier for the battle; like the other longs here, it is cheapest on the wire
        /// when non-negative.
        /// </summary>
        private long _battleId = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        /// <summary>
        /// An int starting at 0, and only nonzero values are written. A reader cannot tell a rank
        /// of 0 apart from one that was never set.
        /// </summary>
        private int _afterRank = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"afterRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int afterRank
        {
            get { return _afterRank; }
            set { _afterRank = value; }
        }

        /// <summary>
        /// Tags 7 and 8 follow the fields shown above them in the class, so the tag order is not
        /// grouped by meaning.
        /// </summary>
        private long _attackPlayerId = default(long);

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"attackPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long attackPlayerId
        {
            get { return _attackPlayerId; }
            set { _attackPlayerId = value; }
        }

        private long _attackedPlayerId = default(long);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"attackedPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long attackedPlayerId
        {
            get { return _attackedPlayerId; }
            set { _attackedPlayerId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerFightingObj")]
    public partial class PlayerFightingObj : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never-null list filled through its getter on read. Entries from repeated tag-1 fields
        /// are appended in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.HeroInfo> _heroInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.HeroInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"heroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.HeroInfo> heroInfos
        {
            get { return _heroInfos; }
        }

        /// <summary>
        /// Despite the plural name, this holds a single InstPlayer message and is null until set. A
        /// null value is not written and reads back as null.
        /// </summary>
        private global::CysaVel.PB.InstPlayer _instPlayers = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"instPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::CysaVel.PB.InstPlayer))]
        public CysaVel.PB.InstPlayer instPlayers
        {
            get { return _instPlayers; }
            set { _instPlayers = value; }
        }

        /// <summary>
        /// Getter-only list under tag 3. An instance reused for several reads accumulates entries
        /// from each one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ZhenYanItem> _zhenYanItems = new global::System.Collections.Generic.List<global::CysaVel.PB.ZhenYanItem>();
        [global::ProtoBuf.ProtoMember(3, Name = @"zhenYanItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::CysaVel.PB.ZhenYanItem> zhenYanItems
        {
            get { return _zhenYanItems; }
        }

        /// <summary>
        /// rideHorseId (tag 4) and instRideInfo (tag 5) are separate fields. instRideInfo can be
        /// null while rideHorseId is nonzero, and nothing here reconciles the two.
        /// </summary>
        private int _rideHorseId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rideHorseId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rideHorseId
        {
            get { return _rideHorseId; }
            set { _rideHorseId = value; }
        }

        private global::CysaVel.PB.InstRideInfo _instRideInfo = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"instRideInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(global::CysaVel.PB.InstRideInfo))]
        public CysaVel.PB.InstRideInfo instRideInfo
        {
            get { return _instRideInfo; }
            set { _instRideInfo = value; }
        }

        /// <summary>
        /// Unknown-field holder shared by the read and write paths of this message through the
        /// explicit IExtensible member below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
