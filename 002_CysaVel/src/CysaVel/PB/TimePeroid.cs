/*
 * Holds a start and an end long under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TimePeroid")]
	public class TimePeroid : IExtensible {
		private long _startTime = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"startTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long startTime {
			get { return _startTime; }
			set { _startTime = value; }
		}
		/// <summary>
		/// Nothing enforces endTime &gt;= startTime: a span of 1000 to 4000 gives a length of 3000
		/// in whatever unit the sender uses, and a reversed pair is kept as it is.
		/// </summary>
		private long _endTime = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"endTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long endTime {
			get { return _endTime; }
			set { _endTime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
