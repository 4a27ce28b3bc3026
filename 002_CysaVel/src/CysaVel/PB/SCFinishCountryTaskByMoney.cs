/*
 * Mirrors SCFinishCountryTask field for field: a nested TaskInfo at 1, int powers at 3 and 4, long
 * recovery times at 5 and 6, a float buff value at 7 and a long buff end time at 8. With the same
 * numbers and types, either class can decode the other's bytes, so changing one without the other
 * breaks that match. Field 2 is unused here, and any field 2 read from the wire is held by the
 * extension store.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFinishCountryTaskByMoney")]
	public class SCFinishCountryTaskByMoney : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Left null, taskInfo is not serialized; when present, it is encoded as a length-prefixed
		/// sub-message.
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
		/// myCountryTaskPower and enemyCountryTaskPower, at 3 and 4, are plain varints; a negative
		/// value would take ten bytes.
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
		/// Both recovery times are 64-bit varints; this class does not fix their unit, so it must
		/// stay in step with the peer.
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
		/// The buff value is a four-byte fixed float; a value of exactly 0 is not written.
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
