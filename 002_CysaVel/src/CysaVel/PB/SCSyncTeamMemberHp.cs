/*
 * Protobuf-net message with a long playerId in field 1 and two doubles, currentHp and maxHp, in
 * fields 2 and 3. Unknown fields are preserved in extensionObject. Each value is skipped when it
 * equals its zero default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCSyncTeamMemberHp")]
  public class SCSyncTeamMemberHp : IExtensible
  {
    private long _playerId;
    /// <summary>
    /// playerId 0 matches DefaultValue and is left out, so a receiver reading 0 cannot tell whether
    /// it was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private double _currentHp;
    /// <summary>
    /// A currentHp of exactly 0.0 equals the default and is omitted. Reading the message back still
    /// yields 0.0, so the value is unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"currentHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double currentHp
    {
      get { return _currentHp; }
      set { _currentHp = value; }
    }
    private double _maxHp;
    /// <summary>
    /// maxHp is independent of currentHp; each is omitted on its own when zero, so either can be
    /// absent while the other is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double maxHp
    {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
