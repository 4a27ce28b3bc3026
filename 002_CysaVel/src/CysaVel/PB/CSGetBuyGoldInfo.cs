/*
 * Declares a protobuf-net message with no mapped fields, so a fresh instance serializes to zero
 * bytes and any fields read in end up only in the extension object.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetBuyGoldInfo")]
  public class CSGetBuyGoldInfo : global::ProtoBuf.IExtensible
  {
    public CSGetBuyGoldInfo() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
