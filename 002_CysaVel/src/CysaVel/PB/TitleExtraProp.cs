/*
 * Matches TitleBaseProp in every field, tag and type, but under its own contract name. TitleInfo
 * keeps these entries in a separate extraProp list at tag 15. The two types are not
 * interchangeable in code, though their wire layouts are identical, and the extension hook keeps
 * unknown tags.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleExtraProp")]
  public class TitleExtraProp : global::ProtoBuf.IExtensible
  {
    
    private int _titleId;
    private int _attrType;
    private double _attrValue;
    /// <summary>
    /// Starts as "" like its DefaultValue, so an empty valueType is omitted and reads back
    /// unchanged.
    /// </summary>
    private string _valueType = "";
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId; }
      set { _titleId = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attrType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attrType
    {
      get { return _attrType; }
      set { _attrType = value; }
    }
  
    /// <summary>
    /// A zero attrValue equals the 0d default and is left off the wire, so zero and absent read
    /// back the same.
    /// </summary>
    [global::System.ComponentModel.DefaultValue((double)0d), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"attrValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double attrValue
    {
      get { return _attrValue; }
      set { _attrValue = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"valueType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string valueType
    {
      get { return _valueType; }
      set { _valueType = value; }
    }
    /// <summary>
    /// Provides the lazily created store that lets protobuf-net carry fields this contract lacks.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
