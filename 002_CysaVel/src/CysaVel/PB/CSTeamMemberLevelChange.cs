/*
 * Protobuf-net message with two ints, newLevel as field 1 and newVipLevel as field 2, both
 * TwosComplement varints. Unknown fields are preserved in extensionObject for round-tripping.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamMemberLevelChange")]
  public class CSTeamMemberLevelChange : IExtensible
  {
    private int _newLevel;
    /// <summary>
    /// newLevel 50 is written as 08 32. A value of 0 is omitted, since it matches DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newLevel
    {
      get { return _newLevel; }
      set { _newLevel = value; }
    }
    private int _newVipLevel;
    /// <summary>
    /// newVipLevel is independent of newLevel: each is skipped on its own when zero, so a message
    /// may carry one, both or neither.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newVipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int newVipLevel
    {
      get { return _newVipLevel; }
      set { _newVipLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
