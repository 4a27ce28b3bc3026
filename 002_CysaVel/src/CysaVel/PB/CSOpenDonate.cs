/*
 * Defines a protobuf-net message with one optional varint field, DonateId, at tag 1. Its declared
 * default is zero, so a zero DonateId is skipped on write and a missing tag reads as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSOpenDonate")]
	public class CSOpenDonate : IExtensible {
		private int _DonateId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"DonateId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int DonateId {
			get { return _DonateId; }
			set { _DonateId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
