/*
 * Wraps a single int, fubenId, as a varint under tag 1 of a protobuf-net message; a zero id
 * matches the declared default and is not written at all.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBeginFubenBattle")]
  public class CSBeginFubenBattle : global::ProtoBuf.IExtensible
  {
    public CSBeginFubenBattle() {}
    
    private int _fubenId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fubenId
    {
      get { return _fubenId; }
      set { _fubenId = value; }
    }
    /// <summary>
    /// Unmapped tags read from a stream are kept here and written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
