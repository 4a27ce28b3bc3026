/*
 * Holds one title attribute entry as a four-field protobuf-net message: the title id, an attribute
 * type, a double value and a string valueType. TitleInfo collects these entries in its baseProp
 * list at tag 14. The members are plain storage, and the extension hook keeps tags this contract
 * does not declare.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleBaseProp")]
  public class TitleBaseProp : global::ProtoBuf.IExtensible
  {
    
    private int _titleId;
    private int _attrType;
    private double _attrValue;
    /// <summary>
    /// _valueType starts as "" to match its DefaultValue(""), so an empty value is omitted and an
    /// absent one reads back as "".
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
    /// attrValue is a double with 0d as its default, so a zero value is not written and reads back
    /// as 0.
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
    /// Creates the unknown-field store on demand so unrecognised tags survive re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
