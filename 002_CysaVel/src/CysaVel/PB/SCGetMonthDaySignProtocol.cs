/*
 * SCGetMonthDaySign combines a repeated MonthDaySignInfo list at tag 1 with two optional integers
 * and a bool at tags 2 to 4; the scalar fields are skipped when at their defaults.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetMonthDaySign")]
	public partial class SCGetMonthDaySign : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list cannot be replaced, only filled; decoding appends, so merging into an existing
		/// instance grows it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MonthDaySignInfo> _info = new global::System.Collections.Generic.List<MonthDaySignInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MonthDaySignInfo> info
		{
			get { return _info; }
		}
  
		/// <summary>
		/// resignNeed is a varint at tag 2, key 0x10; SCResignMonthDaySignReward carries a field of
		/// the same name at tag 1 instead.
		/// </summary>
		private int _resignNeed = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resignNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int resignNeed
		{
			get { return _resignNeed; }
			set { _resignNeed = value; }
		}

		/// <summary>
		/// maxDay is not checked against the length of info in this class.
		/// </summary>
		private int _maxDay = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int maxDay
		{
			get { return _maxDay; }
			set { _maxDay = value; }
		}

		/// <summary>
		/// todaySigned true is written as 0x20 0x01; false is left out and reads back false.
		/// </summary>
		private bool _todaySigned = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"todaySigned", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool todaySigned
		{
			get { return _todaySigned; }
			set { _todaySigned = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
