/*
 * Holds a fubenId under tag 1 and a battleNum under tag 2, both varint ints in a protobuf-net
 * message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSJumpFuben")]
  public class CSJumpFuben : global::ProtoBuf.IExtensible
  {
    public CSJumpFuben() {}
    
    private int _fubenId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fubenId
    {
      get { return _fubenId; }
      set { _fubenId = value; }
    }
    /// <summary>
    /// Nothing in this class limits battleNum's range. Zero is dropped on write and reads back as
    /// zero, and a negative count still encodes, as ten bytes.
    /// </summary>
    private int _battleNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleNum
    {
      get { return _battleNum; }
      set { _battleNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
