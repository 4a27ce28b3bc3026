/*
 * Defines a protobuf-net message for one attribute entry: an integer id, a type string and a float
 * value, each optional. Fields read from the wire that match no member are kept by the extension
 * object and written back out, so a round trip keeps them.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"AttrValue")]
  public class AttrValue : IExtensible
  {
    private int _attrId;
    private string _attrValueType = string.Empty;
    private float _attrValue;
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"attrId", DataFormat = DataFormat.TwosComplement)]
    public int attrId
    {
      get { return _attrId; }
      set { _attrId = value; }
    }
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"attrValueType", DataFormat = DataFormat.Default)]
    public string attrValueType
    {
      get { return _attrValueType; }
      set { _attrValueType = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four raw bytes. The zero DefaultValue lets protobuf-net omit
    /// it when it equals 0.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"attrValue", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float attrValue
    {
      get { return _attrValue; }
      set { _attrValue = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
