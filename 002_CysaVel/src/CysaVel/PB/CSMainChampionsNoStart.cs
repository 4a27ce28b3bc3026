/*
 * A protobuf-net message without fields; the private extensionObject, filled through the explicit
 * IExtensible method, keeps any fields this schema does not declare.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSMainChampionsNoStart")]
	public class CSMainChampionsNoStart : global::ProtoBuf.IExtensible
	{
		public CSMainChampionsNoStart() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
