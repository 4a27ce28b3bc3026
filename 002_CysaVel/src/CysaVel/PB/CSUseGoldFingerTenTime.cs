/*
 * Has no mapped members, so it encodes to an empty payload; tags read into it are preserved only
 * through the extension object, which is created on demand.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUseGoldFingerTenTime")]
  public class CSUseGoldFingerTenTime : global::ProtoBuf.IExtensible
  {
    public CSUseGoldFingerTenTime() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
