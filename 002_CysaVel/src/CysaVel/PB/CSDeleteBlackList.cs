/*
 * Carries one blackListId, a 64-bit number under tag 1, as a protobuf-net message. A value of 0
 * equals the default and is left out, so the reader sees 0 again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSDeleteBlackList")]
	public class CSDeleteBlackList : IExtensible {
		private long _blackListId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"blackListId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long blackListId {
			get { return _blackListId; }
			set { _blackListId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
