/*
 * Protobuf-net message with a repeated BattleHero list, teams, in field 1 and an int, isDeadPush,
 * in field 2. It also exposes a PID constant copied from OpDefine. Unknown fields go to
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCGetMMOTeamDieInfo")]
  public class SCGetMMOTeamDieInfo : IExtensible
  {
    public const int PID = OpDefine.SCGetMMOTeamDieInfo;
    private readonly List<BattleHero> _teams = new List<BattleHero>();
    /// <summary>
    /// The repeated field has no DefaultValue. Each BattleHero is written as its own
    /// length-prefixed field 1 entry, and an empty list contributes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleHero> teams
    {
      get { return _teams; }
    }
  
    private int _isDeadPush = default(int);
    /// <summary>
    /// isDeadPush is an int, not a bool, so any value can be carried. Only 0 is skipped, for
    /// example 1 encodes as 10 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isDeadPush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isDeadPush
    {
      get { return _isDeadPush; }
      set { _isDeadPush = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
