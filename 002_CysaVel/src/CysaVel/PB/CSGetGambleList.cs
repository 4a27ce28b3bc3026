/*
 * An empty protobuf-net contract: it serializes to no bytes, and every field decoded into it is
 * stored only in the extension object, to be written back as read.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetGambleList")]
  public class CSGetGambleList : global::ProtoBuf.IExtensible
  {
    public CSGetGambleList() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
