/*
 * Defines a protobuf-net message carrying fubenId as an optional varint int at tag 1. A zero
 * fubenId equals the declared default, so it is not written, and a missing field reads as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSResetEliteFubenTimes")]
	public class CSResetEliteFubenTimes : IExtensible {
		private int _fubenId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
