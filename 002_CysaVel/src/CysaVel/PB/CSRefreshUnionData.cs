/*
 * A protobuf-net message declaring no fields, serialized as an empty body; fields unknown to this
 * class survive a read and re-write through the extension object.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSRefreshUnionData")]
	public class CSRefreshUnionData : global::ProtoBuf.IExtensible
	{
        public CSRefreshUnionData() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
