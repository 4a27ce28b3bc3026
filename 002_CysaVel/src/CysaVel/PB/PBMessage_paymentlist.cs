/*
 * Defines protobuf-net message contracts in CS and SC pairs, matched by the rest of their names,
 * for a payment window, a Windows SDK login check and several Kuafu TianTi actions: entering,
 * rules and rewards, buying attack counts, changing enemies, resetting a cooldown, fetching battle
 * logs and changing teams. Each class holds only fields and properties, and protobuf-net uses the
 * ProtoMember tag numbers to map wire fields to properties, so the tags define the format rather
 * than the declaration order. Each scalar starts at a value that matches its
 * DefaultValueAttribute. The serializer can then leave that value off the wire and a reader still
 * ends up with the same value. Repeated fields are getter-only lists created once per instance,
 * and every class keeps unknown wire fields in a private extension object so they survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Msg = CysaVel.PB;
using CysaVel.PB;
namespace CysaVel.PB
{
	/// <summary>
	/// Carries one optional string, channelId. While it is left at the empty string, the serialized
	/// message is zero bytes long, because the value equals its declared default and is skipped.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSGetPaymentWindowInfo")]
	public class CSGetPaymentWindowInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net needs a public parameterless constructor to create instances while reading;
		/// the field initializers set every default before any wire value is applied.
		/// </summary>
		public CSGetPaymentWindowInfo() {}
		
		/// <summary>
		/// Starts as string.Empty rather than null, so code reading a message without tag 1 gets an
		/// empty string; the matching DefaultValue("") means an empty value is not written either.
		/// </summary>
		private string _channelId = string.Empty;
		/// <summary>
		/// Tag 1 as a length-delimited string: the key byte is (1 &lt;&lt; 3) | 2 = 10, followed by
		/// a varint length and the UTF-8 bytes, so "ab" encodes as 10, 2, 97, 98.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare; it stays null
		/// until protobuf-net asks for it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member through which protobuf-net reaches extensionObject. Passing
		/// the field by ref lets the helper allocate the store on first need, and it returns null
		/// when createIfMissing is false and nothing has been stored.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Returns a guide string, a show flag and a list of PaymentWindowInfo entries. Fields go out
	/// in tag order, so show (tag 2) comes before paymentWindowInfoList (tag 3) on the wire even
	/// though the list is declared first.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCGetPaymentWindowInfo")]
	public class SCGetPaymentWindowInfo : global::ProtoBuf.IExtensible
	{
		public SCGetPaymentWindowInfo() {}
		
		private string _guide = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string guide
		{
			get { return _guide; }
			set { _guide = value; }
		}
		/// <summary>
		/// Readonly and created with the instance, so the property is never null. An empty list
		/// writes nothing, and each PaymentWindowInfo element is written as its own length-prefixed
		/// sub-message under tag 3.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PaymentWindowInfo> _paymentWindowInfoList = new global::System.Collections.Generic.List<PaymentWindowInfo>();
		/// <summary>
		/// No IsRequired or DefaultValue here, since repeated members have no default. protobuf-net
		/// fills the list by calling Add on the existing instance, which is why no setter is
		/// needed. Reading into an object that already holds entries appends to them instead of
		/// replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"paymentWindowInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PaymentWindowInfo> paymentWindowInfoList
		{
			get { return _paymentWindowInfoList; }
		}
		
		/// <summary>
		/// False equals the declared default and is skipped. True writes the key byte 16, which is
		/// (2 &lt;&lt; 3) | 0, followed by the varint 1.
		/// </summary>
		private bool _show = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool show
		{
			get { return _show; }
			set { _show = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Pairs an integer giftType with a checked flag; both start at their zero defaults, so an
	/// untouched instance encodes to nothing.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSPaymentWindowCheckBox")]
	public class CSPaymentWindowCheckBox : global::ProtoBuf.IExtensible
	{
		public CSPaymentWindowCheckBox() {}
		
		private int _giftType = default(int);
		/// <summary>
		/// TwosComplement writes giftType as a plain varint, so 3 takes one byte. Any negative
		/// value is sign-extended to 64 bits and always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int giftType
		{
			get { return _giftType; }
			set { _giftType = value; }
		}
		
		private bool _checked = default(bool);
		/// <summary>
		/// The C# property needs the @ prefix because checked is a keyword. The contract name stays
		/// "checked", and only tag 2 identifies the field in binary form.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"checked", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool @checked
		{
			get { return _checked; }
			set { _checked = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Declares no fields, so an instance serializes to zero bytes unless it carries unknown fields
	/// kept from an earlier read; which class it is forms the whole content.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCPaymentWindowCheckBox")]
	public class SCPaymentWindowCheckBox : global::ProtoBuf.IExtensible
	{
		public SCPaymentWindowCheckBox() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Carries six strings under tags 1 to 6. All of them default to empty, so each is left off the
	/// wire when empty, and a reader cannot tell an empty value from one that was never set.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSWindowsSdkLoginCheck")]
	public class CSWindowsSdkLoginCheck : global::ProtoBuf.IExtensible
	{
		public CSWindowsSdkLoginCheck() {}
		
		private string _channelId = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channelId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string channelId
		{
			get { return _channelId; }
			set { _channelId = value; }
		}
		
		/// <summary>
		/// Tag 2, written the same way as channelId; the key byte is (2 &lt;&lt; 3) | 2 = 18.
		/// </summary>
		private string _sdkUserId = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sdkUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string sdkUserId
		{
			get { return _sdkUserId; }
			set { _sdkUserId = value; }
		}
		
		private string _deviceId = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string deviceId
		{
			get { return _deviceId; }
			set { _deviceId = value; }
		}
		
		private string _deviceDesc = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deviceDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string deviceDesc
		{
			get { return _deviceDesc; }
			set { _deviceDesc = value; }
		}
		
		private string _token = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		
		private string _appkey = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"appkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string appkey
		{
			get { return _appkey; }
			set { _appkey = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Returns an optional AccountInfo sub-message together with a success flag.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCWindowsSdkLoginCheck")]
	public class SCWindowsSdkLoginCheck : global::ProtoBuf.IExtensible
	{
		public SCWindowsSdkLoginCheck() {}
		
		/// <summary>
		/// Starts as null, the default for a reference type, and DefaultValue(null) matches it, so
		/// a null accountInfo is omitted. A message without tag 1 leaves it null, so callers must
		/// check before reading its members.
		/// </summary>
		private global::CysaVel.PB.AccountInfo _accountInfo = default(global::CysaVel.PB.AccountInfo);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"accountInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public global::CysaVel.PB.AccountInfo accountInfo
		{
			get { return _accountInfo; }
			set { _accountInfo = value; }
		}
		
		/// <summary>
		/// Defaults to false, so a message with only accountInfo set reads back with success false.
		/// </summary>
		private bool _success = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool success
		{
			get { return _success; }
			set { _success = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Has no fields, like SCPaymentWindowCheckBox, so its encoded form is empty.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSEnterKuafuTianTi")]
	public class CSEnterKuafuTianTi : global::ProtoBuf.IExtensible
	{
		public CSEnterKuafuTianTi() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Largest message here, with nineteen tags: counters, a cooldown end time, three int cost
	/// lists, two ArenaPlayerInfo lists, an optional KuafuTeamInfo, a Kuafutype, a list of long
	/// values and a scene id. Several counter names reappear in the smaller SC messages below under
	/// their own tags: leftAttackNum is tag 4 here but tag 2 in SCBuyTiantiAttackNum.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCEnterKuafuTianTi")]
	public class SCEnterKuafuTianTi : global::ProtoBuf.IExtensible
	{
		public SCEnterKuafuTianTi() {}
		
		private int _rankNum = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rankNum
		{
			get { return _rankNum; }
			set { _rankNum = value; }
		}
		/// <summary>
		/// Tag 2, repeated ArenaPlayerInfo sub-messages. canFightplayerInfos under tag 14 uses the
		/// same element type, but the two lists are separate instances, so adding a player to one
		/// does not place it in the other.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> playerInfos
		{
			get { return _playerInfos; }
		}
		
		private int _maxBuyNum = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxBuyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int maxBuyNum
		{
			get { return _maxBuyNum; }
			set { _maxBuyNum = value; }
		}
		
		private int _leftAttackNum = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int leftAttackNum
		{
			get { return _leftAttackNum; }
			set { _leftAttackNum = value; }
		}
		
		private int _buyAttackNumCount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buyAttackNumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buyAttackNumCount
		{
			get { return _buyAttackNumCount; }
			set { _buyAttackNumCount = value; }
		}
		
		/// <summary>
		/// A 64-bit varint. Each byte carries seven bits, so values up to 2^35 - 1 fit in five
		/// bytes, while a value of 2^40 needs six.
		/// </summary>
		private long _cdEndTime = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cdEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long cdEndTime
		{
			get { return _cdEndTime; }
			set { _cdEndTime = value; }
		}
		
		private int _resetCdCount = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"resetCdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int resetCdCount
		{
			get { return _resetCdCount; }
			set { _resetCdCount = value; }
		}
		
		private int _changeEnemyCount = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"changeEnemyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int changeEnemyCount
		{
			get { return _changeEnemyCount; }
			set { _changeEnemyCount = value; }
		}
		
		/// <summary>
		/// Initialized to null with a matching null default, so kuafuteamInfo is null whenever tag
		/// 9 is absent and is not written while null.
		/// </summary>
		private global::CysaVel.PB.KuafuTeamInfo _kuafuteamInfo = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kuafuteamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public global::CysaVel.PB.KuafuTeamInfo kuafuteamInfo
		{
			get { return _kuafuteamInfo; }
			set { _kuafuteamInfo = value; }
		}
		
		private bool _isEnterTianTi = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isEnterTianTi", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool isEnterTianTi
		{
			get { return _isEnterTianTi; }
			set { _isEnterTianTi = value; }
		}
		/// <summary>
		/// A repeated int with no IsPacked, so each element is written as its own key plus varint.
		/// For example, [5, 10] becomes 88, 5, 88, 10, where 88 is (11 &lt;&lt; 3) | 0. Element
		/// order is kept and duplicates are allowed.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _buyTiantiAttactCosts = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"buyTiantiAttactCosts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> buyTiantiAttactCosts
		{
			get { return _buyTiantiAttactCosts; }
		}
		
		/// <summary>
		/// Encoded the same way as buyTiantiAttactCosts but under tag 12, whose key byte is 96. The
		/// capitalized name is part of the contract Name and stays as written.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _TiantiResetCDCostRuby = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(12, Name=@"TiantiResetCDCostRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> TiantiResetCDCostRuby
		{
			get { return _TiantiResetCDCostRuby; }
		}
		
		/// <summary>
		/// Tag 13, key byte 104, same unpacked encoding as the two lists above.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _ChangeTiantiEnemyCostRuby = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(13, Name=@"ChangeTiantiEnemyCostRuby", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> ChangeTiantiEnemyCostRuby
		{
			get { return _ChangeTiantiEnemyCostRuby; }
		}
		
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> _canFightplayerInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo>();
		[global::ProtoBuf.ProtoMember(14, Name=@"canFightplayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> canFightplayerInfos
		{
			get { return _canFightplayerInfos; }
		}
		
		/// <summary>
		/// Initialized to Kuafutype.DEFAULT to match its DefaultValueAttribute, so that member is
		/// never written; any other member goes out as its underlying integer in a varint. If the
		/// initializer changed without the attribute, a field set to DEFAULT would be skipped on
		/// write and read back as the new initializer.
		/// </summary>
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		/// <summary>
		/// Tags 16 and above need a two-byte key: (16 &lt;&lt; 3) | 0 = 128, which as a varint is
		/// 128, 1. Each element in this unpacked long list therefore costs two key bytes plus its
		/// value.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _wordShipedPlayers = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(16, Name=@"wordShipedPlayers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> wordShipedPlayers
		{
			get { return _wordShipedPlayers; }
		}
		
		private int _leftWordshipCount = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"leftWordshipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int leftWordshipCount
		{
			get { return _leftWordshipCount; }
			set { _leftWordshipCount = value; }
		}
		
		private int _tiantiSceneId = default(int);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"tiantiSceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int tiantiSceneId
		{
			get { return _tiantiSceneId; }
			set { _tiantiSceneId = value; }
		}

			
		private int _kuafuPower = default(int);
		/// <summary>
		/// The Name is given without the verbatim @ form, which yields the same string. The key for
		/// tag 19 is 19 &lt;&lt; 3 = 152, written as the varint bytes 152, 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = "kuafuPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int kuafuPower
		{
			get { return _kuafuPower; }
			set { _kuafuPower = value; }
		}

		/// <summary>
		/// This class keeps its own unknown-field store, the same way as the classes above.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

		
	/// <summary>
	/// Carries only a Kuafutype under tag 1; leaving it at DEFAULT sends an empty message.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSRulesReward")]
	public class CSRulesReward : global::ProtoBuf.IExtensible
	{
		public CSRulesReward() {}
		
		private global::CysaVel.PB.Kuafutype _type = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Returns two description strings and a list of RulesReward sub-messages under tags 1 to 3.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCRulesReward")]
	public class SCRulesReward : global::ProtoBuf.IExtensible
	{
		public SCRulesReward() {}
		
		private string _rulesDecs = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rulesDecs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string rulesDecs
		{
			get { return _rulesDecs; }
			set { _rulesDecs = value; }
		}
		
		/// <summary>
		/// RewardDecs is capitalized unlike rulesDecs. The contract name follows the property, but
		/// only tag 2 matters for the binary format.
		/// </summary>
		private string _RewardDecs = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RewardDecs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string RewardDecs
		{
			get { return _RewardDecs; }
			set { _RewardDecs = value; }
		}
		/// <summary>
		/// Getter-only list of RulesReward; like the other repeated fields, reading into a reused
		/// instance appends to whatever it already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.RulesReward> _rewards = new global::System.Collections.Generic.List<global::CysaVel.PB.RulesReward>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.RulesReward> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// One Kuafutype under tag 1. CSChangeTianTiEnemy, CSResetTianTiAttackCd, CSGetTianTiBattleLogs
	/// and CSRulesReward have the same field shape, so their bytes are identical for equal values.
	/// The receiving side must learn which of them it holds from something other than the payload.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSBuyTiantiAttackNum")]
	public class CSBuyTiantiAttackNum : global::ProtoBuf.IExtensible
	{
		public CSBuyTiantiAttackNum() {}
		
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Two counters under tags 1 and 2. Both default to zero, so a zero count is not written and
	/// reads back as zero.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCBuyTiantiAttackNum")]
	public class SCBuyTiantiAttackNum : global::ProtoBuf.IExtensible
	{
		public SCBuyTiantiAttackNum() {}
		
		private int _buyAttackNumCount = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyAttackNumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buyAttackNumCount
		{
			get { return _buyAttackNumCount; }
			set { _buyAttackNumCount = value; }
		}
		
		private int _leftAttackNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int leftAttackNum
		{
			get { return _leftAttackNum; }
			set { _leftAttackNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Same one-field shape as CSBuyTiantiAttackNum, under its own contract name.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSChangeTianTiEnemy")]
	public class CSChangeTianTiEnemy : global::ProtoBuf.IExtensible
	{
		public CSChangeTianTiEnemy() {}
		
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Holds two ArenaPlayerInfo lists and changeEnemyCount. canFightplayerInfos is tag 3 here but
	/// tag 14 in SCEnterKuafuTianTi, so moving data between the two must go through the properties,
	/// not raw bytes.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCChangeTianTiEnemy")]
	public class SCChangeTianTiEnemy : global::ProtoBuf.IExtensible
	{
		public SCChangeTianTiEnemy() {}
		
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> playerInfos
		{
			get { return _playerInfos; }
		}
		
		/// <summary>
		/// Tag 2 here versus tag 8 in SCEnterKuafuTianTi. It defaults to zero and is omitted when
		/// zero.
		/// </summary>
		private int _changeEnemyCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"changeEnemyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int changeEnemyCount
		{
			get { return _changeEnemyCount; }
			set { _changeEnemyCount = value; }
		}
		
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> _canFightplayerInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"canFightplayerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ArenaPlayerInfo> canFightplayerInfos
		{
			get { return _canFightplayerInfos; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Same one-field Kuafutype shape as CSBuyTiantiAttackNum.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSResetTianTiAttackCd")]
	public class CSResetTianTiAttackCd : global::ProtoBuf.IExtensible
	{
		public CSResetTianTiAttackCd() {}
		
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// A single counter under tag 1. An instance holding zero encodes to zero bytes, the same as an
	/// untouched one.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCResetTianTiAttackCd")]
	public class SCResetTianTiAttackCd : global::ProtoBuf.IExtensible
	{
		public SCResetTianTiAttackCd() {}
		
		private int _resetCdCount = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resetCdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int resetCdCount
		{
			get { return _resetCdCount; }
			set { _resetCdCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Same one-field Kuafutype shape as CSBuyTiantiAttackNum.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSGetTianTiBattleLogs")]
	public class CSGetTianTiBattleLogs : global::ProtoBuf.IExtensible
	{
		public CSGetTianTiBattleLogs() {}
		
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// A single list of ArenaBattleLog. An empty list encodes as zero bytes, so it cannot be told
	/// apart from a default instance.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCGetTianTiBattleLogs")]
	public class SCGetTianTiBattleLogs : global::ProtoBuf.IExtensible
	{
		public SCGetTianTiBattleLogs() {}
		
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.ArenaBattleLog> _logs = new global::System.Collections.Generic.List<global::CysaVel.PB.ArenaBattleLog>();
		[global::ProtoBuf.ProtoMember(1, Name=@"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.ArenaBattleLog> logs
		{
			get { return _logs; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Sends a BattleHero list plus a Kuafutype. Here the list takes tag 1 and tiantiType tag 2,
	/// while tiantiType is tag 1 in the other CS TianTi messages.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"CSTianTiChangeTeam")]
	public class CSTianTiChangeTeam : global::ProtoBuf.IExtensible
	{
		public CSTianTiChangeTeam() {}
		
		/// <summary>
		/// Each BattleHero is written as its own length-prefixed sub-message under tag 1, with key
		/// byte (1 &lt;&lt; 3) | 2 = 10.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _myTeam = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
		[global::ProtoBuf.ProtoMember(1, Name=@"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> myTeam
		{
			get { return _myTeam; }
		}
		
		private global::CysaVel.PB.Kuafutype _tiantiType = global::CysaVel.PB.Kuafutype.DEFAULT;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tiantiType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(global::CysaVel.PB.Kuafutype.DEFAULT)]
		public global::CysaVel.PB.Kuafutype tiantiType
		{
			get { return _tiantiType; }
			set { _tiantiType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}

		
	/// <summary>
	/// Returns the BattleHero list under tag 1 along with two change-team counters under tags 2 and
	/// 3.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name=@"SCTianTiChangeTeam")]
	public class SCTianTiChangeTeam : global::ProtoBuf.IExtensible
	{
		public SCTianTiChangeTeam() {}
		
		/// <summary>
		/// A separate list instance from the one in CSTianTiChangeTeam. Because the property has no
		/// setter, copying a team between the two messages means adding elements, for example with
		/// AddRange, and the added BattleHero objects are then shared by reference.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _myTeam = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
		[global::ProtoBuf.ProtoMember(1, Name=@"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> myTeam
		{
			get { return _myTeam; }
		}
		
		private int _buyChangeTeamCount = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int buyChangeTeamCount
		{
			get { return _buyChangeTeamCount; }
			set { _buyChangeTeamCount = value; }
		}
		
		/// <summary>
		/// Defaults to zero like buyChangeTeamCount, so a zero value is omitted and reads back as
		/// zero.
		/// </summary>
		private int _leftChangeTeamCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leftChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int leftChangeTeamCount
		{
			get { return _leftChangeTeamCount; }
			set { _leftChangeTeamCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


}
