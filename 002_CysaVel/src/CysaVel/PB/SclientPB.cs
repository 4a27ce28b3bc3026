/*
 * Defines protobuf-net message contracts for scene traffic: leaving a scene, attack and skill
 * operations, attribute events, ping, line query and change, rebirth, riding, player-data refresh
 * and lookup, skill failures and interrupts, app background and foreground notices, move targets,
 * and arena team setup and entry. Each class only holds data. protobuf-net reads the ProtoContract
 * and ProtoMember attributes to map each property to a numbered wire field, and the only code that
 * runs is getters, setters and the extension hook. Many messages wrap types defined elsewhere,
 * such as AttackOperate, ScenePlayer or LineInfo, so encoding a message also encodes those nested
 * objects. Every class implements IExtensible, so fields it does not recognise survive a decode
 * followed by a re-encode.
 */
namespace CysaVel.PB {

    /// <summary>
    /// The ProtoContract Name is the message name protobuf-net uses for schema and type identity.
    /// The numeric tags on the members, not the C# property names, decide what goes on the wire, so
    /// renaming a property is harmless but renumbering a tag breaks compatibility with the other
    /// end.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLeaveScene")]
    public class SCLeaveScene : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for leaveResult. It starts at 0, which equals the declared DefaultValue,
        /// so an unset result is not written and decodes back as 0.
        /// </summary>
        private int _leaveResult;
        /// <summary>
        /// Storage for unknown fields captured during deserialization. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true, so messages that carry no
        /// unknown data pay nothing for it.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as string.Empty rather than null, which matches the DefaultValue("") below. A
        /// newly built message therefore reads back the same as a decoded message that omitted
        /// field 2.
        /// </summary>
        private string _errorMsg = string.Empty;
        /// <summary>
        /// TwosComplement writes the int as a plain varint. Small non-negative results take one or
        /// two bytes, but a negative value such as -1 is sign-extended to 64 bits and costs ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaveResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leaveResult
        {
            get { return _leaveResult; }
            set { _leaveResult = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errorMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string errorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }
        /// <summary>
        /// Explicit IExtensible implementation. It delegates to Extensible.GetExtensionObject,
        /// which creates extensionObject lazily through the ref parameter when createIfMissing is
        /// true and otherwise returns whatever is stored, possibly null. The same one-line hook
        /// repeats in every class below.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single-field wrapper around an AttackOperate. The operation's own fields are encoded as a
    /// nested length-prefixed message under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSceneAttackOperate")]
    public class CSSceneAttackOperate : global::ProtoBuf.IExtensible
    {
        private AttackOperate _attackOperate;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With DefaultValue(null), a null attackOperate is simply omitted, and decoding a message
        /// without tag 1 leaves the property null. Readers must check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attackOperate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AttackOperate attackOperate
        {
            get { return _attackOperate; }
            set { _attackOperate = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps one PlayerHeroStartSkillOperation under tag 1. As with the attack wrapper, a missing
    /// payload decodes as null rather than as an empty object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSScenePlayerHeroStartSkillOperation")]
    public class CSScenePlayerHeroStartSkillOperation : global::ProtoBuf.IExtensible
    {
        private PlayerHeroStartSkillOperation _skillOperation;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillOperation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerHeroStartSkillOperation skillOperation
        {
            get { return _skillOperation; }
            set { _skillOperation = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a single AttributeEventData under tag 1. The class adds no fields of its own, so all
    /// meaning sits in the nested type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAttributeEventData")]
    public class SCAttributeEventData : global::ProtoBuf.IExtensible
    {
        private AttributeEventData _attributeEventData;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attributeEventData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AttributeEventData attributeEventData
        {
            get { return _attributeEventData; }
            set { _attributeEventData = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  /// <summary>
  /// Has no fields, so it encodes to zero bytes unless extension data was captured. Only the
  /// message type itself tells the receiver anything.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPing")]
  public class CSPing : global::ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less counterpart to CSPing. Like it, an instance encodes to an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPing")]
  public class SCPing : global::ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Asks about lines for one sceneType. The value is a bare int, so valid scene types are
    /// defined outside this file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSQueryLinesInfo")]
    public class CSQueryLinesInfo : global::ProtoBuf.IExtensible
    {
        private int _sceneType;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// A sceneType of 0 equals the default and is not transmitted. The receiver cannot tell 0
        /// from "not set".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Answers with a list of LineInfo entries plus the current line number, curLine.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCQueryLinesInfo")]
    public class SCQueryLinesInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Read-only and created eagerly, so lineInfos is never null. Decoding adds parsed entries
        /// into this same list instance instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LineInfo> _lineInfos = new global::System.Collections.Generic.List<LineInfo>();
        /// <summary>
        /// Repeated field 1. Each LineInfo is written as its own tag-1 entry in list order, and an
        /// empty list writes nothing, so an empty reply is indistinguishable from an absent list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"lineInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LineInfo> lineInfos
        {
            get { return _lineInfos; }
        }

        /// <summary>
        /// Backing value for tag 2. When it holds 0 it is omitted on the wire, the same as an unset
        /// field.
        /// </summary>
        private int _curLine;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curLine
        {
            get { return _curLine; }
            set { _curLine = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Requests a switch to lineNum within sceneType. Both values are plain ints checked by neither
    /// this class nor protobuf-net.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeLine")]
    public class CSChangeLine : global::ProtoBuf.IExtensible
    {
        private int _sceneType;
        private int _lineNum;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Tag 1 mirrors the sceneType tag of CSQueryLinesInfo, so both requests identify the scene
        /// the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }
        /// <summary>
        /// A lineNum of 0 is dropped on encode and decodes back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lineNum
        {
            get { return _lineNum; }
            set { _lineNum = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to a line change, carrying a result code under the field name retsult and the line now
    /// in use.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeLine")]
    public class SCChangeLine : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field name retsult is kept as spelled. Name=@"retsult" on the member is what
        /// protobuf-net reports for tag 1.
        /// </summary>
        private int _retsult;
        private int _curLine;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The result code's meanings are not defined here. A value of 0 is indistinguishable from
        /// an unset field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retsult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retsult
        {
            get { return _retsult; }
            set { _retsult = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curLine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curLine
        {
            get { return _curLine; }
            set { _curLine = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Besides its wire fields, this class exposes const ids taken from OpDefine. Consts are not
    /// ProtoMember properties, so they never appear in the encoded bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSScenePlayerRequestReborn")]
    public class CSScenePlayerRequestReborn : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// PID is this message's id as given by OpDefine.CSScenePlayerRequestReborn.
        /// </summary>
        public const int PID = OpDefine.CSScenePlayerRequestReborn;
        /// <summary>
        /// PID_InplaceReborn takes its value from OpDefine.SCScenePlayerRequestReborn, not from the
        /// request's own id.
        /// </summary>
        public const int PID_InplaceReborn = OpDefine.SCScenePlayerRequestReborn;
        public const int PID_Save = OpDefine.SCScenePlayerRequestReborn;
        private int _rebornType;
        private int _SaveRebornType;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// rebornType under tag 1. Its allowed values are not enumerated in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rebornType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rebornType
        {
            get { return _rebornType; }
            set { _rebornType = value; }
        }
        /// <summary>
        /// Tag 2 uses the capitalised wire name SaveRebornType exactly as declared in Name. Like
        /// the other int fields, 0 is not transmitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SaveRebornType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int SaveRebornType
        {
            get { return _SaveRebornType; }
            set { _SaveRebornType = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Delivers one ScenePlayer under tag 1. A message without it decodes with scenePlayer set to
    /// null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCScenePlayerInfo")]
    public class SCScenePlayerInfo : global::ProtoBuf.IExtensible
    {
        private ScenePlayer _scenePlayer;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scenePlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ScenePlayer scenePlayer
        {
            get { return _scenePlayer; }
            set { _scenePlayer = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply carrying a SceneInfo as sceneData. When the field is absent, sceneData decodes as
    /// null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCScenePlayerRequestReborn")]
    public class SCScenePlayerRequestReborn : global::ProtoBuf.IExtensible
    {
        private SceneInfo _sceneData;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneInfo sceneData
        {
            get { return _sceneData; }
            set { _sceneData = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a RideHorseOperate under tag 1. A null operate yields an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSceneRideHorseOperate")]
    public class CSSceneRideHorseOperate : global::ProtoBuf.IExtensible
    {
        private RideHorseOperate _operate;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RideHorseOperate operate
        {
            get { return _operate; }
            set { _operate = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries reasonProtoId, an int naming which message prompted the refresh.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRefreshScenePlayerData")]
    public class CSRefreshScenePlayerData : global::ProtoBuf.IExtensible
    {
        private int _reasonProtoId;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With a reasonProtoId of 0, the field is left out entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reasonProtoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int reasonProtoId
        {
            get { return _reasonProtoId; }
            set { _reasonProtoId = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has no fields. Receiving the message type alone is the whole signal, and it encodes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRefreshScenePlayerData")]
    public class SCRefreshScenePlayerData : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Looks up a scene entity by its 64-bit guid.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetScenePlayerInfo")]
    public class CSGetScenePlayerInfo : global::ProtoBuf.IExtensible
    {
        private long _guid;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The long is written as a varint. Any positive guid fits in at most nine bytes, any
        /// negative one takes ten, and a guid of 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a type tag plus six optional payload slots, one per entity kind. Nothing in this class
    /// ties the value of type to which slot is filled, so readers pick the slot according to type
    /// and null-check it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetScenePlayerInfo")]
    public class SCGetScenePlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialised to NONE, the zero value, so an unset type is omitted when writing and reads
        /// back as NONE.
        /// </summary>
        private CysaVel.PB.SCGetScenePlayerInfo.PlayerType _type = CysaVel.PB.SCGetScenePlayerInfo.PlayerType.NONE;
        private ScenePlayer _playerData;
        private SceneMonster _monsterData;
        private SceneNpc _npcData;
        private SceneWarWeapon _weaponData;
        private SceneWarFlag _flagData;
        private SceneOtherPlayer _otherPlayer;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Enum values map one to one to wire integers through ProtoEnum. For example, MONSTER is
        /// written as varint 2, and the receiver would then look in monsterData.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PlayerType")]
        public enum PlayerType
        {
            [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
            NONE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"PLAYER", Value=1)]
            PLAYER = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"MONSTER", Value=2)]
            MONSTER = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"NPC", Value=3)]
            NPC = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"WEAPON", Value=4)]
            WEAPON = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"FLAG", Value=5)]
            FLAG = 5
        }

        /// <summary>
        /// Tag 1 holds the kind selector. Because NONE is both the DefaultValue and 0, a message
        /// whose type is NONE encodes with no type field at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CysaVel.PB.SCGetScenePlayerInfo.PlayerType.NONE)]
        public CysaVel.PB.SCGetScenePlayerInfo.PlayerType type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Tags 2 to 6 follow the PlayerType order PLAYER through FLAG. The matching slot for
        /// PLAYER (1) is tag 2, and for FLAG (5) it is tag 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ScenePlayer playerData
        {
            get { return _playerData; }
            set { _playerData = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneMonster monsterData
        {
            get { return _monsterData; }
            set { _monsterData = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"npcData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneNpc npcData
        {
            get { return _npcData; }
            set { _npcData = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weaponData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneWarWeapon weaponData
        {
            get { return _weaponData; }
            set { _weaponData = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flagData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneWarFlag flagData
        {
            get { return _flagData; }
            set { _flagData = value; }
        }
        /// <summary>
        /// Tag 7 carries a SceneOtherPlayer. It is optional and null when absent, like the other
        /// payload slots.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"otherPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SceneOtherPlayer otherPlayer
        {
            get { return _otherPlayer; }
            set { _otherPlayer = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reports a rejected skill use: which skill, its remaining cooldown and a FailReason code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPlayerSkillOperateFail")]
    public class SCPlayerSkillOperateFail : global::ProtoBuf.IExtensible
    {
        private int _skillId;
        private int _curSkillCdTime;
        /// <summary>
        /// Defaults to CD_ING, which is value 0. A failure sent with CD_ING therefore has no reason
        /// field on the wire, and the receiver still reads CD_ING.
        /// </summary>
        private CysaVel.PB.SCPlayerSkillOperateFail.FailReason _failReason = CysaVel.PB.SCPlayerSkillOperateFail.FailReason.CD_ING;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Reason codes 0 to 4 are sent as varints. For example, DATA_ERROR goes out as 3, while
        /// CD_ING is never written because it equals the default.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"FailReason")]
        public enum FailReason
        {
            [global::ProtoBuf.ProtoEnum(Name=@"CD_ING", Value=0)]
            CD_ING = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"MP_NOT_ENOUGH", Value=1)]
            MP_NOT_ENOUGH = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"ANGER_NOT_ENOUGH", Value=2)]
            ANGER_NOT_ENOUGH = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"DATA_ERROR", Value=3)]
            DATA_ERROR = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"CONT_SKILL_OVER_TIME", Value=4)]
            CONT_SKILL_OVER_TIME = 4
        }

        /// <summary>
        /// skillId is tag 1, and an id of 0 is indistinguishable from an unset field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        /// <summary>
        /// curSkillCdTime is a bare int whose unit is not stated here. A value of 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curSkillCdTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curSkillCdTime
        {
            get { return _curSkillCdTime; }
            set { _curSkillCdTime = value; }
        }
        /// <summary>
        /// DefaultValue(FailReason.CD_ING) must stay in step with the field initialiser above.
        /// Otherwise a fresh object and a decoded empty message would disagree about the reason.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"failReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(CysaVel.PB.SCPlayerSkillOperateFail.FailReason.CD_ING)]
        public CysaVel.PB.SCPlayerSkillOperateFail.FailReason failReason
        {
            get { return _failReason; }
            set { _failReason = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Batches any number of SkillInterrupt entries into one message under repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPlayerSkillInterrupt")]
    public class SCPlayerSkillInterrupt : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The list exists from construction and cannot be reassigned. Decoding appends to it, so
        /// callers add to skillInterrupt instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillInterrupt> _skillInterrupt = new global::System.Collections.Generic.List<SkillInterrupt>();
        [global::ProtoBuf.ProtoMember(1, Name=@"skillInterrupt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInterrupt> skillInterrupt
        {
            get { return _skillInterrupt; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  /// <summary>
  /// Has no fields. It encodes to an empty payload and its meaning is carried solely by the message
  /// type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAppEnterBackground")]
  public class CSAppEnterBackground : global::ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less like CSAppEnterBackground. The two differ only in the contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSAppEnterForeground")]
  public class CSAppEnterForeground : global::ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Wraps a MoveTargetOperate under tag 1. If move is not set, the message is empty and decodes
    /// with move as null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSceneMoveTarget")]
    public class CSSceneMoveTarget : global::ProtoBuf.IExtensible
    {
        private MoveTargetOperate _move;
        private ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MoveTargetOperate move
        {
            get { return _move; }
            set { _move = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries the list of BattleHero entries under repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSInitArenaTeam")]
    public class CSInitArenaTeam : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Same pattern as the other lists: the collection is eager, read-only and filled in place
        /// by the deserializer. An empty list is not encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHero> _heros = new global::System.Collections.Generic.List<BattleHero>();
        [global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHero> heros
        {
            get { return _heros; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same shape and tag as CSInitArenaTeam, so the hero list encodes identically in
    /// either message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCInitArenaTeam")]
    public class SCInitArenaTeam : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The hero list is never null. With zero heroes, the message body is empty apart from any
        /// extension data.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHero> _heros = new global::System.Collections.Generic.List<BattleHero>();
        [global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHero> heros
        {
            get { return _heros; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  /// <summary>
  /// Has no fields. Sending the message type alone carries the whole request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEnterArena")]
  public class CSEnterArena : global::ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
