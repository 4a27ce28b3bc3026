/*
 * SCAcceptQiecuo declares no fields, so it encodes to zero bytes unless it holds unknown fields
 * kept in its extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCAcceptQiecuo")]
	public class SCAcceptQiecuo : IExtensible {
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
