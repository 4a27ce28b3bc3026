/*
 * A field-free protobuf-net message: serializing a new instance yields zero bytes, and any field
 * it receives is kept only in the extension object below.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseGoldFinger")]
  public class CSUseGoldFinger : global::ProtoBuf.IExtensible
  {
    public CSUseGoldFinger() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
