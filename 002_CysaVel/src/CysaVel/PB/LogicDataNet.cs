/*
 * Declares protobuf-net message contracts for biography chapters, missions and battles, and for
 * chat, each a plain property bag with no logic of its own. Every property is bound to a numbered
 * field, and the serializer reads and writes by that number, not by property name or order. Most
 * types come in pairs whose names differ only in a CS or SC prefix; the CS side carries ids or
 * player input and the SC side carries lists and result objects. No state is shared between
 * instances. Each instance holds its own field values plus a lazily created buffer for fields it
 * does not declare.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591, 0612, 3021
namespace CysaVel.PB {
	#region Messages
	/// <summary>
	/// Holds one repeated field, tag 1. When the list is empty nothing is written at all, so an
	/// empty chapter list serializes to zero bytes and reads back as an empty, non-null list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetBiographyChapterList")]
	public class SCGetBiographyChapterList : global::ProtoBuf.IExtensible	{
		/// <summary>
		/// The list is readonly and exposed through a getter only, so protobuf-net fills it by
		/// adding items to the existing instance. Deserializing into an object that already has
		/// entries appends to them rather than replacing them, and callers that reuse an instance
		/// must Clear it first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BiographyChapter> _chapterList = new global::System.Collections.Generic.List<global::CysaVel.PB.BiographyChapter>();
		/// <summary>
		/// Tag 1 is the field's wire identity. The Name string only affects schema output, so
		/// renaming the property is harmless, but changing the number breaks compatibility with any
		/// peer still using the old one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name = @"chapterList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.BiographyChapter> chapterList { get {return _chapterList;} }

		/// <summary>
		/// Starts null and holds the raw bytes of any incoming fields whose tag this class does not
		/// declare. Those fields then survive a read-then-write round trip instead of being
		/// dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Reachable only through the IExtensible interface. With createIfMissing false it returns
		/// null until an unknown field has been read; with true it creates the buffer on first use
		/// and stores it back into extensionObject through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a single chapter id. Because 0 is the declared default, a bioChapterId of 0 is not
	/// written and the message serializes empty, indistinguishable from one where the id was never
	/// set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetBiographyMissionList")]
	public class CSGetBiographyMissionList : global::ProtoBuf.IExtensible
	{

		private int _bioChapterId = default(int);
		/// <summary>
		/// TwosComplement encodes the int as a plain varint after a one-byte key. For example, 5
		/// takes 1 byte and 300 takes 2 bytes, but any negative value is sign-extended to 64 bits
		/// and takes 10 bytes. Both sides must use the same DataFormat, because changing it changes
		/// the bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bioChapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bioChapterId
		{
			get { return _bioChapterId; }
			// The setter stores any int without checks, so range rules for ids are not enforced by
			// this type.
			set { _bioChapterId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same shape as the chapter list reply: a single repeated field at tag 1, written as one
	/// length-prefixed record per mission and omitted entirely when empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetBiographyMissionList")]
	public class SCGetBiographyMissionList : global::ProtoBuf.IExtensible	{
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BiographyMission> _missionList = new global::System.Collections.Generic.List<global::CysaVel.PB.BiographyMission>();
		[global::ProtoBuf.ProtoMember(1, Name = @"missionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.BiographyMission> missionList { get {return _missionList;} }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three optional ints at tags 1 to 3. Each is skipped when it equals 0. For example, chapter
	/// 2, mission 0 and type 1 writes only tags 1 and 3, and the reader sees bioMissionId as 0
	/// either way.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSClaimBiographyMissionReward")]
	public class CSClaimBiographyMissionReward : global::ProtoBuf.IExtensible
	{

		private int _bioChapterId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bioChapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bioChapterId
		{
			get { return _bioChapterId; }
			set { _bioChapterId = value; }
		}
		private int _bioMissionId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bioMissionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bioMissionId
		{
			get { return _bioMissionId; }
			set { _bioMissionId = value; }
		}
		/// <summary>
		/// The type field is an open int rather than an enum, so any value, including negatives, is
		/// carried through unchanged.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines a reward list with an updated chapter and mission. singleObject is declared first
	/// but has tag 3, and protobuf-net writes fields in ascending tag order, so the wire order is
	/// chapter, mission, singleObject.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCClaimBiographyMissionReward")]
	public class SCClaimBiographyMissionReward : global::ProtoBuf.IExtensible	{
		/// <summary>
		/// Repeated SingleObject entries under tag 3. An empty list writes nothing, and reading
		/// appends to the existing list, as with the other readonly lists here.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _singleObject = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
		[global::ProtoBuf.ProtoMember(3, Name = @"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> singleObject { get {return _singleObject;} }

		/// <summary>
		/// Defaults to null and is skipped when null, so readers must null-check it. A nested
		/// chapter that is present but has no fields still arrives as a non-null, all-default
		/// instance, which differs from an absent one.
		/// </summary>
		private global::CysaVel.PB.BiographyChapter _chapter = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.BiographyChapter chapter
		{
			get { return _chapter; }
			set { _chapter = value; }
		}
		/// <summary>
		/// Same null-default rule as chapter: tag 2 is omitted when null, and after reading it is
		/// null unless the sender included a mission record.
		/// </summary>
		private global::CysaVel.PB.BiographyMission _mission = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"mission", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.BiographyMission mission
		{
			get { return _mission; }
			set { _mission = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the fubenId. As with the other int fields, a value of 0 produces an empty
	/// message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSBeginBiographiesBattle")]
	public class CSBeginBiographiesBattle : global::ProtoBuf.IExtensible
	{

		private int _fubenId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fubenId
		{
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Groups a drop list with two seeds and a flag. The string seed and the two long seeds are
	/// independent fields; nothing here keeps them in step or checks one against another.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBeginBiographiesBattle")]
	public class SCBeginBiographiesBattle : global::ProtoBuf.IExtensible	{
		/// <summary>
		/// Repeated FubenDropInfo records under tag 1, appended on read and omitted when empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> _drops = new global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo>();
		[global::ProtoBuf.ProtoMember(1, Name = @"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> drops { get {return _drops;} }

		/// <summary>
		/// Starts as the empty string and is skipped when equal to it, so an empty seed is never on
		/// the wire. When present it is written as a length-prefixed UTF-8 string under tag 2.
		/// </summary>
		private string _seed = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		/// <summary>
		/// Written as a varint under tag 3. For example, a seed of 1,000,000 takes 3 bytes, a
		/// negative seed takes 10, and a seed of 0 is not written at all, so it reads the same as
		/// an absent one.
		/// </summary>
		private long _battleRandomSeed = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"battleRandomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long battleRandomSeed
		{
			get { return _battleRandomSeed; }
			set { _battleRandomSeed = value; }
		}
		/// <summary>
		/// Separate tag 4 with the same encoding and the same zero-omission rule as
		/// battleRandomSeed.
		/// </summary>
		private long _displayRandomSeed = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"displayRandomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long displayRandomSeed
		{
			get { return _displayRandomSeed; }
			set { _displayRandomSeed = value; }
		}
		/// <summary>
		/// A false value is the default and is not written. A true value costs two bytes: the key
		/// and a single 1.
		/// </summary>
		private bool _checkBattle = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"checkBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool checkBattle
		{
			get { return _checkBattle; }
			set { _checkBattle = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Mixes two repeated fields (tags 3 and 4) with scalar and nested fields (tags 1, 2 and 5 to
	/// 8). Declaration order does not matter; output follows tag numbers 1 through 8.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEndBiographiesBattle")]
	public class CSEndBiographiesBattle : global::ProtoBuf.IExtensible	{
		/// <summary>
		/// Repeated BattleHero records under tag 3. Reading appends, and an empty list sends
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _battleHeros = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
		[global::ProtoBuf.ProtoMember(3, Name = @"battleHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> battleHeros { get {return _battleHeros;} }

		/// <summary>
		/// Repeated SkillRelease records under tag 4, handled the same way as battleHeros.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease> _heroSkillRelease = new global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease>();
		[global::ProtoBuf.ProtoMember(4, Name = @"heroSkillRelease", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease> heroSkillRelease { get {return _heroSkillRelease;} }

		/// <summary>
		/// Uses tag 1 and the same int encoding as fubenId in CSBeginBiographiesBattle. The two are
		/// still separate message types, and nothing here links their values.
		/// </summary>
		private int _fubenId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fubenId
		{
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		/// <summary>
		/// Has the same name and type as the seed field in SCBeginBiographiesBattle but lives at
		/// tag 2 of this message. Copying between them is left to the caller, and an empty string
		/// is omitted.
		/// </summary>
		private string _seed = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string seed
		{
			get { return _seed; }
			set { _seed = value; }
		}
		/// <summary>
		/// A nested message that defaults to null and is skipped when null. After reading, it is
		/// non-null only if tag 5 was present.
		/// </summary>
		private global::CysaVel.PB.BattleUserInput _battleUserInput = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"battleUserInput", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.BattleUserInput battleUserInput
		{
			get { return _battleUserInput; }
			set { _battleUserInput = value; }
		}
		/// <summary>
		/// false is the default and is omitted, so a reported loss and a missing field decode
		/// identically.
		/// </summary>
		private bool _isWin = default(bool);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		/// <summary>
		/// Any int is carried as is, and 0 is omitted. For example, star 3 writes two bytes under
		/// tag 7.
		/// </summary>
		private int _star = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// A nested check payload at tag 8. It is null unless sent, and readers must null-check it
		/// before use.
		/// </summary>
		private global::CysaVel.PB.FubenBattleCheckData _checkData = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"checkData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.FubenBattleCheckData checkData
		{
			get { return _checkData; }
			set { _checkData = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns drops, hero skill data, the win flag and updated mission and chapter objects. The
	/// two nested objects are optional and may each be null after reading.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEndBiographiesBattle")]
	public class SCEndBiographiesBattle : global::ProtoBuf.IExtensible	{
		/// <summary>
		/// Repeated drop records under tag 1, the same element type as in
		/// SCBeginBiographiesBattle.drops.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> _drops = new global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo>();
		[global::ProtoBuf.ProtoMember(1, Name = @"drops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.FubenDropInfo> drops { get {return _drops;} }

		/// <summary>
		/// Repeated HeroAndSkills records under tag 2, appended on read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills> _heroAndSkills = new global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills>();
		[global::ProtoBuf.ProtoMember(2, Name = @"heroAndSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.HeroAndSkills> heroAndSkills { get {return _heroAndSkills;} }

		private bool _isWin = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		private global::CysaVel.PB.BiographyMission _biographyMission = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"biographyMission", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.BiographyMission biographyMission
		{
			get { return _biographyMission; }
			set { _biographyMission = value; }
		}
		/// <summary>
		/// Only tag 5 matters on the wire. The lowercase Name string affects schema output alone,
		/// so property casing can change freely as long as the tag stays 5.
		/// </summary>
		private global::CysaVel.PB.BiographyChapter _biographychapter = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"biographychapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.BiographyChapter biographychapter
		{
			get { return _biographychapter; }
			set { _biographychapter = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Six optional fields, none required. isVoice is a plain flag, and nothing in this class ties
	/// it to chatVoiceInfo being set, so either can arrive without the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChatSend")]
	public class CSChatSend : global::ProtoBuf.IExtensible
	{

		private int _sendChannel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sendChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendChannel
		{
			get { return _sendChannel; }
			set { _sendChannel = value; }
		}
		/// <summary>
		/// The message text as a length-prefixed UTF-8 string under tag 2. An empty string is not
		/// written.
		/// </summary>
		private string _sendContent = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sendContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sendContent
		{
			get { return _sendContent; }
			set { _sendContent = value; }
		}
		/// <summary>
		/// Both ids are long varints. For example, a target id of 0 and a teamId of 0 are omitted,
		/// and a negative id costs 10 bytes.
		/// </summary>
		private long _sendTargetId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sendTargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sendTargetId
		{
			get { return _sendTargetId; }
			set { _sendTargetId = value; }
		}
		private long _teamId = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private bool _isVoice = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isVoice
		{
			get { return _isVoice; }
			set { _isVoice = value; }
		}
		/// <summary>
		/// Nested voice payload under tag 6. It defaults to null and is omitted when null.
		/// </summary>
		private global::CysaVel.PB.ChatVoiceInfo _chatVoiceInfo = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"chatVoiceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.ChatVoiceInfo chatVoiceInfo
		{
			get { return _chatVoiceInfo; }
			set { _chatVoiceInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Shares field names with CSChatSend but not tag numbers: sendContent is tag 1 here and tag 2
	/// there, and sendChannel is 2 here and 1 there. Bytes of one type therefore cannot be read as
	/// the other, since tag 1 would switch between a string and an int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChatSend")]
	public class SCChatSend : global::ProtoBuf.IExtensible
	{

		private string _sendContent = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sendContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sendContent
		{
			get { return _sendContent; }
			set { _sendContent = value; }
		}
		private int _sendChannel = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sendChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendChannel
		{
			get { return _sendChannel; }
			set { _sendChannel = value; }
		}
		private bool _isVoice = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isVoice
		{
			get { return _isVoice; }
			set { _isVoice = value; }
		}
		private global::CysaVel.PB.ChatVoiceInfo _chatVoiceInfo = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"chatVoiceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.ChatVoiceInfo chatVoiceInfo
		{
			get { return _chatVoiceInfo; }
			set { _chatVoiceInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps a single ChatInfo under tag 1. An empty push decodes with chatInfo null, so handlers
	/// must check it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChatPush")]
	public class SCChatPush : global::ProtoBuf.IExtensible	{
		private global::CysaVel.PB.ChatInfo _chatInfo = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.ChatInfo chatInfo
		{
			get { return _chatInfo; }
			set { _chatInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sixteen optional fields describing one broadcast message and its sender. Nested team,
	/// recruit and voice objects are each null unless sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChatBroadcast")]
	public class SCChatBroadcast : global::ProtoBuf.IExtensible
	{

		private int _sendChannel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sendChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendChannel
		{
			get { return _sendChannel; }
			set { _sendChannel = value; }
		}
		private string _sendContent = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sendContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sendContent
		{
			get { return _sendContent; }
			set { _sendContent = value; }
		}
		private long _sendTargetId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sendTargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sendTargetId
		{
			get { return _sendTargetId; }
			set { _sendTargetId = value; }
		}
		private int _country = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int country
		{
			get { return _country; }
			set { _country = value; }
		}
		private int _serverId = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int serverId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}
		/// <summary>
		/// Sender details as a nested message. It is null when absent, and a present but empty
		/// record yields a default instance.
		/// </summary>
		private global::CysaVel.PB.PlayerSimpleInfo _senderInfo = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"senderInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.PlayerSimpleInfo senderInfo
		{
			get { return _senderInfo; }
			set { _senderInfo = value; }
		}
		/// <summary>
		/// isPrompt, isHongbao, isQiecuo and isGM are ints rather than bools, so values other than
		/// 0 and 1 round-trip unchanged. For example, 2 reads back as 2, while 0 is omitted.
		/// </summary>
		private int _isPrompt = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"isPrompt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isPrompt
		{
			get { return _isPrompt; }
			set { _isPrompt = value; }
		}
		private global::CysaVel.PB.SceneTeamInfo _teamInfo = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.SceneTeamInfo teamInfo
		{
			get { return _teamInfo; }
			set { _teamInfo = value; }
		}
		private global::CysaVel.PB.SceneFactionRecruitInfo _factionRecruitInfo = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"factionRecruitInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.SceneFactionRecruitInfo factionRecruitInfo
		{
			get { return _factionRecruitInfo; }
			set { _factionRecruitInfo = value; }
		}
		/// <summary>
		/// String id under tag 10, with the same name and type as the chatId in CSChatTousu, where
		/// it is tag 1. An empty id is not written.
		/// </summary>
		private string _chatId = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"chatId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatId
		{
			get { return _chatId; }
			set { _chatId = value; }
		}
		private int _isHongbao = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"isHongbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isHongbao
		{
			get { return _isHongbao; }
			set { _isHongbao = value; }
		}
		private bool _isVoice = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isVoice
		{
			get { return _isVoice; }
			set { _isVoice = value; }
		}
		private global::CysaVel.PB.ChatVoiceInfo _chatVoiceInfo = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"chatVoiceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::CysaVel.PB.ChatVoiceInfo chatVoiceInfo
		{
			get { return _chatVoiceInfo; }
			set { _chatVoiceInfo = value; }
		}
		private int _isQiecuo = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"isQiecuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isQiecuo
		{
			get { return _isQiecuo; }
			set { _isQiecuo = value; }
		}
		private int _isGM = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"isGM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isGM
		{
			get { return _isGM; }
			set { _isGM = value; }
		}
		private string _GSName = "";
		/// <summary>
		/// Tags 1 to 15 fit in a one-byte key, but the key for tag 16 is (16 &lt;&lt; 3) = 128,
		/// which needs two varint bytes. This field therefore costs one extra byte whenever it is
		/// non-empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"GSName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string GSName
		{
			get { return _GSName; }
			set { _GSName = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three optional filters: channel, playerId and teamId. Any of them left at 0 is omitted, so
	/// the reader cannot tell 0 from unset.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChatList")]
	public class CSChatList : global::ProtoBuf.IExtensible
	{

		private int _channel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private long _teamId = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long teamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Repeated ChatInfo under tag 1, the same element type SCChatPush carries singly. An empty
	/// reply serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChatList")]
	public class SCChatList : global::ProtoBuf.IExtensible	{
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ChatInfo> _chatInfoList = new global::System.Collections.Generic.List<global::CysaVel.PB.ChatInfo>();
		[global::ProtoBuf.ProtoMember(1, Name = @"chatInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ChatInfo> chatInfoList { get {return _chatInfoList;} }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries one string id. An empty chatId is omitted, giving an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChatTousu")]
	public class CSChatTousu : global::ProtoBuf.IExtensible
	{

		private string _chatId = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chatId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatId
		{
			get { return _chatId; }
			set { _chatId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A false succeed is the default and is not written, so a failure reply is zero bytes and
	/// reads the same as a reply with no fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChatTousu")]
	public class SCChatTousu : global::ProtoBuf.IExtensible	{
		private bool _succeed = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"succeed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool succeed
		{
			get { return _succeed; }
			set { _succeed = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a single channel int. A channel of 0 writes nothing, while channel 1 writes two bytes
	/// under tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetHongbaoList")]
	public class CSGetHongbaoList : global::ProtoBuf.IExtensible
	{

		private int _channel = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

}
