/*
 * Defines a protobuf-net message naming one chosen item by class id and object id, together with a
 * number, all optional varint integers.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"SelectedItem")]
  public class SelectedItem : IExtensible
  {
    private int _classId;
    private int _objId;
    private int _number;
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"classId", DataFormat = DataFormat.TwosComplement)]
    public int classId
    {
      get { return _classId; }
      set { _classId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"objId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int objId
    {
      get { return _objId; }
      set { _objId = value; }
    }
    /// <summary>
    /// number is a plain int with a zero default, so a selection of 0 is left off the wire and
    /// reads back as 0. No range is enforced here.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
