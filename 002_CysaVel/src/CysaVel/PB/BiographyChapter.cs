/*
 * Defines a protobuf-net message for one chapter's progress: its id, a star count and a box
 * status, all optional varint integers.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"BiographyChapter")]
  public class BiographyChapter : IExtensible
  {
    private int _bioChapterId;
    private int _bioChapterStar;
    /// <summary>
    /// Stored as a raw int, and the class applies no range check to the star count or the status.
    /// </summary>
    private int _bioChapterBoxStatus;
    private IExtension extensionObject;
		
    /// <summary>
    /// Each member's zero DefaultValue lets protobuf-net skip it when it holds 0, so an untouched
    /// chapter serializes as an empty message and reads back with every field at 0.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"bioChapterId", DataFormat = DataFormat.TwosComplement)]
    public int bioChapterId
    {
      get { return _bioChapterId; }
      set { _bioChapterId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"bioChapterStar", DataFormat = DataFormat.TwosComplement)]
    public int bioChapterStar
    {
      get { return _bioChapterStar; }
      set { _bioChapterStar = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"bioChapterBoxStatus", DataFormat = DataFormat.TwosComplement)]
    public int bioChapterBoxStatus
    {
      get { return _bioChapterBoxStatus; }
      set { _bioChapterBoxStatus = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
