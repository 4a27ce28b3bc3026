/*
 * Carries one logo number under tag 1 as a protobuf-net message. It is written as a varint and
 * skipped when it is 0, which the reader restores from the default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangeUnionLogo")]
	public class CSChangeUnionLogo : IExtensible {
		private int _logo = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"logo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int logo {
			get { return _logo; }
			set { _logo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
