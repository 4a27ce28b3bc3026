/*
 * Record of three numbers, a 64-bit date and two 32-bit ints, country and result, serialized as
 * optional varint fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CountryWarLog")]
	public class CountryWarLog : IExtensible {
		/// <summary>
		/// date is a long, so values beyond the int range survive; larger magnitudes simply take
		/// more varint bytes, up to ten.
		/// </summary>
		private long _date = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"date", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long date {
			get { return _date; }
			set { _date = value; }
		}
		private int _country = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"country", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int country {
			get { return _country; }
			set { _country = value; }
		}
		/// <summary>
		/// A result of 0 is omitted on the wire and reads back as 0, the same as a missing field.
		/// </summary>
		private int _result = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"result", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int result {
			get { return _result; }
			set { _result = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
