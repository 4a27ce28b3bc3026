/*
 * Pairs one heroId with a repeated list of SelectedItem records in a protobuf-net message, with
 * tag 1 for the id and tag 2 for each list element.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGiveHeroExpGoodses")]
  public class CSGiveHeroExpGoodses : global::ProtoBuf.IExtensible
  {
    public CSGiveHeroExpGoodses() {}
    
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
  
    /// <summary>
    /// Never null. An empty list writes nothing, and on read each tag-2 entry is decoded as a
    /// nested SelectedItem and appended, duplicates included.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SelectedItem> _items = new global::System.Collections.Generic.List<global::CysaVel.PB.SelectedItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.SelectedItem> items
    {
      get { return _items; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
