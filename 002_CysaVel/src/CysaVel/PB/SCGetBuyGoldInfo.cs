/*
 * Returns one int, buyCount, under tag 1 of a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetBuyGoldInfo")]
  public class SCGetBuyGoldInfo : global::ProtoBuf.IExtensible
  {
    public SCGetBuyGoldInfo() {}
    
    /// <summary>
    /// A count of zero is the default and sends no bytes at all, so an empty reply decodes to
    /// buyCount 0; a count of 3 encodes as 0x08 0x03.
    /// </summary>
    private int _buyCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyCount
    {
      get { return _buyCount; }
      set { _buyCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
