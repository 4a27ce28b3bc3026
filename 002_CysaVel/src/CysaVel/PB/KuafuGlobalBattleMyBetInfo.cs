/*
 * Protobuf-net contracts for a player's bet. KuafuGlobalBattleBetInfo holds a bet id and two
 * SelectedItem messages, bet and reward. KuafuGlobalBattleMyBetInfo nests a
 * KuafuGlobalBattlePlayerInfo, a KuafuGlobalBattleRoundNum and one KuafuGlobalBattleBetInfo. All
 * nested references start null and stay null unless their tag is present. The round defaults to
 * ROUND32, which is skipped on write.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuGlobalBattleBetInfo")]
  [global::System.Serializable]
  public class KuafuGlobalBattleBetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A betId of 0 is not written and reads back as 0.
    /// </summary>
    private int _betId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"betId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int betId
    {
      get { return _betId; }
      set { _betId = value; }
    }

    /// <summary>
    /// Tag 2 holds the stake as a SelectedItem. It stays null when absent, so callers must
    /// null-check it.
    /// </summary>
    private  CysaVel.PB.SelectedItem _bet = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.SelectedItem bet
    {
      get { return _bet; }
      set { _bet = value; }
    }

    /// <summary>
    /// Tag 3 uses the same SelectedItem type as bet but is a separate object. A null reward writes
    /// nothing.
    /// </summary>
    private  CysaVel.PB.SelectedItem _reward = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.SelectedItem reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"KuafuGlobalBattleMyBetInfo")]
  [global::System.Serializable]
  public class KuafuGlobalBattleMyBetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This reuses the player message, which carries its own bet at tag 2, so one serialized
    /// message can hold a bet both here and in betInfo. Nothing in this code keeps the two in step.
    /// </summary>
    private  CysaVel.PB.KuafuGlobalBattlePlayerInfo _playerInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.KuafuGlobalBattlePlayerInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }

    /// <summary>
    /// The enum varint defaults to ROUND32, so ROUND32 is omitted and a missing tag 2 restores
    /// ROUND32.
    /// </summary>
    private KuafuGlobalBattleRoundNum _roundNum = KuafuGlobalBattleRoundNum.ROUND32;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roundNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(KuafuGlobalBattleRoundNum.ROUND32)]
    public KuafuGlobalBattleRoundNum roundNum
    {
      get { return _roundNum; }
      set { _roundNum = value; }
    }

    /// <summary>
    /// Stays null unless tag 3 is present. Reading betInfo.bet requires checking both betInfo and
    /// bet for null.
    /// </summary>
    private  CysaVel.PB.KuafuGlobalBattleBetInfo _betInfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"betInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.KuafuGlobalBattleBetInfo betInfo
    {
      get { return _betInfo; }
      set { _betInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
