/*
 * A protobuf-net request with no fields, so its encoded body is empty; fields a sender adds beyond
 * this schema are held in extensionObject, so re-serializing keeps them.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSApplyUnionCount")]
	public class CSApplyUnionCount : global::ProtoBuf.IExtensible
	{
        public CSApplyUnionCount() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
