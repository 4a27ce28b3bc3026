/*
 * Describes country task state in one protobuf-net message: a TaskInfo for each side, per-side
 * power counters and recovery times, an experience buff with value, end and start times, three
 * double bonus values, and an integer showWeakCountryProtect. Field numbers run 1 through 13 with
 * no gaps, and fields 3 to 8 have the same names and types as in SCFinishCountryTask, so values
 * read from one map directly onto the other. Every member is optional with a zero or null default,
 * so any value equal to its default is not written and cannot be told apart from one never set.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetCountryTaskInfo")]
	public class SCGetCountryTaskInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// ourCountryTaskInfo and enemyCountryTaskInfo are separate nested messages at 1 and 2;
		/// either may be null after decoding if the sender left it out.
		/// </summary>
		private TaskInfo _ourCountryTaskInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ourCountryTaskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(TaskInfo))]
		public TaskInfo ourCountryTaskInfo
		{
			get { return _ourCountryTaskInfo; }
			set { _ourCountryTaskInfo = value; }
		}
		private TaskInfo _enemyCountryTaskInfo;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enemyCountryTaskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(TaskInfo))]
		public TaskInfo enemyCountryTaskInfo
		{
			get { return _enemyCountryTaskInfo; }
			set { _enemyCountryTaskInfo = value; }
		}
		private int _myCountryTaskPower;
		/// <summary>
		/// The two power counters are 32-bit varints, omitted when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myCountryTaskPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int myCountryTaskPower
		{
			get { return _myCountryTaskPower; }
			set { _myCountryTaskPower = value; }
		}
		private int _enemyCountryTaskPower;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enemyCountryTaskPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enemyCountryTaskPower
		{
			get { return _enemyCountryTaskPower; }
			set { _enemyCountryTaskPower = value; }
		}
		private long _myCountryTaskPowerRecoverTime;
		/// <summary>
		/// The recovery times, the buff end time at 8 and the buff start time at 9 are 64-bit
		/// varints; a zero is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myCountryTaskPowerRecoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long myCountryTaskPowerRecoverTime
		{
			get { return _myCountryTaskPowerRecoverTime; }
			set { _myCountryTaskPowerRecoverTime = value; }
		}
		private long _enemyCountryTaskPowerRecoverTime;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"enemyCountryTaskPowerRecoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long enemyCountryTaskPowerRecoverTime
		{
			get { return _enemyCountryTaskPowerRecoverTime; }
			set { _enemyCountryTaskPowerRecoverTime = value; }
		}
		private float _kingsExpBuffValue;
		/// <summary>
		/// kingsExpBuffValue is a single-precision float written as four fixed bytes, unlike the
		/// doubles below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"kingsExpBuffValue", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float kingsExpBuffValue
		{
			get { return _kingsExpBuffValue; }
			set { _kingsExpBuffValue = value; }
		}
		private long _kingsExpBuffEndTime;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"kingsExpBuffEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long kingsExpBuffEndTime
		{
			get { return _kingsExpBuffEndTime; }
			set { _kingsExpBuffEndTime = value; }
		}
		private long _kingsExpBuffStarTime;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kingsExpBuffStarTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long kingsExpBuffStarTime
		{
			get { return _kingsExpBuffStarTime; }
			set { _kingsExpBuffStarTime = value; }
		}
		private double _countryTaskCoinBonus;
		/// <summary>
		/// These three bonuses are doubles; 0.0 matches the default and is omitted on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"countryTaskCoinBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double countryTaskCoinBonus
		{
			get { return _countryTaskCoinBonus; }
			set { _countryTaskCoinBonus = value; }
		}
		private double _countryTaskExpBonus;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"countryTaskExpBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double countryTaskExpBonus
		{
			get { return _countryTaskExpBonus; }
			set { _countryTaskExpBonus = value; }
		}
		private double _countryBattleAttriBonus;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"countryBattleAttriBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double countryBattleAttriBonus
		{
			get { return _countryBattleAttriBonus; }
			set { _countryBattleAttriBonus = value; }
		}
		private int _showWeakCountryProtect;
		/// <summary>
		/// showWeakCountryProtect is sent as an int varint at 13 and skipped when 0; this class
		/// attaches no meaning to any value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"showWeakCountryProtect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int showWeakCountryProtect
		{
			get { return _showWeakCountryProtect; }
			set { _showWeakCountryProtect = value; }
		}
		/// <summary>
		/// Holds any fields numbered outside 1 to 13 that arrive on the wire, so they survive a
		/// decode and re-encode; it is created only when protobuf-net requests it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
