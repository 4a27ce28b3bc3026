/*
 * Protobuf-net message with three optional integers: two daily counters at tags 1 and 2 and a long
 * cdEndTime at tag 3. Each is written only when it differs from zero. The class does not check how
 * the counters relate to each other; any ordering between them is left to the code that fills or
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCDamageTimesCdInfo")]
	public class SCDamageTimesCdInfo : IExtensible {
		private int _dailyCanUseTimes = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so small non-negative values take one
		/// or two bytes, while any negative value, such as -1, takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"dailyCanUseTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int dailyCanUseTimes {
			get { return _dailyCanUseTimes; }
			set { _dailyCanUseTimes = value; }
		}
		private int _dailyMaxTimes = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"dailyMaxTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int dailyMaxTimes {
			get { return _dailyMaxTimes; }
			set { _dailyMaxTimes = value; }
		}
		private long _cdEndTime = default(long);
		/// <summary>
		/// A long varint; zero is the DefaultValue and is left out, so a receiver sees 0 both when
		/// the sender wrote 0 and when tag 3 was missing.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"cdEndTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long cdEndTime {
			get { return _cdEndTime; }
			set { _cdEndTime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
