/*
 * Message holding a list of SingleObject entries plus the status, needVip and day integers. The
 * list takes tag 1 and the three integers take tags 2 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"MonthDaySignInfo")]
	public class MonthDaySignInfo : IExtensible {
		private readonly List<SingleObject> _singleObject = new List<SingleObject>();
		/// <summary>
		/// Each list element is written as its own length-delimited tag-1 record, in list order, so
		/// the order survives the trip.
		/// </summary>
		[ProtoMember(1, Name=@"singleObject", DataFormat = DataFormat.Default)]
		public List<SingleObject> singleObject {
			get { return _singleObject; }
		}
		private int _status = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"status", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int status {
			get { return _status; }
			set { _status = value; }
		}
		private int _needVip = default(int);
		/// <summary>
		/// needVip and day are plain varints, and a value of 0 for either is dropped on write.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"needVip", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int needVip {
			get { return _needVip; }
			set { _needVip = value; }
		}
		private int _day = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"day", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int day {
			get { return _day; }
			set { _day = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
