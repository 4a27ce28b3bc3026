/*
 * A protobuf-net message with no fields, so an instance serializes to no field data and only its
 * contract name identifies it; fields a sender adds beyond this schema are kept through the
 * extension hook.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSApplyChampions")]
	public class CSApplyChampions : global::ProtoBuf.IExtensible
	{
		public CSApplyChampions() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
