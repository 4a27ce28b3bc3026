/*
 * Carries boxId and itemNum as varint ints under tags 1 and 2 of a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetOneMoreBoxReward")]
  public class CSGetOneMoreBoxReward : global::ProtoBuf.IExtensible
  {
    public CSGetOneMoreBoxReward() {}
    
    private int _boxId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boxId
    {
      get { return _boxId; }
      set { _boxId = value; }
    }
    /// <summary>
    /// A negative itemNum is still encoded as two's complement, so -1 costs ten bytes on the wire
    /// while 1 costs one; zero is omitted.
    /// </summary>
    private int _itemNum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    /// <summary>
    /// Keeps unrecognized tags so they can be round-tripped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
