/*
 * Defines protobuf-net message contracts for one player's records: a profile keyed by playerId, a
 * set of long-valued balances, goods stacks, heroes, hero equipment, hero skills, skill slot
 * assignments and a skill point pool. Each class is a property bag whose attributes map every
 * member to a protobuf field number and encoding, and protobuf-net creates instances through the
 * parameterless constructors and then assigns each field found in the input. InstPlayer and
 * InstPlayerHero hold TalismanImageInfo and HeroFightPowerValue as nested messages. Each class
 * also keeps its own extension object, so fields it does not declare survive a read followed by a
 * write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
#pragma warning disable 0168 // variable declared but not used
#pragma warning disable 0219 // variable assigned but not used
#pragma warning disable 1591 // no XML doc

namespace CysaVel.PB
{
	/// <summary>
	/// Profile message for one player. Field numbers run 1–3, 7–13, 17 and 19–24, then 30–36. Any
	/// other number that arrives on the wire is not mapped to a property and is stored in
	/// extensionObject instead.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstPlayer")]
	public class InstPlayer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net calls this parameterless constructor before it reads fields from the input.
		/// Because of that, the field initializers below have already set defaults, and any field
		/// absent from the input keeps its default.
		/// </summary>
		public InstPlayer()
		{
		}
		
		/// <summary>
		/// Each backing field starts at the same value its DefaultValue attribute declares. Because
		/// IsRequired is false, protobuf-net omits a value equal to that default when writing, so a
		/// zero playerId adds no bytes to the message.
		/// </summary>
		private long _playerId = default(long);
		/// <summary>
		/// TwosComplement writes the value as a plain varint. For example, playerId 300 encodes as
		/// key 08 followed by AC 02, three bytes in all. A negative value is sign-extended to 64
		/// bits and always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// This string starts as an empty string rather than null, so reading a message without
		/// field 2 still yields an empty string. A value of "Ann" is written as key 12, length 03
		/// and three UTF-8 bytes.
		/// </summary>
		private string _nickName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		/// <summary>
		/// This is a 64-bit varint like playerId. The code gives it no unit, so any code that
		/// compares it with a clock must agree with whatever produced the value.
		/// </summary>
		private long _lastLoginTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lastLoginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long lastLoginTime
		{
			get { return _lastLoginTime; }
			set { _lastLoginTime = value; }
		}
		/// <summary>
		/// Field numbers jump here from 3 to 7. Reusing 4, 5 or 6 for a new property would make the
		/// reader put any incoming data that still carries those numbers into that property.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _currentExp = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int currentExp
		{
			get { return _currentExp; }
			set { _currentExp = value; }
		}
		private int _currentPower = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"currentPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int currentPower
		{
			get { return _currentPower; }
			set { _currentPower = value; }
		}
		private int _skillPointNum = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"skillPointNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillPointNum
		{
			get { return _skillPointNum; }
			set { _skillPointNum = value; }
		}
		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private int _iconHeroId = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"iconHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconHeroId
		{
			get { return _iconHeroId; }
			set { _iconHeroId = value; }
		}
		/// <summary>
		/// The property name is used exactly as written. The protobuf Name attribute carries the
		/// same spelling, and renaming the C# property does not affect the wire format because only
		/// the number 13 is encoded.
		/// </summary>
		private int _maxArenRankNum = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"maxArenRankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int maxArenRankNum
		{
			get { return _maxArenRankNum; }
			set { _maxArenRankNum = value; }
		}
		/// <summary>
		/// Field numbers from 16 upward need a two-byte key on the wire. For example, tag 17 with a
		/// varint value gives key 136, which encodes as 88 01, while tags 1 to 15 fit in a single
		/// key byte.
		/// </summary>
		private int _titleId = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}
		private int _startHeroId = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"startHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int startHeroId
		{
			get { return _startHeroId; }
			set { _startHeroId = value; }
		}
		private int _officeId = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"officeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int officeId
		{
			get { return _officeId; }
			set { _officeId = value; }
		}
		/// <summary>
		/// The bool is encoded as a varint 0 or 1 and defaults to false, so false is never written.
		/// A true value under tag 21 costs three bytes: key A8 01 and value 01.
		/// </summary>
		private bool _showTitle = default(bool);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"showTitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool showTitle
		{
			get { return _showTitle; }
			set { _showTitle = value; }
		}
		/// <summary>
		/// This is a plain int code with no range check. Any value, including a negative one, is
		/// stored and written unchanged, and negatives take the ten-byte form.
		/// </summary>
		private int _country = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int country
		{
			get { return _country; }
			set { _country = value; }
		}
		/// <summary>
		/// Like the other strings here, this one starts as empty and equal to its declared default.
		/// An empty name is therefore never written, and a reader cannot tell an empty name from an
		/// absent one.
		/// </summary>
		private string _unionName = "";
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"unionName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string unionName
		{
			get { return _unionName; }
			set { _unionName = value; }
		}
		private string _playerType = "";
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"playerType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string playerType
		{
			get { return _playerType; }
			set { _playerType = value; }
		}
		/// <summary>
		/// The numbering jumps again from 24 to 30. unionId is an int that sits alongside the
		/// unionName string, and the two are not kept consistent with each other by any code in
		/// this class.
		/// </summary>
		private int _unionId = default(int);
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"unionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int unionId
		{
			get { return _unionId; }
			set { _unionId = value; }
		}
		private int _post = default(int);
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int post
		{
			get { return _post; }
			set { _post = value; }
		}
		/// <summary>
		/// This field and the three that follow, tags 32 to 35, are a name, a level and two
		/// strings. They are serialized independently of each other, and no code here ties them
		/// together.
		/// </summary>
		private string _chengHaoName = "";
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"chengHaoName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chengHaoName
		{
			get { return _chengHaoName; }
			set { _chengHaoName = value; }
		}
		private int _chengHaoLevel = default(int);
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"chengHaoLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chengHaoLevel
		{
			get { return _chengHaoLevel; }
			set { _chengHaoLevel = value; }
		}
		private string _chengHaoPic = "";
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"chengHaoPic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chengHaoPic
		{
			get { return _chengHaoPic; }
			set { _chengHaoPic = value; }
		}
		private string _chengHaoIcon = "";
		[global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"chengHaoIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chengHaoIcon
		{
			get { return _chengHaoIcon; }
			set { _chengHaoIcon = value; }
		}
		/// <summary>
		/// This field holds a nested message of another contract type and starts as null. When it
		/// is null, nothing is written for tag 36. When it is set, the nested object is written as
		/// a length-prefixed sub-message.
		/// </summary>
		private TalismanImageInfo _talismanImageInfo = null;
		[global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"talismanImageInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TalismanImageInfo talismanImageInfo
		{
			get { return _talismanImageInfo; }
			set { _talismanImageInfo = value; }
		}
		/// <summary>
		/// This holds the wire data for fields that this contract does not declare. It starts as
		/// null and is shared by nothing outside this instance.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit IExtensible implementation, which protobuf-net calls while reading
		/// and writing. The helper creates the extension object only when createIfMissing is true.
		/// Otherwise it can return null, which means there are no unknown fields to write back.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A flat message whose fields are numbered 1 to 15 in a row. Every field is a long, and every
	/// key therefore fits in one byte.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstPlayerEconomy")]
	public class InstPlayerEconomy : global::ProtoBuf.IExtensible
	{
		public InstPlayerEconomy()
		{
		}
		
		/// <summary>
		/// Both economyId and playerId are stored here. Nothing in this class enforces that
		/// playerId matches any InstPlayer.playerId; the two messages are linked only by the values
		/// that callers put in them.
		/// </summary>
		private long _economyId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"economyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long economyId
		{
			get { return _economyId; }
			set { _economyId = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// This field and the balance fields after it are 64-bit varints with no lower bound. A
		/// negative balance is accepted, and TwosComplement writes it in ten bytes, whereas 0 is
		/// not written at all.
		/// </summary>
		private long _ruby = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ruby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long ruby
		{
			get { return _ruby; }
			set { _ruby = value; }
		}
		private long _rechargeRuby = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rechargeRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long rechargeRuby
		{
			get { return _rechargeRuby; }
			set { _rechargeRuby = value; }
		}
		private long _bindRuby = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"bindRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long bindRuby
		{
			get { return _bindRuby; }
			set { _bindRuby = value; }
		}
		private long _gold = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private long _pvpPoint = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"pvpPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long pvpPoint
		{
			get { return _pvpPoint; }
			set { _pvpPoint = value; }
		}
		/// <summary>
		/// Setters assign the value directly, with no clamping, overflow check or change
		/// notification. Any arithmetic on these balances, and any checks on it, must happen in the
		/// code that calls the setter.
		/// </summary>
		private long _breakthroughMoney = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"breakthroughMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long breakthroughMoney
		{
			get { return _breakthroughMoney; }
			set { _breakthroughMoney = value; }
		}
		private long _junGong = default(long);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"junGong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long junGong
		{
			get { return _junGong; }
			set { _junGong = value; }
		}
		private long _equipMoney = default(long);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"equipMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long equipMoney
		{
			get { return _equipMoney; }
			set { _equipMoney = value; }
		}
		private long _junGongDay = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"junGongDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long junGongDay
		{
			get { return _junGongDay; }
			set { _junGongDay = value; }
		}
		private long _zhenFaPoint = default(long);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"zhenFaPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long zhenFaPoint
		{
			get { return _zhenFaPoint; }
			set { _zhenFaPoint = value; }
		}
		private long _equipShopFragment = default(long);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"equipShopFragment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long equipShopFragment
		{
			get { return _equipShopFragment; }
			set { _equipShopFragment = value; }
		}
		private long _guildMoney = default(long);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"guildMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guildMoney
		{
			get { return _guildMoney; }
			set { _guildMoney = value; }
		}
		/// <summary>
		/// Field 15 is the last tag number that fits in a one-byte key. Adding a member with tag 16
		/// or higher costs one extra key byte each time that member is written.
		/// </summary>
		private long _tiantiCoin = default(long);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"tiantiCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long tiantiCoin
		{
			get { return _tiantiCoin; }
			set { _tiantiCoin = value; }
		}
		/// <summary>
		/// Each contract class has its own extensionObject, so unknown fields read into one message
		/// are written back only when that same instance is serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A small message with three int fields, tags 1 to 3. Any of them left at 0 is not written, so
	/// an all-zero instance serializes to zero bytes.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstPlayerGoods")]
	public class InstPlayerGoods : global::ProtoBuf.IExtensible
	{
		public InstPlayerGoods()
		{
		}
		
		private int _goodsId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsId
		{
			get { return _goodsId; }
			set { _goodsId = value; }
		}
		/// <summary>
		/// This count is a plain int with no range check. A reader given a message without tag 2
		/// sees 0, the same as an explicit zero.
		/// </summary>
		private int _stackNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"stackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stackNum
		{
			get { return _stackNum; }
			set { _stackNum = value; }
		}
		private int _goodsTypeId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goodsTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsTypeId
		{
			get { return _goodsTypeId; }
			set { _goodsTypeId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Hero message whose field numbers run 1 to 8, then 10 and 11. The repeated list and the
	/// nested fightPower message are the only members that are not scalars.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstPlayerHero")]
	public class InstPlayerHero : global::ProtoBuf.IExtensible
	{
		public InstPlayerHero()
		{
		}
		
		/// <summary>
		/// The hero is identified by the pair playerId and heroId, but this class does not enforce
		/// uniqueness of that pair or validate either value.
		/// </summary>
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _star = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		private int _heroQualityId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"heroQualityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroQualityId
		{
			get { return _heroQualityId; }
			set { _heroQualityId = value; }
		}
		private int _heroLevel = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLevel
		{
			get { return _heroLevel; }
			set { _heroLevel = value; }
		}
		private int _currentExp = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"currentExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int currentExp
		{
			get { return _currentExp; }
			set { _currentExp = value; }
		}
		/// <summary>
		/// closenessLevel and closenessExp are separate ints like heroLevel and currentExp. No code
		/// here keeps the level and its experience consistent with each other.
		/// </summary>
		private int _closenessLevel = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"closenessLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int closenessLevel
		{
			get { return _closenessLevel; }
			set { _closenessLevel = value; }
		}
		private int _closenessExp = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"closenessExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int closenessExp
		{
			get { return _closenessExp; }
			set { _closenessExp = value; }
		}
		/// <summary>
		/// The list is created once and exposed without a setter, so protobuf-net fills it by
		/// adding to this instance. Reading into an existing object appends to its current entries
		/// rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _branchStarIds = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// Without IsPacked, each element is written with its own key. For example, two entries 5
		/// and 7 become 58 05 58 07, while an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, Name=@"branchStarIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> branchStarIds
		{
			get { return _branchStarIds; }
		}
			
		/// <summary>
		/// This field is declared after tag 11 but numbered 10. protobuf-net writes fields in tag
		/// order, so declaration order has no effect on the bytes. A null value is omitted from the
		/// output.
		/// </summary>
		private HeroFightPowerValue _fightPower = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HeroFightPowerValue fightPower
		{
			get { return _fightPower; }
			set { _fightPower = value; }
		}
		/// <summary>
		/// Unknown fields read into a hero instance are kept here and written back when the same
		/// instance is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Equipment message with nine scalar fields, tags 1 to 9. It links an equipment record to a
	/// player and a hero through playerId and heroId.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstHeroEquip")]
	public class InstHeroEquip : global::ProtoBuf.IExtensible
	{
		public InstHeroEquip()
		{
		}
		
		/// <summary>
		/// heroEquipId is a long and equipId is an int. They are separate fields with different
		/// numbers, and mixing them up changes the wire bytes as well as the meaning.
		/// </summary>
		private long _heroEquipId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroEquipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroEquipId
		{
			get { return _heroEquipId; }
			set { _heroEquipId = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// heroId here is an int, the same type as InstPlayerHero.heroId, so values copied between
		/// the two messages keep their full range.
		/// </summary>
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _equipId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"equipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipId
		{
			get { return _equipId; }
			set { _equipId = value; }
		}
		/// <summary>
		/// curClass, equipLevel, curExp and curQualityId are independent ints. No code in this
		/// class checks their range or how they relate to each other.
		/// </summary>
		private int _curClass = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curClass
		{
			get { return _curClass; }
			set { _curClass = value; }
		}
		private int _equipLevel = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"equipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipLevel
		{
			get { return _equipLevel; }
			set { _equipLevel = value; }
		}
		private int _curExp = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curExp
		{
			get { return _curExp; }
			set { _curExp = value; }
		}
		private int _curQualityId = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"curQualityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curQualityId
		{
			get { return _curQualityId; }
			set { _curQualityId = value; }
		}
		/// <summary>
		/// partId is the last field, tag 9. Any value is accepted, and two equipment records with
		/// the same heroId and partId are not prevented here.
		/// </summary>
		private int _partId = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int partId
		{
			get { return _partId; }
			set { _partId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Skill message with five scalar fields, tags 1 to 5. Like the equipment message, it carries
	/// its own long identifier plus playerId and heroId.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstHeroSkill")]
	public class InstHeroSkill : global::ProtoBuf.IExtensible
	{
		public InstHeroSkill()
		{
		}
		
		/// <summary>
		/// As with the other long identifiers, a value of 0 is not written. A reader therefore sees
		/// 0 both for an unset identifier and for one explicitly set to 0.
		/// </summary>
		private long _heroSkillId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long heroSkillId
		{
			get { return _heroSkillId; }
			set { _heroSkillId = value; }
		}
		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _skillId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		/// <summary>
		/// skillLevel is written only when it is non-zero, so a level-0 skill serializes as its
		/// identifiers alone.
		/// </summary>
		private int _skillLevel = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillLevel
		{
			get { return _skillLevel; }
			set { _skillLevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Three-field message pairing a heroId and an index with a skillId, tags 1 to 3.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstHeroSkillPos")]
	public class InstHeroSkillPos : global::ProtoBuf.IExtensible
	{
		public InstHeroSkillPos()
		{
		}
		
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// An index of 0 is the default and is not written, so a reader sees 0 for both slot 0 and
		/// a missing field. Negative indexes are accepted and cost ten bytes.
		/// </summary>
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private int _skillId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Message holding a current point count, a long timestamp-like value and a daily counter. None
	/// of the three fields identifies a player or hero.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"InstHeroSkillPoint")]
	public class InstHeroSkillPoint : global::ProtoBuf.IExtensible
	{
		public InstHeroSkillPoint()
		{
		}
		
		/// <summary>
		/// curPoint is an int with no upper or lower bound enforced here. Any limit on the pool
		/// must be applied by the code that sets it.
		/// </summary>
		private int _curPoint = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"curPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curPoint
		{
			get { return _curPoint; }
			set { _curPoint = value; }
		}
		/// <summary>
		/// This long is stored and written as given. The class does not recompute curPoint from it;
		/// any recovery arithmetic that uses both values happens outside this message.
		/// </summary>
		private long _lastRecoveryTime = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastRecoveryTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long lastRecoveryTime
		{
			get { return _lastRecoveryTime; }
			set { _lastRecoveryTime = value; }
		}
		/// <summary>
		/// dayBuyCount is an int that defaults to 0 and is not reset by anything in this class, so
		/// a read message keeps whatever count was last written.
		/// </summary>
		private int _dayBuyCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dayBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dayBuyCount
		{
			get { return _dayBuyCount; }
			set { _dayBuyCount = value; }
		}
		/// <summary>
		/// This is the last contract's own unknown-field store. It is created lazily through
		/// GetExtensionObject, just as in every other class in this file.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}

#pragma warning restore 0168
#pragma warning restore 0219
#pragma warning restore 1591
