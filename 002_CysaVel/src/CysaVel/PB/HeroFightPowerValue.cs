/*
 * Defines a protobuf-net message giving one hero's fight power as an overall value plus four
 * separate values, all optional varint integers keyed by hero id. The class only stores these
 * numbers. It computes no total and checks no relation between them.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"HeroFightPowerValue")]
  public class HeroFightPowerValue : IExtensible
  {
    private int _heroId;
    private int _fightPower;
    private int _mmoFightPower;
    private int _fubenFightPower;
    private int _arenaFightPower;
    private int _breakThroughFightPower;
    private IExtension extensionObject;
		
    /// <summary>
    /// Explicit parameterless constructor. protobuf-net can use it to create instances on read, and
    /// every field stays at 0 until the wire sets it.
    /// </summary>
    public HeroFightPowerValue() {}
		
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Each value is an int, so figures above int.MaxValue cannot be carried. Zeros are omitted on
    /// write because of the DefaultValue.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"fightPower", DataFormat = DataFormat.TwosComplement)]
    public int fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"mmoFightPower", DataFormat = DataFormat.TwosComplement)]
    public int mmoFightPower
    {
      get { return _mmoFightPower; }
      set { _mmoFightPower = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"fubenFightPower", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int fubenFightPower
    {
      get { return _fubenFightPower; }
      set { _fubenFightPower = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"arenaFightPower", DataFormat = DataFormat.TwosComplement)]
    public int arenaFightPower
    {
      get { return _arenaFightPower; }
      set { _arenaFightPower = value; }
    }
    /// <summary>
    /// Tag 6 is the highest member tag. Any higher tag read from the wire goes to the extension
    /// object.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"breakThroughFightPower", DataFormat = DataFormat.TwosComplement)]
    public int breakThroughFightPower
    {
      get { return _breakThroughFightPower; }
      set { _breakThroughFightPower = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
