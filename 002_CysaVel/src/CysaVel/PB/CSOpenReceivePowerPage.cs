/*
 * Field-free protobuf-net request whose serialized form is empty apart from unknown fields kept
 * through the IExtensible hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSOpenReceivePowerPage")]
	public class CSOpenReceivePowerPage : IExtensible {
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
