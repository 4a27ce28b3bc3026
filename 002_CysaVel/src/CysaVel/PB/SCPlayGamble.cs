/*
 * Returns two lists of SingleObject records, itemList and extraItemList, and an int
 * mustGetAfterTimes in a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPlayGamble")]
  public class SCPlayGamble : global::ProtoBuf.IExtensible
  {
    public SCPlayGamble() {}
    
    /// <summary>
    /// Both lists share one element type but sit under separate tags 1 and 2, so the reader keeps
    /// their entries apart; each list is empty, not null, when nothing was sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _itemList = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
    [global::ProtoBuf.ProtoMember(1, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> itemList
    {
      get { return _itemList; }
    }
  
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> _extraItemList = new global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject>();
    [global::ProtoBuf.ProtoMember(2, Name=@"extraItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.SingleObject> extraItemList
    {
      get { return _extraItemList; }
    }
  
    /// <summary>
    /// Zero is the default and is omitted, so a reply without tag 3 decodes as 0; a value of 10 is
    /// written as the bytes 0x18 0x0A.
    /// </summary>
    private int _mustGetAfterTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mustGetAfterTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mustGetAfterTimes
    {
      get { return _mustGetAfterTimes; }
      set { _mustGetAfterTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
