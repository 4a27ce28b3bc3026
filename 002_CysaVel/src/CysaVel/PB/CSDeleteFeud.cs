/*
 * Carries one feudId, a 64-bit number under tag 1 of a protobuf-net message, written as a varint
 * and omitted when it is 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSDeleteFeud")]
	public class CSDeleteFeud : IExtensible {
		private long _feudId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"feudId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long feudId {
			get { return _feudId; }
			set { _feudId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
