/*
 * Reports one TaskInfo together with two power counters, two recovery times, and an experience
 * buff value and end time, all as optional protobuf-net fields. Numbering goes 1, then 3 to 8;
 * field 2 is not declared, so a field 2 from a peer lands in the extension store rather than a
 * property. Fields 3 to 8 carry the same names and types as in SCGetCountryTaskInfo, and field 1
 * is a TaskInfo in both.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFinishCountryTask")]
	public class SCFinishCountryTask : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A nested TaskInfo, null by default, in which case it is not written.
		/// </summary>
		private TaskInfo _taskInfo;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(TaskInfo))]
		public TaskInfo taskInfo
		{
			get { return _taskInfo; }
			set { _taskInfo = value; }
		}
		private int _myCountryTaskPower;
		/// <summary>
		/// Each int here is a varint that is omitted when zero, so a zero power reads the same as
		/// an absent one.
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
		/// The long values also go out as varints; a zero time is skipped and reads back as 0.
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
		/// FixedSize writes the float as four raw bytes; 0.0 matches the default and is left out.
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
