/*
 * Defines a protobuf-net message for one item quantity change: a class id, an object id, an
 * increment and a final amount.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"ItemChange")]
  public class ItemChange : IExtensible
  {
    private int _classId;
    private int _objId;
    /// <summary>
    /// incrNum and finalNum are longs written as varints. The class does not check that they agree
    /// with each other; it only carries both numbers.
    /// </summary>
    private long _incrNum;
    private long _finalNum;
    private IExtension extensionObject;
		
    [ProtoMember(1, IsRequired = false, Name=@"classId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int classId
    {
      get { return _classId; }
      set { _classId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"objId", DataFormat = DataFormat.TwosComplement)]
    public int objId
    {
      get { return _objId; }
      set { _objId = value; }
    }
    /// <summary>
    /// A negative incrNum is still carried correctly, but as a TwosComplement varint it takes ten
    /// bytes.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(3, IsRequired = false, Name=@"incrNum", DataFormat = DataFormat.TwosComplement)]
    public long incrNum
    {
      get { return _incrNum; }
      set { _incrNum = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"finalNum", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long finalNum
    {
      get { return _finalNum; }
      set { _finalNum = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
