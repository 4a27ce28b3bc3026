/*
 * Defines a protobuf-net message for one hero in a battle: a hero id, two int flags, the owning
 * player id and a role type. Every member is optional and has a zero DefaultValue, so a new object
 * serializes to an empty message.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"BattleHero")]
  public class BattleHero : IExtensible
  {
    private int _heroId;
    /// <summary>
    /// isDead and isEmp are plain ints rather than bools, so any nonzero value passes through
    /// unchanged. TwosComplement writes them as varints.
    /// </summary>
    private int _isDead;
    private int _isEmp;
    private long _playerId;
    private int _roleType;
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"isDead", DataFormat = DataFormat.TwosComplement)]
    public int isDead
    {
      get { return _isDead; }
      set { _isDead = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"isEmp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int isEmp
    {
      get { return _isEmp; }
      set { _isEmp = value; }
    }
    /// <summary>
    /// playerId is a 64-bit varint, so a negative id would take ten bytes on the wire.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(4, IsRequired = false, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"roleType", DataFormat = DataFormat.TwosComplement)]
    public int roleType
    {
      get { return _roleType; }
      set { _roleType = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
