/*
 * Declares protobuf-net message classes. ProtoBuf's serializer reads and writes their public
 * properties by the numeric ProtoMember tags, not by the property names, so only the tags have to
 * match any peer. Each class keeps its values in private backing fields that start at the same
 * value its DefaultValue attribute names. Because of that, a member still at its default is not
 * written, and a member whose tag is absent from the input keeps that starting value. Repeated
 * members are getter-only lists created once per instance, so decoding adds to them rather than
 * replacing them. Every class also keeps an IExtension slot through IExtensible, so tags it does
 * not declare are kept and written back out when the instance is encoded again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    /// <summary>
    /// Carries a platform id string and four nested messages, none of them marked required. After
    /// decoding, any of the nested ones may be null, and callers must check before reading them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSBeginGame")]
    public class CSBeginGame : IExtensible
    {
        /// <summary>
        /// Starts as "" to match DefaultValue(""). An unset id is not written, and an absent tag 1
        /// reads back as "" rather than null.
        /// </summary>
        private string _platformId = "";
        /// <summary>
        /// Nested message fields start null. A null reference writes nothing, and after decoding it
        /// stays null unless tag 2 appears in the input.
        /// </summary>
        private GameVersion _gameVersion = null;
        private DeviceInfo _deviceInfo = null;
        private AccountInfo _accountInfo = null;
        private PreEnterPlayerInfo _player = null;

        /// <summary>
        /// Holds any fields whose tags this class does not declare. It stays null until
        /// GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// A string at tag 1 uses wire type 2, so its key byte is (1 &lt;&lt; 3) | 2 = 10, followed
        /// by the UTF-8 byte length and the bytes themselves.
        /// </summary>
        [ProtoMember(1), DefaultValue("")]
        public string platformId
        {
            get { return _platformId; }
            set { _platformId = value; }
        }

        /// <summary>
        /// Has no DefaultValue because the reference default of null already means nothing is
        /// written.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public GameVersion gameVersion
        {
            get { return _gameVersion; }
            set { _gameVersion = value; }
        }

        [ProtoMember(3, IsRequired = false)]
        public DeviceInfo deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }

        [ProtoMember(4, IsRequired = false)]
        public AccountInfo accountInfo
        {
            get { return _accountInfo; }
            set { _accountInfo = value; }
        }

        [ProtoMember(5, IsRequired = false)]
        public PreEnterPlayerInfo player
        {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference, which
        /// is how protobuf-net calls it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // With createIfMissing false this returns the current slot, possibly null. With true
            // it allocates one and stores it into extensionObject through the ref argument, so
            // later calls see the same object.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A flat message: apart from one repeated int list, every member is a number, bool or string
    /// whose default keeps it off the wire while unchanged.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SCBeginGame")]
    public class SCBeginGame : IExtensible
    {
        /// <summary>
        /// Default 0 means an explicit playerId of 0 is not written, so a receiver cannot tell it
        /// apart from an absent tag 1.
        /// </summary>
        private long _playerId;
        private string _sessionKey = "";
        private string _platformNoticUrlPath = "";
        private long _serverTime;
        /// <summary>
        /// Initialised here and never reassigned, so sceenPeopleCount is never null. Merging input
        /// [3,5] into an instance that already holds [1] yields [1,3,5], so clear the list before
        /// reusing an instance.
        /// </summary>
        private readonly List<int> _sceenPeopleCount = new List<int>();
        private int _moveInterval;
        private int _tredemptionFlag;
        private float _moveSkillTimeOutms;
        private int _daySignOpen;
        private int _sevenTarget;
        private int _MysteryShopStatus;
        private long _MysteryShopEndTime;
        private int _CanUseCDKey;
        private long _createRoleTime;
        private string _callUrlPath = "";
        private long _limitHeroEndTime;
        private long _luckDrawEndTime;
        private long _fightRankEndTime;
        private long _fightRankShowEndTime;
        private long _crowdFundingEndTime;
        private int _teamHostMode;
        private int _guildShopStatus;
        private long _limitHeroStartTime;
        private long _luckDrawStartTime;
        private long _fightRankStartTime;
        private long _fightRankShowStartTime;
        private int _onHookActivityOpen;
        private long _zhengbaStartTime;
        private long _zhengbaEndTime;
        private int _maxResLoadCount;
        private float _resUnloadCheckInterval;
        private int _isHongbaoOpen;
        private string _facebookUrl = "";
        private bool _IsOpenQieCuo;
        private int _kingCallCdTime;
        private int _eiqLevel;
        private string _eiqURL = "";
        private int _talismanQualityForAutoSelect;
        private int _isGM;
        private string _GSName = "";
        private long _helpfight_cd_time;

        private IExtension extensionObject;

        /// <summary>
        /// A long at tag 1 has key byte (1 &lt;&lt; 3) | 0 = 8 followed by a varint. With the
        /// default format, a negative int or long takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false), DefaultValue(default(long))]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        [ProtoMember(2, IsRequired = false), DefaultValue("")]
        public string sessionKey
        {
            get { return _sessionKey; }
            set { _sessionKey = value; }
        }

        [ProtoMember(3, IsRequired = false), DefaultValue("")]
        public string platformNoticUrlPath
        {
            get { return _platformNoticUrlPath; }
            set { _platformNoticUrlPath = value; }
        }

        [ProtoMember(4, IsRequired = false), DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        /// <summary>
        /// There is no setter, so the list can only be filled through Add or changed through Clear.
        /// Without IsPacked, each element is written as its own tag-5 entry, so three counts cost
        /// three key bytes plus three varints.
        /// </summary>
        [ProtoMember(5)]
        public List<int> sceenPeopleCount
        {
            get { return _sceenPeopleCount; }
        }

        [ProtoMember(6, IsRequired = false), DefaultValue(default(int))]
        public int moveInterval
        {
            get { return _moveInterval; }
            set { _moveInterval = value; }
        }

        [ProtoMember(7, IsRequired = false), DefaultValue(default(int))]
        public int tredemptionFlag
        {
            get { return _tredemptionFlag; }
            set { _tredemptionFlag = value; }
        }

        /// <summary>
        /// A float uses wire type 5: key (8 &lt;&lt; 3) | 5 = 69, then always four bytes. Only an
        /// exact 0 matches the default and is skipped.
        /// </summary>
        [ProtoMember(8, IsRequired = false), DefaultValue(default(float))]
        public float moveSkillTimeOutms
        {
            get { return _moveSkillTimeOutms; }
            set { _moveSkillTimeOutms = value; }
        }

        [ProtoMember(9, IsRequired = false), DefaultValue(default(int))]
        public int daySignOpen
        {
            get { return _daySignOpen; }
            set { _daySignOpen = value; }
        }

        [ProtoMember(10, IsRequired = false), DefaultValue(default(int))]
        public int sevenTarget
        {
            get { return _sevenTarget; }
            set { _sevenTarget = value; }
        }

        [ProtoMember(11, IsRequired = false), DefaultValue(default(int))]
        public int MysteryShopStatus
        {
            get { return _MysteryShopStatus; }
            set { _MysteryShopStatus = value; }
        }

        [ProtoMember(12, IsRequired = false), DefaultValue(default(long))]
        public long MysteryShopEndTime
        {
            get { return _MysteryShopEndTime; }
            set { _MysteryShopEndTime = value; }
        }

        [ProtoMember(13, IsRequired = false), DefaultValue(default(int))]
        public int CanUseCDKey
        {
            get { return _CanUseCDKey; }
            set { _CanUseCDKey = value; }
        }

        /// <summary>
        /// Tags jump from 13 to 25 here and from 50 to 55 further down. A new member must take a
        /// number no peer uses for another type, or that peer misreads it. Tags of 16 and above
        /// need a two-byte key: 25 gives (25 &lt;&lt; 3) = 200, written as 0xC8 0x01.
        /// </summary>
        [ProtoMember(25, IsRequired = false), DefaultValue(default(long))]
        public long createRoleTime
        {
            get { return _createRoleTime; }
            set { _createRoleTime = value; }
        }

        [ProtoMember(26, IsRequired = false), DefaultValue("")]
        public string callUrlPath
        {
            get { return _callUrlPath; }
            set { _callUrlPath = value; }
        }

        [ProtoMember(27, IsRequired = false), DefaultValue(default(long))]
        public long limitHeroEndTime
        {
            get { return _limitHeroEndTime; }
            set { _limitHeroEndTime = value; }
        }

        [ProtoMember(28, IsRequired = false), DefaultValue(default(long))]
        public long luckDrawEndTime
        {
            get { return _luckDrawEndTime; }
            set { _luckDrawEndTime = value; }
        }

        [ProtoMember(29, IsRequired = false), DefaultValue(default(long))]
        public long fightRankEndTime
        {
            get { return _fightRankEndTime; }
            set { _fightRankEndTime = value; }
        }

        [ProtoMember(30, IsRequired = false), DefaultValue(default(long))]
        public long fightRankShowEndTime
        {
            get { return _fightRankShowEndTime; }
            set { _fightRankShowEndTime = value; }
        }

        [ProtoMember(31, IsRequired = false), DefaultValue(default(long))]
        public long crowdFundingEndTime
        {
            get { return _crowdFundingEndTime; }
            set { _crowdFundingEndTime = value; }
        }

        /// <summary>
        /// Like every int member here, 0 is skipped. Any other value, including a negative one, is
        /// written as a varint at tag 32.
        /// </summary>
        [ProtoMember(32, IsRequired = false), DefaultValue(default(int))]
        public int teamHostMode
        {
            get { return _teamHostMode; }
            set { _teamHostMode = value; }
        }

        [ProtoMember(33, IsRequired = false), DefaultValue(default(int))]
        public int guildShopStatus
        {
            get { return _guildShopStatus; }
            set { _guildShopStatus = value; }
        }

        [ProtoMember(34, IsRequired = false), DefaultValue(default(long))]
        public long limitHeroStartTime
        {
            get { return _limitHeroStartTime; }
            set { _limitHeroStartTime = value; }
        }

        [ProtoMember(35, IsRequired = false), DefaultValue(default(long))]
        public long luckDrawStartTime
        {
            get { return _luckDrawStartTime; }
            set { _luckDrawStartTime = value; }
        }

        [ProtoMember(36, IsRequired = false), DefaultValue(default(long))]
        public long fightRankStartTime
        {
            get { return _fightRankStartTime; }
            set { _fightRankStartTime = value; }
        }

        [ProtoMember(37, IsRequired = false), DefaultValue(default(long))]
        public long fightRankShowStartTime
        {
            get { return _fightRankShowStartTime; }
            set { _fightRankShowStartTime = value; }
        }

        [ProtoMember(38, IsRequired = false), DefaultValue(default(int))]
        public int onHookActivityOpen
        {
            get { return _onHookActivityOpen; }
            set { _onHookActivityOpen = value; }
        }

        [ProtoMember(39, IsRequired = false), DefaultValue(default(long))]
        public long zhengbaStartTime
        {
            get { return _zhengbaStartTime; }
            set { _zhengbaStartTime = value; }
        }

        [ProtoMember(40, IsRequired = false), DefaultValue(default(long))]
        public long zhengbaEndTime
        {
            get { return _zhengbaEndTime; }
            set { _zhengbaEndTime = value; }
        }

        [ProtoMember(41, IsRequired = false), DefaultValue(default(int))]
        public int maxResLoadCount
        {
            get { return _maxResLoadCount; }
            set { _maxResLoadCount = value; }
        }

        /// <summary>
        /// A float read as a plain number; the same four-byte encoding as moveSkillTimeOutms
        /// applies, now at tag 42.
        /// </summary>
        [ProtoMember(42, IsRequired = false), DefaultValue(default(float))]
        public float resUnloadCheckInterval
        {
            get { return _resUnloadCheckInterval; }
            set { _resUnloadCheckInterval = value; }
        }

        [ProtoMember(43, IsRequired = false), DefaultValue(default(int))]
        public int isHongbaoOpen
        {
            get { return _isHongbaoOpen; }
            set { _isHongbaoOpen = value; }
        }

        [ProtoMember(44, IsRequired = false), DefaultValue("")]
        public string facebookUrl
        {
            get { return _facebookUrl; }
            set { _facebookUrl = value; }
        }

        /// <summary>
        /// A bool is written as varint 1 when true. False equals its default and is omitted.
        /// </summary>
        [ProtoMember(45, IsRequired = false), DefaultValue(default(bool))]
        public bool IsOpenQieCuo
        {
            get { return _IsOpenQieCuo; }
            set { _IsOpenQieCuo = value; }
        }

        [ProtoMember(46, IsRequired = false), DefaultValue(default(int))]
        public int kingCallCdTime
        {
            get { return _kingCallCdTime; }
            set { _kingCallCdTime = value; }
        }

        [ProtoMember(47, IsRequired = false), DefaultValue(default(int))]
        public int eiqLevel
        {
            get { return _eiqLevel; }
            set { _eiqLevel = value; }
        }

        [ProtoMember(48, IsRequired = false), DefaultValue("")]
        public string eiqURL
        {
            get { return _eiqURL; }
            set { _eiqURL = value; }
        }

        [ProtoMember(49, IsRequired = false), DefaultValue(default(int))]
        public int talismanQualityForAutoSelect
        {
            get { return _talismanQualityForAutoSelect; }
            set { _talismanQualityForAutoSelect = value; }
        }

        [ProtoMember(50, IsRequired = false), DefaultValue(default(int))]
        public int isGM
        {
            get { return _isGM; }
            set { _isGM = value; }
        }

        /// <summary>
        /// Tag 55 with wire type 2 gives (55 &lt;&lt; 3) | 2 = 442, which needs two key bytes, 0xBA
        /// 0x03.
        /// </summary>
        [ProtoMember(55, IsRequired = false), DefaultValue("")]
        public string GSName
        {
            get { return _GSName; }
            set { _GSName = value; }
        }

        [ProtoMember(56, IsRequired = false), DefaultValue(default(long))]
        public long helpfight_cd_time
        {
            get { return _helpfight_cd_time; }
            set { _helpfight_cd_time = value; }
        }

        /// <summary>
        /// Same lazy extension slot as in the other classes; it holds tags received here that this
        /// class does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has a single optional DeviceInfo member. An instance whose deviceInfo is null, with an empty
    /// extension slot, encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSConfigInfo")]
    public class CSConfigInfo : IExtensible
    {
        private DeviceInfo _deviceInfo = null;

        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false)]
        public DeviceInfo deviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five int members, each omitted at 0. An all-zero instance is empty on the wire and decodes
    /// back to all zeros, so a sender cannot mark an explicit 0 apart from absence.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SCConfigInfo")]
    public class SCConfigInfo : IExtensible
    {
        private int _qualityLevel;
        private int _sceenPeopleLevel;
        private int _guozhanFluencyMode;
        private int _battleShowEffect;
        private int _simpleModel;

        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false), DefaultValue(default(int))]
        public int qualityLevel
        {
            get { return _qualityLevel; }
            set { _qualityLevel = value; }
        }

        [ProtoMember(2, IsRequired = false), DefaultValue(default(int))]
        public int sceenPeopleLevel
        {
            get { return _sceenPeopleLevel; }
            set { _sceenPeopleLevel = value; }
        }

        [ProtoMember(3, IsRequired = false), DefaultValue(default(int))]
        public int guozhanFluencyMode
        {
            get { return _guozhanFluencyMode; }
            set { _guozhanFluencyMode = value; }
        }

        [ProtoMember(4, IsRequired = false), DefaultValue(default(int))]
        public int battleShowEffect
        {
            get { return _battleShowEffect; }
            set { _battleShowEffect = value; }
        }

        [ProtoMember(5, IsRequired = false), DefaultValue(default(int))]
        public int simpleModel
        {
            get { return _simpleModel; }
            set { _simpleModel = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Declares no members. It encodes to zero bytes unless its extension slot holds data, so only
    /// the type chosen to decode it tells it apart from other empty messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSGetPlayerInfo")]
    public class CSGetPlayerInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Mixes nested messages, strings, one int and four repeated lists. Tags run in separate groups
    /// (1–5, 10–14, 30, 40, 50, 60, 70, 80, 90–92), and any nested message may be null after
    /// decoding.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SCGetPlayerInfo")]
    public class SCGetPlayerInfo : IExtensible
    {
        /// <summary>
        /// The nested message members below all start null and stay null unless their tags appear
        /// in the input, so check each before use.
        /// </summary>
        private InstPlayer _playerBaseInfo = null;
        private InstPlayerEconomy _playerEconomy = null;
        /// <summary>
        /// Repeated nested messages: each element is written as its own length-delimited tag-3
        /// entry in list order, and decoding adds them back in that order.
        /// </summary>
        private readonly List<InstPlayerGoods> _playerGoods = new List<InstPlayerGoods>();
        private InstHeroSkillPoint _skillPont = null;
        private InstPlayerPower _powerPoint = null;
        private InstPlayerBloodBottle _bloodBottleState = null;
        private string _specialShopStr = "";
        private InstPlayerShopData _shopData = null;
        private WorldBossData _worldbossData = null;
        private CountryWarData _CountryWarData = null;
        private string _guideUnitData = "";
        /// <summary>
        /// Like the other lists here, it is created once and only grows during a merge, so reusing
        /// an instance keeps earlier ids.
        /// </summary>
        private readonly List<int> _haveBuyVipGiftIds = new List<int>();
        private int _leftChatCountInWorld;
        private readonly List<int> _advertisementId = new List<int>();
        private HuangEnHaoDangInfo _huangEnHaoDangInfo = null;
        private BeiZhanTunLiangInfo _beiZhanTunLiangInfo = null;
        private string _month1Status = "";
        private string _month2Status = "";
        /// <summary>
        /// Tag 92, the highest in this class, is still below 2048, so its key fits in two bytes:
        /// (92 &lt;&lt; 3) | 2 = 738 gives 0xE2 0x05.
        /// </summary>
        private readonly List<DoubleActivityItem> _itemList = new List<DoubleActivityItem>();

        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false)]
        public InstPlayer playerBaseInfo
        {
            get { return _playerBaseInfo; }
            set { _playerBaseInfo = value; }
        }

        [ProtoMember(2, IsRequired = false)]
        public InstPlayerEconomy playerEconomy
        {
            get { return _playerEconomy; }
            set { _playerEconomy = value; }
        }

        /// <summary>
        /// Exposed without a setter like every list here, so callers cannot swap the list out;
        /// serialization and callers share this one instance.
        /// </summary>
        [ProtoMember(3)]
        public List<InstPlayerGoods> playerGoods
        {
            get { return _playerGoods; }
        }

        [ProtoMember(4, IsRequired = false)]
        public InstHeroSkillPoint skillPont
        {
            get { return _skillPont; }
            set { _skillPont = value; }
        }

        [ProtoMember(5, IsRequired = false)]
        public InstPlayerPower powerPoint
        {
            get { return _powerPoint; }
            set { _powerPoint = value; }
        }

        [ProtoMember(10, IsRequired = false)]
        public InstPlayerBloodBottle bloodBottleState
        {
            get { return _bloodBottleState; }
            set { _bloodBottleState = value; }
        }

        /// <summary>
        /// Strings here start as "" and are skipped while empty, so an empty value and an absent
        /// tag decode alike.
        /// </summary>
        [ProtoMember(11, IsRequired = false), DefaultValue("")]
        public string specialShopStr
        {
            get { return _specialShopStr; }
            set { _specialShopStr = value; }
        }

        [ProtoMember(12, IsRequired = false)]
        public InstPlayerShopData shopData
        {
            get { return _shopData; }
            set { _shopData = value; }
        }

        [ProtoMember(13, IsRequired = false)]
        public WorldBossData worldbossData
        {
            get { return _worldbossData; }
            set { _worldbossData = value; }
        }

        /// <summary>
        /// The property shares its name with its type, which C# allows. Inside this class, the bare
        /// name CountryWarData can refer to either one depending on context.
        /// </summary>
        [ProtoMember(14, IsRequired = false)]
        public CountryWarData CountryWarData
        {
            get { return _CountryWarData; }
            set { _CountryWarData = value; }
        }

        /// <summary>
        /// Tag 30 with wire type 2 gives (30 &lt;&lt; 3) | 2 = 242, written as 0xF2 0x01.
        /// </summary>
        [ProtoMember(30, IsRequired = false), DefaultValue("")]
        public string guideUnitData
        {
            get { return _guideUnitData; }
            set { _guideUnitData = value; }
        }

        [ProtoMember(40)]
        public List<int> haveBuyVipGiftIds
        {
            get { return _haveBuyVipGiftIds; }
        }

        /// <summary>
        /// An int at tag 50 that is skipped at 0, so a count of 0 and an absent tag both read back
        /// as 0.
        /// </summary>
        [ProtoMember(50, IsRequired = false), DefaultValue(default(int))]
        public int leftChatCountInWorld
        {
            get { return _leftChatCountInWorld; }
            set { _leftChatCountInWorld = value; }
        }

        [ProtoMember(60)]
        public List<int> advertisementId
        {
            get { return _advertisementId; }
        }

        [ProtoMember(70, IsRequired = false)]
        public HuangEnHaoDangInfo huangEnHaoDangInfo
        {
            get { return _huangEnHaoDangInfo; }
            set { _huangEnHaoDangInfo = value; }
        }

        [ProtoMember(80, IsRequired = false)]
        public BeiZhanTunLiangInfo beiZhanTunLiangInfo
        {
            get { return _beiZhanTunLiangInfo; }
            set { _beiZhanTunLiangInfo = value; }
        }

        [ProtoMember(90, IsRequired = false), DefaultValue("")]
        public string month1Status
        {
            get { return _month1Status; }
            set { _month1Status = value; }
        }

        [ProtoMember(91, IsRequired = false), DefaultValue("")]
        public string month2Status
        {
            get { return _month2Status; }
            set { _month2Status = value; }
        }

        [ProtoMember(92)]
        public List<DoubleActivityItem> itemList
        {
            get { return _itemList; }
        }

        /// <summary>
        /// Extension slot for this class, created only on demand like the others.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Another memberless message. With an empty extension slot it encodes to zero bytes, and
    /// decoding any input without declared tags yields an instance identical to a new one.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CSGetPlayerMainGrowInfo")]
    public class CSGetPlayerMainGrowInfo : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
