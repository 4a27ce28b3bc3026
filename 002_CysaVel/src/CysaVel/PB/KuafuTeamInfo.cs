/*
 * A protobuf-net contract for a team. It holds a repeated BattleHero list, a repeated int list of
 * tiantiChangeTeamCost values and three change-team counters. Both lists are get-only and filled
 * by appending during deserialization. The counters are independent ints with no relation enforced
 * here, and zero counters are omitted on write.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuTeamInfo")]
  [global::System.Serializable]
  public class KuafuTeamInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Heroes are kept in payload order. Merging into an existing instance adds to the heroes
    /// already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.BattleHero> _team = new global::System.Collections.Generic.List<CysaVel.PB.BattleHero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.BattleHero> team
    {
      get { return _team; }
    }

    /// <summary>
    /// Repeated int without IsPacked, so each entry is its own tag-2 varint and the entry order is
    /// kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _tiantiChangeTeamCost = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"tiantiChangeTeamCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> tiantiChangeTeamCost
    {
      get { return _tiantiChangeTeamCost; }
    }

    /// <summary>
    /// This and the two counters below are stored exactly as given. Nothing here derives
    /// leftChangeTeamCount from the other two; for example, a max of 3 and a count bought of 1 do
    /// not force a left count of 2.
    /// </summary>
    private int _maxBuyChangeTeamCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxBuyChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxBuyChangeTeamCount
    {
      get { return _maxBuyChangeTeamCount; }
      set { _maxBuyChangeTeamCount = value; }
    }

    private int _buyChangeTeamCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buyChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyChangeTeamCount
    {
      get { return _buyChangeTeamCount; }
      set { _buyChangeTeamCount = value; }
    }

    /// <summary>
    /// A leftChangeTeamCount of 0 is omitted on write and reads back as 0.
    /// </summary>
    private int _leftChangeTeamCount = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leftChangeTeamCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftChangeTeamCount
    {
      get { return _leftChangeTeamCount; }
      set { _leftChangeTeamCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
