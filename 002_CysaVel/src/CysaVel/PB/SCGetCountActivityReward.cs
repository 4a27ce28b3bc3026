/*
 * A protobuf-net reply with no fields, so its encoded body is empty; the extension object keeps
 * any fields the class does not declare.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetCountActivityReward")]
	public class SCGetCountActivityReward : global::ProtoBuf.IExtensible
	{
        public SCGetCountActivityReward() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
