/*
 * Defines a protobuf-net message for one mission's progress: an id, a star count and two status
 * integers. Members are optional varints with zero defaults, so zero-valued members are left off
 * the wire and an absent one reads back as 0.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"BiographyMission")]
  public class BiographyMission : IExtensible
  {
    private int _bioMissionId;
    private int _bioMissionStar;
    private int _bioMissionFirstStatus;
    private int _bioMission3StarStatus;
    /// <summary>
    /// Holds fields beyond tag 4 that arrive on the wire, so they survive a read and rewrite.
    /// </summary>
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"bioMissionId", DataFormat = DataFormat.TwosComplement)]
    public int bioMissionId
    {
      get { return _bioMissionId; }
      set { _bioMissionId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"bioMissionStar", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bioMissionStar
    {
      get { return _bioMissionStar; }
      set { _bioMissionStar = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"bioMissionFirstStatus", DataFormat = DataFormat.TwosComplement)]
    public int bioMissionFirstStatus
    {
      get { return _bioMissionFirstStatus; }
      set { _bioMissionFirstStatus = value; }
    }
    /// <summary>
    /// Tag 4 is a second status code beside tag 3. Both are plain ints, so the class enforces no
    /// set of allowed values.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"bioMission3StarStatus", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bioMission3StarStatus
    {
      get { return _bioMission3StarStatus; }
      set { _bioMission3StarStatus = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
