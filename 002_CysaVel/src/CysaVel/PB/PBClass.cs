/*
 * Declares protobuf-net message contracts for entities placed in a scene and for a single movement
 * step, so they can be turned into protobuf bytes and read back. Other players, robot players,
 * scene monsters, copy monsters and NPCs each start with a nested ScenePosition under tag 1 and a
 * long guid under tag 2. The two monster kinds also carry a list of HeroBuff messages, and
 * MoveOperate names its mover by guid along with planar coordinates and times. The classes only
 * store fields: the serializer reads the ProtoMember tags and data formats to lay out the wire
 * bytes. Each class also keeps any fields it does not declare in a lazily created extension
 * buffer, so those fields survive a read-then-write round trip.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
	/// <summary>
	/// Holds another player's state in the scene under twenty-three tagged members. A member whose
	/// value equals its DefaultValue is left out of the output, so a fresh instance with nothing
	/// set serializes to an empty message. A reader that finds no tag keeps the field at its C#
	/// default, which is that same value, so leaving it out loses nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneOtherPlayer")]
	public class SceneOtherPlayer : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Starts null. A null position writes nothing for tag 1, so reading a message without that
		/// tag leaves pos null.
		/// </summary>
		private CysaVel.PB.ScenePosition _pos;
		/// <summary>
		/// DataFormat.Default on a message-typed member writes the ScenePosition as a
		/// length-prefixed nested message under field 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.ScenePosition pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		/// <summary>
		/// Any long is valid, including zero and negative values.
		/// </summary>
		private long _guid;
		/// <summary>
		/// TwosComplement stores the long as a plain varint. Small positive ids take one or two
		/// bytes, but a negative guid is sign-extended and always costs ten bytes. A guid of 0
		/// equals the default and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _camp;
		/// <summary>
		/// Camp 0 equals the DefaultValue and is never written, so a receiver cannot tell camp 0
		/// from a missing field. A negative camp is widened to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		private long _seed;
		/// <summary>
		/// Stored as a varint long under tag 4, in the same position and format that
		/// SceneRobotPlayer uses.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		private CysaVel.PB.InstPlayer _instPlayers;
		/// <summary>
		/// Holds a single InstPlayer message, not a list. It is written length-prefixed under tag 5
		/// only when non-null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"instPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.InstPlayer instPlayers
		{
			get { return _instPlayers; }
			set { _instPlayers = value; }
		}
		private int _heroId;
		/// <summary>
		/// Tags 6 to 12 are the same number, type and format in SceneRobotPlayer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _heroLevel;
		/// <summary>
		/// The key for field 7 with varint wire type is one byte: (7 &lt;&lt; 3) | 0 = 0x38. A
		/// level of 300 then follows as two bytes, 0xAC 0x02, because 300 needs nine bits and each
		/// varint byte carries seven.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLevel
		{
			get { return _heroLevel; }
			set { _heroLevel = value; }
		}
		private int _custumeId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"custumeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int custumeId
		{
			get { return _custumeId; }
			set { _custumeId = value; }
		}
		private bool _isShowCustume;
		/// <summary>
		/// Bools go out as a varint 0 or 1. Only true is ever written, because false equals the
		/// default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isShowCustume", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isShowCustume
		{
			get { return _isShowCustume; }
			set { _isShowCustume = value; }
		}
		private int _qualityId;
		/// <summary>
		/// Tag 10 here carries the same int as SceneRobotPlayer's qulity. Only the number and type
		/// matter on the wire, not the name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"qualityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int qualityId
		{
			get { return _qualityId; }
			set { _qualityId = value; }
		}
		private bool _isUseRide;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"isUseRide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isUseRide
		{
			get { return _isUseRide; }
			set { _isUseRide = value; }
		}
		private bool _isRide;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isRide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isRide
		{
			get { return _isRide; }
			set { _isRide = value; }
		}
		/// <summary>
		/// Created once and exposed without a setter. protobuf-net fills it by adding items, so
		/// deserializing onto an instance that already holds ids appends to them instead of
		/// replacing them.
		/// </summary>
		private readonly List<int> _heroEquipIds = new List<int>();
		/// <summary>
		/// Not marked IsPacked, so each id is written as its own field-13 key followed by a varint.
		/// Three ids take three keys, and an empty list writes nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, Name=@"heroEquipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> heroEquipIds
		{
			get { return _heroEquipIds; }
		}

		private CysaVel.PB.HeroProp _heroProp;
		/// <summary>
		/// Nested message under tag 14. When it is null, a reader sees no tag and heroProp stays
		/// null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"heroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.HeroProp heroProp
		{
			get { return _heroProp; }
			set { _heroProp = value; }
		}
		private float _spareHP;
		/// <summary>
		/// FixedSize writes the float as four little-endian bytes with wire type 5. The key for
		/// field 15 is (15 &lt;&lt; 3) | 5 = 125, which still fits in a single byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMp;
		/// <summary>
		/// From field 16 onward the key no longer fits in one byte. (16 &lt;&lt; 3) | 5 = 133 needs
		/// a two-byte varint, so each member from here down costs an extra key byte whenever it is
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"spareMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMp
		{
			get { return _spareMp; }
			set { _spareMp = value; }
		}
		private float _spareAnger;
		/// <summary>
		/// Same fixed four-byte float layout as spareHP and spareMp. A value of exactly 0 is
		/// omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private bool _isDead;
		/// <summary>
		/// Tag 18 is the last tag SceneOtherPlayer shares with SceneRobotPlayer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isDead
		{
			get { return _isDead; }
			set { _isDead = value; }
		}
		private bool _isAllTeamDead;
		/// <summary>
		/// Tags 19 to 23 exist only in this contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"isAllTeamDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isAllTeamDead
		{
			get { return _isAllTeamDead; }
			set { _isAllTeamDead = value; }
		}
		private bool _showTransfer;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"showTransfer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool showTransfer
		{
			get { return _showTransfer; }
			set { _showTransfer = value; }
		}
		private bool _isHaveKey;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"isHaveKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isHaveKey
		{
			get { return _isHaveKey; }
			set { _isHaveKey = value; }
		}
		private bool _canBeAttack;
		/// <summary>
		/// Written only when true. A receiver that gets no tag 22 reads false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"canBeAttack", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool canBeAttack
		{
			get { return _canBeAttack; }
			set { _canBeAttack = value; }
		}
		private bool _isReadingProgressbar;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"isReadingProgressbar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isReadingProgressbar
		{
			get { return _isReadingProgressbar; }
			set { _isReadingProgressbar = value; }
		}
		/// <summary>
		/// Buffer for fields whose tags this contract does not declare. It stays null until
		/// something calls GetExtensionObject with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it can only be reached through an IExtensible
		/// reference. It delegates to Extensible.GetExtensionObject, which creates the buffer into
		/// the ref field when asked; otherwise it returns what is already there, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Shares its first eighteen tags, types and formats with SceneOtherPlayer, so bytes written by
	/// either can be parsed as the other. Tags 19 to 23 of a SceneOtherPlayer land in this class's
	/// extension buffer instead of being dropped, and re-serializing writes them back out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneRobotPlayer")]
	public class SceneRobotPlayer : global::ProtoBuf.IExtensible {
		/// <summary>
		/// Null unless set. Nothing is written for tag 1 while it stays null.
		/// </summary>
		private CysaVel.PB.ScenePosition _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.ScenePosition pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private long _guid;
		/// <summary>
		/// Varint long. A negative value takes ten bytes and zero is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _camp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int camp
		{
			get { return _camp; }
			set { _camp = value; }
		}
		private long _seed;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		private CysaVel.PB.InstPlayer _instPlayers;
		/// <summary>
		/// Single nested message under tag 5, written only when non-null, as in SceneOtherPlayer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"instPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.InstPlayer instPlayers
		{
			get { return _instPlayers; }
			set { _instPlayers = value; }
		}
		private int _heroId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _heroLevel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLevel
		{
			get { return _heroLevel; }
			set { _heroLevel = value; }
		}
		private int _custumeId;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"custumeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int custumeId
		{
			get { return _custumeId; }
			set { _custumeId = value; }
		}
		private bool _isShowCustume;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isShowCustume", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isShowCustume
		{
			get { return _isShowCustume; }
			set { _isShowCustume = value; }
		}
		private int _qulity;
		/// <summary>
		/// Same tag 10 and int format as SceneOtherPlayer.qualityId, so values carry across between
		/// the two contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"qulity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int qulity
		{
			get { return _qulity; }
			set { _qulity = value; }
		}
		private bool _isUseRide;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"isUseRide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isUseRide
		{
			get { return _isUseRide; }
			set { _isUseRide = value; }
		}
		private bool _isRide;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isRide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isRide
		{
			get { return _isRide; }
			set { _isRide = value; }
		}
		/// <summary>
		/// Getter-only list that deserialization appends to. Its unpacked layout matches
		/// SceneOtherPlayer.heroEquipIds, with one key per element.
		/// </summary>
		private readonly List<int> _heroEquipIds = new List<int>();
		[global::ProtoBuf.ProtoMember(13, Name=@"heroEquipIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> heroEquipIds
		{
			get { return _heroEquipIds; }
		}

		private CysaVel.PB.HeroProp _heroProp;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"heroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.HeroProp heroProp
		{
			get { return _heroProp; }
			set { _heroProp = value; }
		}
		private float _spareHP;
		/// <summary>
		/// Four fixed bytes under tag 15. The layout is identical to SceneOtherPlayer, so HP values
		/// round-trip between the two contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMp;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"spareMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMp
		{
			get { return _spareMp; }
			set { _spareMp = value; }
		}
		private float _spareAnger;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private bool _isDead;
		/// <summary>
		/// Highest tag this contract declares. Anything above 18 goes to the extension buffer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isDead
		{
			get { return _isDead; }
			set { _isDead = value; }
		}
		/// <summary>
		/// Lazily created holder for undeclared fields. It is what keeps SceneOtherPlayer's extra
		/// flags intact when that data is read through this contract.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Holds a scene monster's state. Tags 1 to 9 match CopyMonster in type and format, but tag 10
	/// is a string here and a float there, and maxHp sits at tag 12 here but tag 10 there, so the
	/// two contracts cannot read each other's bytes past tag 9.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneMonster")]
	public class SceneMonster : global::ProtoBuf.IExtensible {
		private CysaVel.PB.ScenePosition _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.ScenePosition pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private long _guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _scene_enemyID;
		/// <summary>
		/// Int id under tag 3. Zero equals the default and is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scene_enemyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int scene_enemyID
		{
			get { return _scene_enemyID; }
			set { _scene_enemyID = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private float _spareHP;
		/// <summary>
		/// HP, MP and anger occupy tags 5 to 7 here, whereas the player contracts put them at 15 to
		/// 17, so the same value has different keys in each contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"spareMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMp
		{
			get { return _spareMp; }
			set { _spareMp = value; }
		}
		private float _spareAnger;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private long _seed;
		/// <summary>
		/// Seed is tag 8 here but tag 4 in the player contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		/// <summary>
		/// Getter-only list, so deserializing onto a populated instance appends buffs. Each
		/// HeroBuff is written as its own length-prefixed nested message under tag 9, in list
		/// order, and an empty list writes nothing.
		/// </summary>
		private readonly List<CysaVel.PB.HeroBuff> _heroBuffs = new List<CysaVel.PB.HeroBuff>();
		[global::ProtoBuf.ProtoMember(9, Name=@"heroBuffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CysaVel.PB.HeroBuff> heroBuffs
		{
			get { return _heroBuffs; }
		}
	
		/// <summary>
		/// Initialized to the empty string to match the DefaultValue. An empty name is therefore
		/// not written, and a reader that gets no tag 10 sees an empty string rather than null.
		/// </summary>
		private string _belongPlayerName = "";
		/// <summary>
		/// Strings go out as UTF-8 bytes behind a length prefix.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"belongPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string belongPlayerName
		{
			get { return _belongPlayerName; }
			set { _belongPlayerName = value; }
		}
		private long _belongGuid;
		/// <summary>
		/// Varint long under tag 11. A value of 0 is omitted, the same as any other default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"belongGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long belongGuid
		{
			get { return _belongGuid; }
			set { _belongGuid = value; }
		}
		private float _maxHp;
		/// <summary>
		/// Fixed four-byte float under tag 12. It is independent of spareHP, and nothing here keeps
		/// the two consistent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Monster contract that shares tags 1 to 9 with SceneMonster. It has no belonging fields and
	/// puts maxHp at tag 10.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CopyMonster")]
	public class CopyMonster : global::ProtoBuf.IExtensible {
		private CysaVel.PB.ScenePosition _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.ScenePosition pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private long _guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _copyEnemyID;
		/// <summary>
		/// Int id under tag 3, the same slot that SceneMonster uses for scene_enemyID.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"copyEnemyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int copyEnemyID
		{
			get { return _copyEnemyID; }
			set { _copyEnemyID = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private float _spareHP;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareHP
		{
			get { return _spareHP; }
			set { _spareHP = value; }
		}
		private float _spareMp;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"spareMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareMp
		{
			get { return _spareMp; }
			set { _spareMp = value; }
		}
		private float _spareAnger;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float spareAnger
		{
			get { return _spareAnger; }
			set { _spareAnger = value; }
		}
		private long _seed;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		/// <summary>
		/// Same appending, unpacked list behaviour as SceneMonster.heroBuffs, under the same tag 9.
		/// </summary>
		private readonly List<CysaVel.PB.HeroBuff> _heroBuffs = new List<CysaVel.PB.HeroBuff>();
		[global::ProtoBuf.ProtoMember(9, Name=@"heroBuffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CysaVel.PB.HeroBuff> heroBuffs
		{
			get { return _heroBuffs; }
		}
	
		private float _maxHp;
		/// <summary>
		/// Tag 10 here is a fixed32 float. SceneMonster uses tag 10 for a string, so a SceneMonster
		/// reader fed these bytes would hit a wire-type mismatch on that tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float maxHp
		{
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Smallest of the scene entities: position, guid, NPC id and level. All four tags fit in
	/// one-byte keys.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneNpc")]
	public class SceneNpc : global::ProtoBuf.IExtensible {
		private CysaVel.PB.ScenePosition _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CysaVel.PB.ScenePosition pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private long _guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _scene_npcID;
		/// <summary>
		/// Int id under tag 3, in the same slot the monster contracts use for their enemy ids.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scene_npcID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int scene_npcID
		{
			get { return _scene_npcID; }
			set { _scene_npcID = value; }
		}
		private int _level;
		/// <summary>
		/// Level 0 equals the default and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Element type of the buff lists in SceneMonster and CopyMonster. Each entry is a standalone
	/// message with its own extension buffer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroBuff")]
	public class HeroBuff : global::ProtoBuf.IExtensible {
		private int _buffId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffId
		{
			get { return _buffId; }
			set { _buffId = value; }
		}
		private float _endTime;
		/// <summary>
		/// Float written as four fixed bytes. The time fields in MoveOperate use varint longs
		/// instead, so the two are not in the same representation.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float endTime
		{
			get { return _endTime; }
			set { _endTime = value; }
		}
		private int _buffLevel;
		/// <summary>
		/// Int level under tag 3. A level of 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buffLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffLevel
		{
			get { return _buffLevel; }
			set { _buffLevel = value; }
		}
		private long _guid;
		/// <summary>
		/// Varint long under tag 4. A negative guid costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// Describes one movement step for the entity whose guid it carries. The position and both
	/// direction vectors have only x and z components, and the three time values are longs written
	/// as varints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoveOperate")]
	public class MoveOperate : global::ProtoBuf.IExtensible {
		private long _guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private float _nextPosX;
		/// <summary>
		/// Next X coordinate as a fixed four-byte float. Together with nextPosZ it gives the target
		/// point in the plane.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float nextPosX
		{
			get { return _nextPosX; }
			set { _nextPosX = value; }
		}
		private float _nextPosZ;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextPosZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float nextPosZ
		{
			get { return _nextPosZ; }
			set { _nextPosZ = value; }
		}
		private long _time;
		/// <summary>
		/// Varint long. Larger values take more bytes, up to ten for any negative number.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private float _targetDirx;
		/// <summary>
		/// Target direction's x component. With targetDirz it forms a planar vector, and this class
		/// neither normalizes nor checks its length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetDirx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float targetDirx
		{
			get { return _targetDirx; }
			set { _targetDirx = value; }
		}
		private float _targetDirz;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetDirz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float targetDirz
		{
			get { return _targetDirz; }
			set { _targetDirz = value; }
		}
		private float _moveDirx;
		/// <summary>
		/// Movement direction, stored separately from the target direction under tags 7 and 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"moveDirx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float moveDirx
		{
			get { return _moveDirx; }
			set { _moveDirx = value; }
		}
		private float _moveDirz;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"moveDirz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float moveDirz
		{
			get { return _moveDirz; }
			set { _moveDirz = value; }
		}
		private long _moveStartTime;
		/// <summary>
		/// Start and end times are separate varint longs. The class stores them as given, so any
		/// ordering between them is up to the code that fills them in.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"moveStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long moveStartTime
		{
			get { return _moveStartTime; }
			set { _moveStartTime = value; }
		}
		private long _moveEndTime;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"moveEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long moveEndTime
		{
			get { return _moveEndTime; }
			set { _moveEndTime = value; }
		}
		/// <summary>
		/// Same lazily created buffer as the other contracts. It keeps tags above 10 that this
		/// class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
