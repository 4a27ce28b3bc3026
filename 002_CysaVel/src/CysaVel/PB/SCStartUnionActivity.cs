/*
 * A protobuf-net message with no fields, so it serializes to an empty body. Its extensionObject
 * field is declared before the constructor but serves the same unknown-field role.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCStartUnionActivity")]
    public class SCStartUnionActivity : global::ProtoBuf.IExtensible
    {
      private global::ProtoBuf.IExtension extensionObject;

      public SCStartUnionActivity() {}

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
