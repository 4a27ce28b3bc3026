/*
 * SCBloodBattleInfo carries five optional integers, a long, a nested SelectedItem, a bool and a
 * string, all skipped on write at their defaults; protobuf-net orders fields by tag, so errorMsg
 * (tag 9), declared before isOpen (tag 8), still goes out after it.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBloodBattleInfo")]
	public partial class SCBloodBattleInfo : global::ProtoBuf.IExtensible
	{
		private int _dailyCanUseTimes = default(int);
		/// <summary>
		/// Each int field here is a varint omitted when 0; dailyCanUseTimes 3 encodes as 0x08 0x03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dailyCanUseTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyCanUseTimes
		{
			get { return _dailyCanUseTimes; }
			set { _dailyCanUseTimes = value; }
		}

		private int _dailyMaxTimes = default(int);
		/// <summary>
		/// Nothing in this class ties dailyMaxTimes to dailyCanUseTimes; both are carried exactly
		/// as set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dailyMaxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyMaxTimes
		{
			get { return _dailyMaxTimes; }
			set { _dailyMaxTimes = value; }
		}

		private long _cdEndTime = default(long);
		/// <summary>
		/// cdEndTime is a 64-bit varint at tag 3, key 0x18; 0 is omitted, so an absent field and 0
		/// read the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cdEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long cdEndTime
		{
			get { return _cdEndTime; }
			set { _cdEndTime = value; }
		}

		private int _dailyBuyTimes = default(int);
		/// <summary>
		/// dailyBuyTimes at tag 4 (key 0x20) and dailyCanBuyMaxTimes at tag 5 (key 0x28) are
		/// independent values with no range check in this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dailyBuyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyBuyTimes
		{
			get { return _dailyBuyTimes; }
			set { _dailyBuyTimes = value; }
		}

		private int _dailyCanBuyMaxTimes = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dailyCanBuyMaxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyCanBuyMaxTimes
		{
			get { return _dailyCanBuyMaxTimes; }
			set { _dailyCanBuyMaxTimes = value; }
		}

		private int _oneKeyLevel = default(int);
		/// <summary>
		/// oneKeyLevel sits at tag 6, key 0x30, and reads as 0 when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"oneKeyLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int oneKeyLevel
		{
			get { return _oneKeyLevel; }
			set { _oneKeyLevel = value; }
		}

		private SelectedItem _OneKeyCost = null;
		/// <summary>
		/// Null by default and then not written; when set it goes out as key 0x3A plus a
		/// length-prefixed SelectedItem, and if the field is absent it stays null, so readers must
		/// check before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"OneKeyCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SelectedItem OneKeyCost
		{
			get { return _OneKeyCost; }
			set { _OneKeyCost = value; }
		}

		private string _errorMsg = string.Empty;
		/// <summary>
		/// Starts as an empty string rather than null; an empty value is not written, and a
		/// non-empty one goes out as key 0x4A, a length and the UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"errorMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string errorMsg
		{
			get { return _errorMsg; }
			set { _errorMsg = value; }
		}

		private bool _isOpen = default(bool);
		/// <summary>
		/// isOpen true encodes as 0x40 0x01; false is omitted and reads back as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isOpen
		{
			get { return _isOpen; }
			set { _isOpen = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
