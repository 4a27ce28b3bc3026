/*
 * A protobuf-net message with no fields, so only its type says what is asked. GetExtensionObject
 * creates the store for unrecognised fields only when createIfMissing is true.
 */
namespace CysaVel.PB
{
  [System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGetCountActivityInfo")]
  public class CSGetCountActivityInfo : global::ProtoBuf.IExtensible
  {
        public CSGetCountActivityInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
