/*
 * Names one playerId, a 64-bit number under tag 1, in a protobuf-net message. A playerId of 0
 * equals the default and is not written, so the reader also sees 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSAddBlacklist")]
	public class CSAddBlacklist : IExtensible {
		private long _playerId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
