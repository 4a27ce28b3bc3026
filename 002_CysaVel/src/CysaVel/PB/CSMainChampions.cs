/*
 * A protobuf-net message with no members of its own, so its encoded form is empty and only its
 * type sets it apart from the other requests.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSMainChampions")]
	public class CSMainChampions : global::ProtoBuf.IExtensible
	{
		public CSMainChampions() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
