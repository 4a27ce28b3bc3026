/*
 * Defines a protobuf-net message with no declared fields. Serialized, it is empty apart from any
 * unknown fields held in its extension object.
 */
using System;
using ProtoBuf;
namespace CysaVel.PB{
	[ProtoContract(Name="CSGetDragonTreasureTime")]
	[Serializable]
	public class CSGetDragonTreasureTime : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
}
