/*
 * Sends one toPlayerId, a 64-bit number under tag 1, as a protobuf-net message. An id of 0 equals
 * the default, is not written, and reads back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSCheckQiecuo")]
	public class CSCheckQiecuo : IExtensible {
		private long _toPlayerId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"toPlayerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long toPlayerId {
			get { return _toPlayerId; }
			set { _toPlayerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
