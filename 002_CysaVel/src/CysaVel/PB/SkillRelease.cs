/*
 * Defines a protobuf-net message that pairs a hero id with a frame number, both optional varint
 * integers.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"SkillRelease")]
  public class SkillRelease : IExtensible
  {
    private int _heroId;
    private int _frameNum;
    /// <summary>
    /// Keeps unread fields so they survive a rewrite.
    /// </summary>
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// frameNum is a plain int with no range check. A value of 0 is omitted on write and reads back
    /// as 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"frameNum", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int frameNum
    {
      get { return _frameNum; }
      set { _frameNum = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
