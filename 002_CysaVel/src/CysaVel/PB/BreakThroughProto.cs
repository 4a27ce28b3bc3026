/*
 * Defines protobuf-net message contracts for the BreakThrough feature. Each class only holds data,
 * and its ProtoMember tags fix the field numbers used on the wire. Classes pair up by name: a
 * CS-prefixed class and an SC-prefixed class share each suffix, except CSBreakThroughSweepState,
 * which has no SC counterpart here. Scalar fields are optional, and protobuf-net leaves their
 * zero, false or null defaults off the wire. Repeated fields are get-only lists that are filled in
 * place when a message is read. Every class keeps an extension object, so fields with unrecognised
 * tags survive a read and are written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	/// <summary>
	/// Has no ProtoMember fields, so an instance serialises to zero bytes unless unknown fields
	/// were captured in its extension object during an earlier read.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughGetRewardLevel")]
	public class CSBreakThroughGetRewardLevel : IExtensible
	{
		/// <summary>
		/// Backing store for unknown fields. It stays null until protobuf-net or a caller asks for
		/// it with createIfMissing set, so a message that never meets an unknown tag carries no
		/// extension buffer.
		/// </summary>
		private IExtension extensionObject;

		public CSBreakThroughGetRewardLevel() {
		}

		/// <summary>
		/// Explicit interface member used by protobuf-net. It passes the field by reference to
		/// Extensible.GetExtensionObject, which creates the buffer on demand when createIfMissing
		/// is true and otherwise returns whatever is stored, possibly null. Being explicit, it is
		/// reachable only through an IExtensible reference.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wire order follows tag numbers, not declaration order, so randRewardCount (tag 1) is written
	/// before rewards (tag 2) even though rewards is declared first.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughGetRewardLevel")]
	public class SCBreakThroughGetRewardLevel : IExtensible
	{
		public SCBreakThroughGetRewardLevel() {
		}
		
		/// <summary>
		/// A get-only list created once per instance. protobuf-net appends decoded elements to it
		/// rather than replacing it, so reading into an instance that already holds rewards adds to
		/// them. Callers fill it with Add, not assignment. An empty list writes nothing.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.SingleObject> _rewards = new System.Collections.Generic.List<CysaVel.PB.SingleObject>();
		[ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SingleObject> rewards
		{
			get { return _rewards; }
		}
		
		/// <summary>
		/// With IsRequired false and a default of 0, a value of 0 is not written. A reader
		/// therefore cannot tell zero apart from an absent field, because both read back as 0.
		/// </summary>
		private int _randRewardCount = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"randRewardCount", DataFormat = DataFormat.TwosComplement)]
		public int randRewardCount
		{
			get { return _randRewardCount; }
			set { _randRewardCount = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tag 1 carries the team list and tag 2 carries selectId. Both are optional on the wire, so a
	/// message with an empty team and selectId 0 serialises to nothing.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughBreakPlayerEnemyLevel")]
	public class CSBreakThroughBreakPlayerEnemyLevel : IExtensible
	{
		public CSBreakThroughBreakPlayerEnemyLevel() {
		}
		
		/// <summary>
		/// Building a message means calling myTeam.Add for each hero, because the property has no
		/// setter; decoded heroes are appended in the order they were written.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.BattleHero> _myTeam = new System.Collections.Generic.List<CysaVel.PB.BattleHero>();
		[ProtoMember(1, Name = @"myTeam", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.BattleHero> myTeam
		{
			get { return _myTeam; }
		}
		
		/// <summary>
		/// TwosComplement encodes as a plain varint. Small non-negative values take one or two
		/// bytes, but any negative long, such as -1, takes ten bytes because the sign bits fill the
		/// full 64-bit width.
		/// </summary>
		private long _selectId = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name = @"selectId", DataFormat = DataFormat.TwosComplement)]
		public long selectId
		{
			get { return _selectId; }
			set { _selectId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Uses the same tags and field shapes as SCBreakThroughBreakMonsterLevel except at tag 1,
	/// which holds enemyInfos here and monsters there. Code that copies between the two must map
	/// that list separately.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughBreakPlayerEnemyLevel")]
	public class SCBreakThroughBreakPlayerEnemyLevel : IExtensible
	{
		public SCBreakThroughBreakPlayerEnemyLevel() {
		}
		
		/// <summary>
		/// Elements come back in the order they were written, and an empty list leaves tag 1 off
		/// the wire entirely.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.BreakThroughEnemyInfo> _enemyInfos = new System.Collections.Generic.List<CysaVel.PB.BreakThroughEnemyInfo>();
		[ProtoMember(1, Name = @"enemyInfos", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.BreakThroughEnemyInfo> enemyInfos
		{
			get { return _enemyInfos; }
		}
		
		/// <summary>
		/// An optional reference-typed field defaulting to null. Null is skipped when writing, and
		/// a message read without tag 2 leaves it null, so readers must check before dereferencing.
		/// A non-null value is written as a length-prefixed nested message.
		/// </summary>
		private CysaVel.PB.PlayerFightingObj _attackPlayerInfo = default(CysaVel.PB.PlayerFightingObj);
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = @"attackPlayerInfo", DataFormat = DataFormat.Default)]
		public CysaVel.PB.PlayerFightingObj attackPlayerInfo
		{
			get { return _attackPlayerInfo; }
			set { _attackPlayerInfo = value; }
		}
		
		/// <summary>
		/// A negative seed costs ten bytes on the wire, while 0 costs none because it equals the
		/// default and is omitted. A seed of 0 and a missing seed therefore read back the same.
		/// </summary>
		private long _randomSeed = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name = @"randomSeed", DataFormat = DataFormat.TwosComplement)]
		public long randomSeed
		{
			get { return _randomSeed; }
			set { _randomSeed = value; }
		}
		
		/// <summary>
		/// The bool is written as a varint of 1 only when true. False matches the default and is
		/// left out, so false and absent are indistinguishable after a read.
		/// </summary>
		private bool _checkBattle = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(4, IsRequired = false, Name = @"checkBattle", DataFormat = DataFormat.Default)]
		public bool checkBattle
		{
			get { return _checkBattle; }
			set { _checkBattle = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags here are not in declaration order: selectId, isWin and star take 1 to 3, the three
	/// lists take 4 to 6, and checkData takes 7. A new field needs an unused tag. Changing an
	/// existing tag breaks compatibility with any peer built from the old numbering.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughBreakPlayerEnemyLevelResult")]
	public class CSBreakThroughBreakPlayerEnemyLevelResult : IExtensible
	{
		public CSBreakThroughBreakPlayerEnemyLevelResult() {
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.FubenTarget> _targets = new System.Collections.Generic.List<CysaVel.PB.FubenTarget>();
		[ProtoMember(4, Name = @"targets", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.FubenTarget> targets
		{
			get { return _targets; }
		}
		
		/// <summary>
		/// mySimpleHeroProp and enemySimpleHeroProp share an element type and differ only by tag (5
		/// and 6). Swapping those tags would silently swap the two sides for any peer still using
		/// the old numbers.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _mySimpleHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(5, Name = @"mySimpleHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> mySimpleHeroProp
		{
			get { return _mySimpleHeroProp; }
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _enemySimpleHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(6, Name = @"enemySimpleHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> enemySimpleHeroProp
		{
			get { return _enemySimpleHeroProp; }
		}
		
		private long _selectId = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name = @"selectId", DataFormat = DataFormat.TwosComplement)]
		public long selectId
		{
			get { return _selectId; }
			set { _selectId = value; }
		}
		
		private bool _isWin = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(2, IsRequired = false, Name = @"isWin", DataFormat = DataFormat.Default)]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		
		private int _star = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		
		/// <summary>
		/// An optional nested message at tag 7. It stays null when absent, so readers must check it
		/// before use.
		/// </summary>
		private CysaVel.PB.BreakThroughBattleCheckData _checkData = default(CysaVel.PB.BreakThroughBattleCheckData);
		[DefaultValue(null)]
		[ProtoMember(7, IsRequired = false, Name = @"checkData", DataFormat = DataFormat.Default)]
		public CysaVel.PB.BreakThroughBattleCheckData checkData
		{
			get { return _checkData; }
			set { _checkData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds isWin at tag 1 and star at tag 2, the same wire layout as
	/// SCBreakThroughBreakMonsterLevelResult. A loss with zero stars serialises to an empty
	/// payload.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughBreakPlayerEnemyLevelResult")]
	public class SCBreakThroughBreakPlayerEnemyLevelResult : IExtensible
	{
		public SCBreakThroughBreakPlayerEnemyLevelResult() {
		}
		
		private bool _isWin = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(1, IsRequired = false, Name = @"isWin", DataFormat = DataFormat.Default)]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		
		private int _star = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Matches CSBreakThroughBreakPlayerEnemyLevel at tag 1, but tag 2 is an int copyId instead of
	/// a long selectId.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughBreakMonsterLevel")]
	public class CSBreakThroughBreakMonsterLevel : IExtensible
	{
		public CSBreakThroughBreakMonsterLevel() {
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.BattleHero> _myTeam = new System.Collections.Generic.List<CysaVel.PB.BattleHero>();
		[ProtoMember(1, Name = @"myTeam", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.BattleHero> myTeam
		{
			get { return _myTeam; }
		}
		
		/// <summary>
		/// A 32-bit int, unlike selectId in the player-enemy variant. A negative value still takes
		/// ten bytes, because TwosComplement varints sign-extend to 64 bits.
		/// </summary>
		private int _copyId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"copyId", DataFormat = DataFormat.TwosComplement)]
		public int copyId
		{
			get { return _copyId; }
			set { _copyId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"SCBreakThroughBreakMonsterLevel")]
	public class SCBreakThroughBreakMonsterLevel : IExtensible
	{
		public SCBreakThroughBreakMonsterLevel() {
		}
		
		/// <summary>
		/// monsters sits at tag 1, the tag that enemyInfos uses in the player-enemy class. The
		/// element types differ, so the two classes cannot read each other's lists.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.CopyMonster> _monsters = new System.Collections.Generic.List<CysaVel.PB.CopyMonster>();
		[ProtoMember(1, Name = @"monsters", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.CopyMonster> monsters
		{
			get { return _monsters; }
		}
		
		/// <summary>
		/// Null unless tag 2 was present when read, so it needs a null check before use.
		/// </summary>
		private CysaVel.PB.PlayerFightingObj _attackPlayerInfo = default(CysaVel.PB.PlayerFightingObj);
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = @"attackPlayerInfo", DataFormat = DataFormat.Default)]
		public CysaVel.PB.PlayerFightingObj attackPlayerInfo
		{
			get { return _attackPlayerInfo; }
			set { _attackPlayerInfo = value; }
		}
		
		/// <summary>
		/// Like the seed in the player-enemy class, 0 is omitted and reads back as 0.
		/// </summary>
		private long _randomSeed = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name = @"randomSeed", DataFormat = DataFormat.TwosComplement)]
		public long randomSeed
		{
			get { return _randomSeed; }
			set { _randomSeed = value; }
		}
		
		private bool _checkBattle = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(4, IsRequired = false, Name = @"checkBattle", DataFormat = DataFormat.Default)]
		public bool checkBattle
		{
			get { return _checkBattle; }
			set { _checkBattle = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Compared with CSBreakThroughBreakPlayerEnemyLevelResult, battleCostTime takes tag 4 here, so
	/// every list and checkData moves up one tag (targets becomes 5 and checkData becomes 8).
	/// copyId replaces selectId at tag 1.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughBreakMonsterLevelResult")]
	public class CSBreakThroughBreakMonsterLevelResult : IExtensible
	{
		public CSBreakThroughBreakMonsterLevelResult() {
		}
		
		/// <summary>
		/// Declared first but serialised after the four scalars, because protobuf-net writes in tag
		/// order and targets holds tag 5.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.FubenTarget> _targets = new System.Collections.Generic.List<CysaVel.PB.FubenTarget>();
		[ProtoMember(5, Name = @"targets", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.FubenTarget> targets
		{
			get { return _targets; }
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _mySimpleHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(6, Name = @"mySimpleHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> mySimpleHeroProp
		{
			get { return _mySimpleHeroProp; }
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _enemySimpleHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(7, Name = @"enemySimpleHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> enemySimpleHeroProp
		{
			get { return _enemySimpleHeroProp; }
		}
		
		private int _copyId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"copyId", DataFormat = DataFormat.TwosComplement)]
		public int copyId
		{
			get { return _copyId; }
			set { _copyId = value; }
		}
		
		private bool _isWin = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(2, IsRequired = false, Name = @"isWin", DataFormat = DataFormat.Default)]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		
		private int _star = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		
		/// <summary>
		/// A plain int whose unit this code does not fix. 0 is omitted on the wire like every other
		/// default.
		/// </summary>
		private int _battleCostTime = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"battleCostTime", DataFormat = DataFormat.TwosComplement)]
		public int battleCostTime
		{
			get { return _battleCostTime; }
			set { _battleCostTime = value; }
		}
		
		/// <summary>
		/// Tag 8 here against tag 7 in the player-enemy class. Both hold the same nested type, so
		/// shared handling must read each from its own class.
		/// </summary>
		private CysaVel.PB.BreakThroughBattleCheckData _checkData = default(CysaVel.PB.BreakThroughBattleCheckData);
		[DefaultValue(null)]
		[ProtoMember(8, IsRequired = false, Name = @"checkData", DataFormat = DataFormat.Default)]
		public CysaVel.PB.BreakThroughBattleCheckData checkData
		{
			get { return _checkData; }
			set { _checkData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same two-field layout as SCBreakThroughBreakPlayerEnemyLevelResult, with isWin at tag 1 and
	/// star at tag 2.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughBreakMonsterLevelResult")]
	public class SCBreakThroughBreakMonsterLevelResult : IExtensible
	{
		public SCBreakThroughBreakMonsterLevelResult() {
		}
		
		private bool _isWin = default(bool);
		[DefaultValue(default(bool))]
		[ProtoMember(1, IsRequired = false, Name = @"isWin", DataFormat = DataFormat.Default)]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		
		private int _star = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three independent int fields at tags 1 to 3. Any field left at 0 is dropped, so a request
	/// with buyBuffIndex 0 carries no tag 1, and the reader sees 0 either way.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughBuyBuff")]
	public class CSBreakThroughBuyBuff : IExtensible
	{
		public CSBreakThroughBuyBuff() {
		}
		
		private int _buyBuffIndex = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"buyBuffIndex", DataFormat = DataFormat.TwosComplement)]
		public int buyBuffIndex
		{
			get { return _buyBuffIndex; }
			set { _buyBuffIndex = value; }
		}
		
		private int _level = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		
		private int _selectHeroId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"selectHeroId", DataFormat = DataFormat.TwosComplement)]
		public int selectHeroId
		{
			get { return _selectHeroId; }
			set { _selectHeroId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Four repeated fields (haveBuyStates, ownBuffs, curHeroProp and maxHeroProp) and a single
	/// scalar, curStar, at tag 3.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughBuyBuff")]
	public class SCBreakThroughBuyBuff : IExtensible
	{
		public SCBreakThroughBuyBuff() {
		}
		
		/// <summary>
		/// With no packing requested, each bool is written as its own tag-1 entry. A list of [true,
		/// false, true] emits three entries, the false one included. Positions survive because
		/// repeated entries are read back in the order they were written.
		/// </summary>
		private readonly System.Collections.Generic.List<bool> _haveBuyStates = new System.Collections.Generic.List<bool>();
		[ProtoMember(1, Name = @"haveBuyStates", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<bool> haveBuyStates
		{
			get { return _haveBuyStates; }
		}
		
		/// <summary>
		/// As with every list here, decoded elements are appended, so an instance reused for a
		/// second read accumulates old and new buffs.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.AttrValue> _ownBuffs = new System.Collections.Generic.List<CysaVel.PB.AttrValue>();
		[ProtoMember(2, Name = @"ownBuffs", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.AttrValue> ownBuffs
		{
			get { return _ownBuffs; }
		}
		
		private int _curStar = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"curStar", DataFormat = DataFormat.TwosComplement)]
		public int curStar
		{
			get { return _curStar; }
			set { _curStar = value; }
		}
		
		/// <summary>
		/// curHeroProp and maxHeroProp share an element type and are told apart only by tags 4 and
		/// 5.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _curHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(4, Name = @"curHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> curHeroProp
		{
			get { return _curHeroProp; }
		}
		
		private readonly System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> _maxHeroProp = new System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp>();
		[ProtoMember(5, Name = @"maxHeroProp", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SimpleHeroProp> maxHeroProp
		{
			get { return _maxHeroProp; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// levels is a repeated int at tag 1 and count is a scalar at tag 2. An empty levels list with
	/// count 0 serialises to nothing.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughOpenExtraReward")]
	public class CSBreakThroughOpenExtraReward : IExtensible
	{
		public CSBreakThroughOpenExtraReward() {
		}
		
		/// <summary>
		/// Written as one unpacked entry per element. Duplicates stay as separate entries, and
		/// their order is kept on read.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _levels = new System.Collections.Generic.List<int>();
		[ProtoMember(1, Name = @"levels", DataFormat = DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> levels
		{
			get { return _levels; }
		}
		
		private int _count = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"SCBreakThroughOpenExtraReward")]
	public class SCBreakThroughOpenExtraReward : IExtensible
	{
		public SCBreakThroughOpenExtraReward() {
		}
		
		/// <summary>
		/// rewards uses tag 1 here but tag 2 in SCBreakThroughGetRewardLevel, so the two classes
		/// cannot read each other's reward lists.
		/// </summary>
		private readonly System.Collections.Generic.List<CysaVel.PB.SingleObject> _rewards = new System.Collections.Generic.List<CysaVel.PB.SingleObject>();
		[ProtoMember(1, Name = @"rewards", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<CysaVel.PB.SingleObject> rewards
		{
			get { return _rewards; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields, so only captured extension data can ever be written for it.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughEndCurLevel")]
	public class CSBreakThroughEndCurLevel : IExtensible
	{
		public CSBreakThroughEndCurLevel() {
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"SCBreakThroughEndCurLevel")]
	public class SCBreakThroughEndCurLevel : IExtensible
	{
		public SCBreakThroughEndCurLevel() {
		}
		
		/// <summary>
		/// nextLevel 0 is omitted. A reply carrying 0 therefore serialises to zero bytes and reads
		/// back the same as one with no field set.
		/// </summary>
		private int _nextLevel = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"nextLevel", DataFormat = DataFormat.TwosComplement)]
		public int nextLevel
		{
			get { return _nextLevel; }
			set { _nextLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields; its payload is empty unless extension data was captured.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughGetPointRewardsInfo")]
	public class CSBreakThroughGetPointRewardsInfo : IExtensible
	{
		public CSBreakThroughGetPointRewardsInfo() {
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"SCBreakThroughGetPointRewardsInfo")]
	public class SCBreakThroughGetPointRewardsInfo : IExtensible
	{
		public SCBreakThroughGetPointRewardsInfo() {
		}
		
		/// <summary>
		/// Uses the same tag, type and encoding as receivedRewardList in
		/// SCBreakThroughReceivePointReward, so bytes written by either class parse as the other.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _receivedRewardList = new System.Collections.Generic.List<int>();
		[ProtoMember(1, Name = @"receivedRewardList", DataFormat = DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> receivedRewardList
		{
			get { return _receivedRewardList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"CSBreakThroughReceivePointReward")]
	public class CSBreakThroughReceivePointReward : IExtensible
	{
		public CSBreakThroughReceivePointReward() {
		}
		
		/// <summary>
		/// rewardIds is the only field, so sending an empty list produces an empty payload.
		/// </summary>
		private readonly System.Collections.Generic.List<int> _rewardIds = new System.Collections.Generic.List<int>();
		[ProtoMember(1, Name = @"rewardIds", DataFormat = DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> rewardIds
		{
			get { return _rewardIds; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable, ProtoContract(Name = @"SCBreakThroughReceivePointReward")]
	public class SCBreakThroughReceivePointReward : IExtensible
	{
		public SCBreakThroughReceivePointReward() {
		}
		
		private readonly System.Collections.Generic.List<int> _receivedRewardList = new System.Collections.Generic.List<int>();
		[ProtoMember(1, Name = @"receivedRewardList", DataFormat = DataFormat.TwosComplement)]
		public System.Collections.Generic.List<int> receivedRewardList
		{
			get { return _receivedRewardList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields; it carries nothing but any extension data captured during a read.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughSweep")]
	public class CSBreakThroughSweep : IExtensible
	{
		public CSBreakThroughSweep() {
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// All four fields are ints at tags 1 to 4, and each 0 is left off. A reply whose fields are
	/// all zero is an empty payload.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"SCBreakThroughSweep")]
	public class SCBreakThroughSweep : IExtensible
	{
		public SCBreakThroughSweep() {
		}
		
		/// <summary>
		/// No named constants constrain state in this code. Any int round-trips, with negative
		/// values costing ten bytes.
		/// </summary>
		private int _state = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		
		private int _curLevel = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"curLevel", DataFormat = DataFormat.TwosComplement)]
		public int curLevel
		{
			get { return _curLevel; }
			set { _curLevel = value; }
		}
		
		private int _dayPoint = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"dayPoint", DataFormat = DataFormat.TwosComplement)]
		public int dayPoint
		{
			get { return _dayPoint; }
			set { _dayPoint = value; }
		}
		
		private int _curStar = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"curStar", DataFormat = DataFormat.TwosComplement)]
		public int curStar
		{
			get { return _curStar; }
			set { _curStar = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The one CS-prefixed class in this file with no SC-named counterpart. Like the other
	/// field-less classes, it carries only extension data.
	/// </summary>
	[System.Serializable, ProtoContract(Name = @"CSBreakThroughSweepState")]
	public class CSBreakThroughSweepState : IExtensible
	{
		public CSBreakThroughSweepState() {
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
