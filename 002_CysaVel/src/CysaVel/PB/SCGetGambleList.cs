/*
 * Returns a repeated list of GambleInfo records as tag 1 of a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetGambleList")]
  public class SCGetGambleList : global::ProtoBuf.IExtensible
  {
    public SCGetGambleList() {}
    
    /// <summary>
    /// Read-only and created with the instance, so it is empty rather than null when nothing was
    /// sent; each decoded entry is appended, keeping stream order and any duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.GambleInfo> _gambleInfos = new global::System.Collections.Generic.List<global::CysaVel.PB.GambleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gambleInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.GambleInfo> gambleInfos
    {
      get { return _gambleInfos; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
