/*
 * Defines a protobuf-net message for one entry of a BattleUserInput list: a commondType and
 * commondId, an execudeCount, and an offsetx/offsety pair.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"InputCell")]
  public class InputCell : IExtensible
  {
    private int _commondType;
    private int _commondId;
    private int _execudeCount;
    /// <summary>
    /// The offsets are FixedSize floats, four bytes each when written. An offset of 0 is omitted
    /// because of the DefaultValue and reads back as 0.
    /// </summary>
    private float _offsetx;
    private float _offsety;
    private IExtension extensionObject;
		
    /// <summary>
    /// Tags 1 to 5 are the wire contract. Renaming a property leaves stored data readable, but
    /// changing a tag number does not.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"commondType", DataFormat = DataFormat.TwosComplement)]
    public int commondType
    {
      get { return _commondType; }
      set { _commondType = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"commondId", DataFormat = DataFormat.TwosComplement)]
    public int commondId
    {
      get { return _commondId; }
      set { _commondId = value; }
    }
    /// <summary>
    /// execudeCount is a plain int, and the class does not reject zero or negative values.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"execudeCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int execudeCount
    {
      get { return _execudeCount; }
      set { _execudeCount = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"offsetx", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float offsetx
    {
      get { return _offsetx; }
      set { _offsetx = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"offsety", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float offsety
    {
      get { return _offsety; }
      set { _offsety = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
