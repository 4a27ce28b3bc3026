/*
 * Defines a protobuf-net message carrying custumeId as an optional varint int at tag 1. Zero is
 * the declared default, so a zero custumeId is not written, and a missing field decodes to zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSRideUseCustume")]
	public class CSRideUseCustume : IExtensible {
		private int _custumeId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"custumeId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int custumeId {
			get { return _custumeId; }
			set { _custumeId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
