/*
 * Defines protobuf-net message contracts for scene, ranking, event-time and player-appearance
 * data; the classes only store values and hold no logic. Each class pairs private backing fields
 * with public properties whose ProtoMember numbers fix the wire layout, so the numbers, not the
 * property names, decide how bytes map to members on both ends. Every class implements IExtensible
 * and keeps fields it does not recognise in a per-instance extension object, so they survive a
 * read followed by a rewrite. Some classes nest others: RefreshImageData carries a
 * TalismanImageInfo, BreakThroughEnemyInfo carries a BreakThroughEnemyProp that in turn carries a
 * HeroProp, and the two scene-info classes carry lists of players, monsters and other players.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Holds old and new values for a set of attributes under tags 1 to 32, with each old member
    /// numbered directly before its new counterpart. The pairing stops near the end: the chengHao
    /// group has old and new names but only new level, pic and icon, and talismanImageInfo has no
    /// old counterpart.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "RefreshImageData")]
    public class RefreshImageData : IExtensible
    {
        /// <summary>
        /// Unknown-field store reached through GetExtensionObject; it stays null until a field
        /// number this class does not declare is read, or a caller asks with createIfMissing true.
        /// Fields kept here are written back on serialization, so data from a newer schema is not
        /// dropped when this object is read and sent on.
        /// </summary>
        private IExtension extensionObject;

        private int _oldEquipId;
        private int _newEquipId;
        private bool _oldIsRide;
        private bool _newIsRide;
        private int _oldRideResId;
        private int _newRideResId;
        private bool _oldIsTitle;
        private bool _newIsTitle;
        private int _oldTitleId;
        private int _newTitleId;
        private int _oldOfficeId;
        private int _newOfficeId;
        private int _oldCountry;
        private int _newCountry;
        /// <summary>
        /// Strings start empty rather than null to match their DefaultValue(""). protobuf-net skips
        /// a member equal to its DefaultValue and does not apply that default when reading, so an
        /// absent field leaves whatever the initializer set; with an initializer of "x", writing ""
        /// would send nothing and the reader would end up with "x".
        /// </summary>
        private string _oldName = string.Empty;
        private string _newName = string.Empty;
        private int _oldVip;
        private int _newVip;
        private bool _oldIsTransfer;
        private bool _newIsTransfer;
        private string _oldPlayerType = string.Empty;
        private string _newPlayerType = string.Empty;
        private string _oldGuildName = string.Empty;
        private string _newGuildName = string.Empty;
        private int _oldGuildPost;
        private int _newGuildPost;
        private string _oldchengHaoName = string.Empty;
        private string _newchengHaoName = string.Empty;
        private int _newchengHaoLevel;
        private string _newchengHaoPic = string.Empty;
        private string _newchengHaoIcon = string.Empty;
        /// <summary>
        /// Nested message with no initializer, so it is null until assigned; a null value is not
        /// written, and a message without tag 32 leaves it null on the reading side.
        /// </summary>
        private TalismanImageInfo _talismanImageInfo;

        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor while reading, and
        /// that is where the field initializers above run.
        /// </summary>
        public RefreshImageData()
        {
        }

        /// <summary>
        /// Explicit IExtensible member; Extensible.GetExtensionObject takes the field by ref so it
        /// can create and store the extension on first need when createIfMissing is true, and
        /// otherwise returns the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement writes a plain varint: small non-negative ids take one or two bytes, but
        /// -1 is sign-extended to 64 bits and takes ten. A 0 equals the DefaultValue and is not
        /// written, so after reading, 0 and an absent field look the same.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "oldEquipId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldEquipId { get { return _oldEquipId; } set { _oldEquipId = value; } }

        [ProtoMember(2, IsRequired = false, Name = "newEquipId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newEquipId { get { return _newEquipId; } set { _newEquipId = value; } }

        /// <summary>
        /// Booleans go out as a varint of 0 or 1; false equals the DefaultValue and is omitted, so
        /// only true values appear on the wire.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "oldIsRide", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool oldIsRide { get { return _oldIsRide; } set { _oldIsRide = value; } }

        [ProtoMember(4, IsRequired = false, Name = "newIsRide", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool newIsRide { get { return _newIsRide; } set { _newIsRide = value; } }

        [ProtoMember(5, IsRequired = false, Name = "oldRideResId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldRideResId { get { return _oldRideResId; } set { _oldRideResId = value; } }

        [ProtoMember(6, IsRequired = false, Name = "newRideResId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newRideResId { get { return _newRideResId; } set { _newRideResId = value; } }

        [ProtoMember(7, IsRequired = false, Name = "oldIsTitle", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool oldIsTitle { get { return _oldIsTitle; } set { _oldIsTitle = value; } }

        [ProtoMember(8, IsRequired = false, Name = "newIsTitle", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool newIsTitle { get { return _newIsTitle; } set { _newIsTitle = value; } }

        [ProtoMember(9, IsRequired = false, Name = "oldTitleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldTitleId { get { return _oldTitleId; } set { _oldTitleId = value; } }

        [ProtoMember(10, IsRequired = false, Name = "newTitleId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newTitleId { get { return _newTitleId; } set { _newTitleId = value; } }

        [ProtoMember(11, IsRequired = false, Name = "oldOfficeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldOfficeId { get { return _oldOfficeId; } set { _oldOfficeId = value; } }

        [ProtoMember(12, IsRequired = false, Name = "newOfficeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newOfficeId { get { return _newOfficeId; } set { _newOfficeId = value; } }

        [ProtoMember(13, IsRequired = false, Name = "oldCountry", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldCountry { get { return _oldCountry; } set { _oldCountry = value; } }

        [ProtoMember(14, IsRequired = false, Name = "newCountry", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newCountry { get { return _newCountry; } set { _newCountry = value; } }

        /// <summary>
        /// Strings travel as length-prefixed UTF-8. The setter accepts null, but neither null nor
        /// "" produces bytes for tag 15, and the reader keeps its own empty initializer, so null
        /// never survives a round trip.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = "oldName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string oldName { get { return _oldName; } set { _oldName = value; } }

        [ProtoMember(16, IsRequired = false, Name = "newName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newName { get { return _newName; } set { _newName = value; } }

        [ProtoMember(17, IsRequired = false, Name = "oldVip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldVip { get { return _oldVip; } set { _oldVip = value; } }

        [ProtoMember(18, IsRequired = false, Name = "newVip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newVip { get { return _newVip; } set { _newVip = value; } }

        [ProtoMember(19, IsRequired = false, Name = "oldIsTransfer", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool oldIsTransfer { get { return _oldIsTransfer; } set { _oldIsTransfer = value; } }

        [ProtoMember(20, IsRequired = false, Name = "newIsTransfer", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool newIsTransfer { get { return _newIsTransfer; } set { _newIsTransfer = value; } }

        [ProtoMember(21, IsRequired = false, Name = "oldPlayerType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string oldPlayerType { get { return _oldPlayerType; } set { _oldPlayerType = value; } }

        [ProtoMember(22, IsRequired = false, Name = "newPlayerType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newPlayerType { get { return _newPlayerType; } set { _newPlayerType = value; } }

        [ProtoMember(23, IsRequired = false, Name = "oldGuildName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string oldGuildName { get { return _oldGuildName; } set { _oldGuildName = value; } }

        [ProtoMember(24, IsRequired = false, Name = "newGuildName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newGuildName { get { return _newGuildName; } set { _newGuildName = value; } }

        [ProtoMember(25, IsRequired = false, Name = "oldGuildPost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int oldGuildPost { get { return _oldGuildPost; } set { _oldGuildPost = value; } }

        [ProtoMember(26, IsRequired = false, Name = "newGuildPost", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newGuildPost { get { return _newGuildPost; } set { _newGuildPost = value; } }

        /// <summary>
        /// From tag 29 on, the chengHao members carry only new values, so there is no old level,
        /// pic or icon to compare against.
        /// </summary>
        [ProtoMember(27, IsRequired = false, Name = "oldchengHaoName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string oldchengHaoName { get { return _oldchengHaoName; } set { _oldchengHaoName = value; } }

        [ProtoMember(28, IsRequired = false, Name = "newchengHaoName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newchengHaoName { get { return _newchengHaoName; } set { _newchengHaoName = value; } }

        [ProtoMember(29, IsRequired = false, Name = "newchengHaoLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int newchengHaoLevel { get { return _newchengHaoLevel; } set { _newchengHaoLevel = value; } }

        [ProtoMember(30, IsRequired = false, Name = "newchengHaoPic", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newchengHaoPic { get { return _newchengHaoPic; } set { _newchengHaoPic = value; } }

        [ProtoMember(31, IsRequired = false, Name = "newchengHaoIcon", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string newchengHaoIcon { get { return _newchengHaoIcon; } set { _newchengHaoIcon = value; } }

        /// <summary>
        /// DefaultValue((string)null) on a message-typed member only marks null as the omitted
        /// value; when the sender leaves it null, tag 32 is absent and the reader's property stays
        /// null.
        /// </summary>
        [ProtoMember(32, IsRequired = false, Name = "talismanImageInfo", DataFormat = DataFormat.Default)]
        [DefaultValue((string)null)]
        public TalismanImageInfo talismanImageInfo { get { return _talismanImageInfo; } set { _talismanImageInfo = value; } }
    }

    /// <summary>
    /// Goods id plus two long times; nothing here checks that endTime follows openTime or fixes a
    /// unit, so both longs mean whatever their producer puts in them.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "InstPlayerBloodBottle")]
    public class InstPlayerBloodBottle : IExtensible
    {
        private IExtension extensionObject;

        private int _goodsId;
        private long _openTime;
        private long _endTime;

        public InstPlayerBloodBottle()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "goodsId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int goodsId { get { return _goodsId; } set { _goodsId = value; } }

        /// <summary>
        /// Longs are varints too: 0 is omitted, and a value can take up to nine bytes when positive
        /// and ten when negative.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "openTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long openTime { get { return _openTime; } set { _openTime = value; } }

        [ProtoMember(3, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long endTime { get { return _endTime; } set { _endTime = value; } }
    }

    /// <summary>
    /// Tags 1 and 2 match the first two members of WorldBossData in number and type, so these bytes
    /// parse as a WorldBossData with isKilled false, and a WorldBossData read as this type keeps
    /// its tag 3 in the extension store.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "CountryWarData")]
    public class CountryWarData : IExtensible
    {
        private IExtension extensionObject;

        private long _startTime;
        private long _endTime;

        public CountryWarData()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long startTime { get { return _startTime; } set { _startTime = value; } }

        [ProtoMember(2, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long endTime { get { return _endTime; } set { _endTime = value; } }
    }

    /// <summary>
    /// One ranking row. The contract Name only affects schema text; the bytes depend on tag numbers
    /// alone.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "playerHurtRankItem")]
    public class playerHurtRankItem : IExtensible
    {
        private IExtension extensionObject;

        private int _rank;
        private string _playerName = string.Empty;
        /// <summary>
        /// hurt is a 32-bit int, so it cannot hold totals above 2,147,483,647, while playerId below
        /// it is a long.
        /// </summary>
        private int _hurt;
        private long _playerId;

        public playerHurtRankItem()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int rank { get { return _rank; } set { _rank = value; } }

        [ProtoMember(2, IsRequired = false, Name = "playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName { get { return _playerName; } set { _playerName = value; } }

        [ProtoMember(3, IsRequired = false, Name = "hurt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int hurt { get { return _hurt; } set { _hurt = value; } }

        [ProtoMember(4, IsRequired = false, Name = "playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long playerId { get { return _playerId; } set { _playerId = value; } }
    }

    /// <summary>
    /// Property names such as weponStar can change without changing the bytes, since the wire uses
    /// tag 3, but every caller bound to the name must change with it.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "BreakThroughEnemyProp")]
    public class BreakThroughEnemyProp : IExtensible
    {
        private IExtension extensionObject;

        private int _enemyId;
        private HeroProp _heroProp;
        private int _weponStar;
        private int _clotheStar;

        public BreakThroughEnemyProp()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "enemyId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int enemyId { get { return _enemyId; } set { _enemyId = value; } }

        /// <summary>
        /// null until assigned, and still null after reading a message without tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "heroProp", DataFormat = DataFormat.Default)]
        [DefaultValue((string)null)]
        public HeroProp heroProp { get { return _heroProp; } set { _heroProp = value; } }

        [ProtoMember(3, IsRequired = false, Name = "weponStar", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int weponStar { get { return _weponStar; } set { _weponStar = value; } }

        [ProtoMember(4, IsRequired = false, Name = "clotheStar", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int clotheStar { get { return _clotheStar; } set { _clotheStar = value; } }
    }

    /// <summary>
    /// The three float members use FixedSize, so each non-zero value takes four bytes plus its tag
    /// whatever its size, and 0 equals the DefaultValue and is skipped.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "BreakThroughEnemyInfo")]
    public class BreakThroughEnemyInfo : IExtensible
    {
        private IExtension extensionObject;

        private BreakThroughEnemyProp _enemy;
        private float _spareHP;
        private float _spareMp;
        private float _spareAnger;
        private long _seed;
        private int _roleType;
        private int _level;

        public BreakThroughEnemyInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "enemy", DataFormat = DataFormat.Default)]
        [DefaultValue((string)null)]
        public BreakThroughEnemyProp enemy { get { return _enemy; } set { _enemy = value; } }

        [ProtoMember(2, IsRequired = false, Name = "spareHP", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float spareHP { get { return _spareHP; } set { _spareHP = value; } }

        [ProtoMember(3, IsRequired = false, Name = "spareMp", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float spareMp { get { return _spareMp; } set { _spareMp = value; } }

        [ProtoMember(4, IsRequired = false, Name = "spareAnger", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(0f)]
        public float spareAnger { get { return _spareAnger; } set { _spareAnger = value; } }

        /// <summary>
        /// Because 0 matches the DefaultValue and is omitted, a seed of 0 and a missing seed read
        /// back the same.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "seed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long seed { get { return _seed; } set { _seed = value; } }

        [ProtoMember(6, IsRequired = false, Name = "roleType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int roleType { get { return _roleType; } set { _roleType = value; } }

        [ProtoMember(7, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int level { get { return _level; } set { _level = value; } }
    }

    /// <summary>
    /// Same start and end layout as CountryWarData plus isKilled at tag 3, which is written only
    /// when true.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "WorldBossData")]
    public class WorldBossData : IExtensible
    {
        private IExtension extensionObject;

        private long _startTime;
        private long _endTime;
        private bool _isKilled;

        public WorldBossData()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long startTime { get { return _startTime; } set { _startTime = value; } }

        [ProtoMember(2, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long endTime { get { return _endTime; } set { _endTime = value; } }

        [ProtoMember(3, IsRequired = false, Name = "isKilled", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool isKilled { get { return _isKilled; } set { _isKilled = value; } }
    }

    /// <summary>
    /// Its tag numbers, types and formats match QieCuoSceneInfo exactly, so bytes written from one
    /// read into the other with the same values.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "WorldBossSceneInfo")]
    public class WorldBossSceneInfo : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// The lists exist from construction and the properties expose them without setters;
        /// protobuf-net fills such members by adding to the list the getter returns. Reading a
        /// second message into the same instance therefore appends rather than replaces, so a
        /// reused instance keeps its old entries unless they are cleared first.
        /// </summary>
        private readonly List<ScenePlayer> _players = new List<ScenePlayer>();
        private readonly List<SceneMonster> _monsters = new List<SceneMonster>();
        private int _sceneType;
        private long _seed;
        private long _serverTime;
        private readonly List<SceneOtherPlayer> _otherPlayers = new List<SceneOtherPlayer>();

        public WorldBossSceneInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Repeated members take no IsRequired or DefaultValue: an empty list writes nothing, and
        /// each element goes out as its own length-prefixed entry under tag 1, in list order.
        /// </summary>
        [ProtoMember(1, Name = "players", DataFormat = DataFormat.Default)]
        public List<ScenePlayer> players { get { return _players; } }

        [ProtoMember(2, Name = "monsters", DataFormat = DataFormat.Default)]
        public List<SceneMonster> monsters { get { return _monsters; } }

        [ProtoMember(3, IsRequired = false, Name = "sceneType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int sceneType { get { return _sceneType; } set { _sceneType = value; } }

        [ProtoMember(4, IsRequired = false, Name = "seed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long seed { get { return _seed; } set { _seed = value; } }

        [ProtoMember(5, IsRequired = false, Name = "serverTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long serverTime { get { return _serverTime; } set { _serverTime = value; } }

        /// <summary>
        /// Tag 6 follows the scalars, but field order on the wire does not affect parsing, since
        /// Protocol Buffers readers accept fields in any order.
        /// </summary>
        [ProtoMember(6, Name = "otherPlayers", DataFormat = DataFormat.Default)]
        public List<SceneOtherPlayer> otherPlayers { get { return _otherPlayers; } }
    }

    /// <summary>
    /// Same six tags as WorldBossSceneInfo; a tag or type change in one class without the other
    /// ends their byte-level match.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "QieCuoSceneInfo")]
    public class QieCuoSceneInfo : IExtensible
    {
        private IExtension extensionObject;

        private readonly List<ScenePlayer> _players = new List<ScenePlayer>();
        private readonly List<SceneMonster> _monsters = new List<SceneMonster>();
        private int _sceneType;
        private long _seed;
        private long _serverTime;
        private readonly List<SceneOtherPlayer> _otherPlayers = new List<SceneOtherPlayer>();

        public QieCuoSceneInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// As in WorldBossSceneInfo, this list is get-only, filled by appending, and writes nothing
        /// when empty.
        /// </summary>
        [ProtoMember(1, Name = "players", DataFormat = DataFormat.Default)]
        public List<ScenePlayer> players { get { return _players; } }

        [ProtoMember(2, Name = "monsters", DataFormat = DataFormat.Default)]
        public List<SceneMonster> monsters { get { return _monsters; } }

        [ProtoMember(3, IsRequired = false, Name = "sceneType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int sceneType { get { return _sceneType; } set { _sceneType = value; } }

        [ProtoMember(4, IsRequired = false, Name = "seed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long seed { get { return _seed; } set { _seed = value; } }

        [ProtoMember(5, IsRequired = false, Name = "serverTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long serverTime { get { return _serverTime; } set { _serverTime = value; } }

        [ProtoMember(6, Name = "otherPlayers", DataFormat = DataFormat.Default)]
        public List<SceneOtherPlayer> otherPlayers { get { return _otherPlayers; } }
    }
}
