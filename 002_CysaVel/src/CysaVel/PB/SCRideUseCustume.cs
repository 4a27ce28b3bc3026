/*
 * Sends one int, rideCustumeId, as protobuf field 1 in TwosComplement format; an id of 0 is
 * omitted on write and cannot be told apart from a missing field on read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideUseCustume")]
	public class SCRideUseCustume : IExtensible {
		private int _rideCustumeId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rideCustumeId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideCustumeId {
			get { return _rideCustumeId; }
			set { _rideCustumeId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
