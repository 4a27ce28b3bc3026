/*
 * A protobuf-net message with no fields, so serializing it yields no field data; unknown fields
 * that arrive are stored in extensionObject rather than dropped.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGetPlayerTypeInfo")]
	public class CSGetPlayerTypeInfo : global::ProtoBuf.IExtensible
	{
        public CSGetPlayerTypeInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
