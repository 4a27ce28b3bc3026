/*
 * Protobuf-net contract CSFillOfflinePlayer with no declared fields, so its encoded form holds
 * only preserved unknown fields, if there are any.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSFillOfflinePlayer")]
	public class CSFillOfflinePlayer : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
