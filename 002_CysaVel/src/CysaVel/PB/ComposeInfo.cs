/*
 * Holds one compose record as a protobuf-net message. It carries scalar ids, a description,
 * durability and level, two SelectedItem sub-messages and two repeated lists, each bound to a
 * fixed wire tag from 1 to 9. The class is plain get/set storage, and protobuf-net reads and
 * writes it from the attributes alone. The only method, the extension hook at the end, keeps any
 * field whose tag this contract does not declare.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ComposeInfo")]
  public class ComposeInfo : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each backing field starts at the value its DefaultValue attribute names (0, or "" for
    /// _composeDesc). protobuf-net leaves a member off the wire when it equals that default, and a
    /// new instance already holds that value, so an omitted member reads back unchanged. An
    /// initializer that no longer matches its attribute would break that round trip.
    /// </summary>
    private int _talismanId;
    private string _composeDesc = "";
    private int _durability;
    /// <summary>
    /// The lists are readonly and exposed only through a getter. protobuf-net adds decoded elements
    /// to the existing list, so reading into an instance that already has items appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
    private global::CysaVel.PB.SelectedItem _compoundMaterial;
    private global::CysaVel.PB.SelectedItem _compoundCost;
    private int _goodsId;
    private int _level;
    private readonly global::System.Collections.Generic.List<string> _attrNames = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// TwosComplement writes the int as a plain varint: 0 to 127 take one byte, and any negative
    /// value takes ten.
    /// </summary>
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"talismanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int talismanId
    {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"composeDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string composeDesc
    {
      get { return _composeDesc; }
      set { _composeDesc = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"durability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int durability
    {
      get { return _durability; }
      set { _durability = value; }
    }
  
    /// <summary>
    /// Tag 4 is not marked IsPacked, so each int is written as its own tag plus varint, and an
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> type
    {
      get { return _type; }
    }

    /// <summary>
    /// Both SelectedItem members default to null, so an unset one is left off the wire and is still
    /// null after reading. Check for null before dereferencing either one.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"compoundMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem compoundMaterial
    {
      get { return _compoundMaterial; }
      set { _compoundMaterial = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"compoundCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem compoundCost
    {
      get { return _compoundCost; }
      set { _compoundCost = value; }
    }

    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }

    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    [global::ProtoBuf.ProtoMember(9, Name=@"attrNames", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> attrNames
    {
      get { return _attrNames; }
    }
    /// <summary>
    /// Hands protobuf-net the store for fields with undeclared tags. Extensible creates that store
    /// on first request only when createIfMissing is true, so unknown data survives a
    /// read-then-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
