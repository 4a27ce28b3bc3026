/*
 * Sends a single gambleId through a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlayGamble")]
  public class CSPlayGamble : global::ProtoBuf.IExtensible
  {
    public CSPlayGamble() {}
    
    /// <summary>
    /// Mapped to tag 2 rather than 1, so its key byte is 0x10. A tag-1 field from a peer would not
    /// fill this property and would sit in the extension object instead.
    /// </summary>
    private int _gambleId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gambleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gambleId
    {
      get { return _gambleId; }
      set { _gambleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
