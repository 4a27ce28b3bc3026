/*
 * Protobuf-net contract CSLeaveTeam with no declared fields, only extensionObject for unknown
 * ones.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSLeaveTeam")]
	public class CSLeaveTeam : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
