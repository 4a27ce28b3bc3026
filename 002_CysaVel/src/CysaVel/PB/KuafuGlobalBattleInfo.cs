/*
 * Protobuf-net contracts that nest three levels. KuafuGlobalBattleRoundInfo holds a list of
 * KuafuGlobalBattleInfo, each holding a list of KuafuGlobalBattlePlayerInfo, and each of those
 * wraps a PlayerSimpleInfo, a SelectedItem bet and an int result. The round message also carries
 * two KuafuGlobalBattleRoundNum values, a state int, a bet flag and two long times. Nested
 * messages start null and stay null unless their tag appears, so readers must check playerInfo and
 * bet before use. Enum fields start at ROUND32, which is skipped on write.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuGlobalBattlePlayerInfo")]
  [global::System.Serializable]
  public class KuafuGlobalBattlePlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null by default and left null when the payload has no tag 1. A DefaultValue of null means a
    /// null player is simply not written.
    /// </summary>
    private  CysaVel.PB.PlayerSimpleInfo _playerInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public  CysaVel.PB.PlayerSimpleInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }

    /// <summary>
    /// Same null rules as playerInfo. The SelectedItem is written length-prefixed at tag 2 only
    /// when set.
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
    /// An int at tag 3. A result of 0 is omitted and reads back as 0, the same as an absent result.
    /// </summary>
    private int _battleResult = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleResult
    {
      get { return _battleResult; }
      set { _battleResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"KuafuGlobalBattleInfo")]
  [global::System.Serializable]
  public class KuafuGlobalBattleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated nested messages at tag 1, appended in payload order into this get-only list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattlePlayerInfo> _players = new global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattlePlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattlePlayerInfo> players
    {
      get { return _players; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"KuafuGlobalBattleRoundInfo")]
  [global::System.Serializable]
  public class KuafuGlobalBattleRoundInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The enum is sent as its underlying integer varint. ROUND32 is both the field initializer and
    /// the DefaultValue, so a round equal to ROUND32 is not written. A reader that finds no tag 1
    /// lands on ROUND32 again.
    /// </summary>
    private KuafuGlobalBattleRoundNum _roundNum = KuafuGlobalBattleRoundNum.ROUND32;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roundNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(KuafuGlobalBattleRoundNum.ROUND32)]
    public KuafuGlobalBattleRoundNum roundNum
    {
      get { return _roundNum; }
      set { _roundNum = value; }
    }

    /// <summary>
    /// Each KuafuGlobalBattleInfo element is itself a message with its own player list, so one
    /// round message can carry many players across several battles.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattleInfo> _battleInfo = new global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattleInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"battleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.KuafuGlobalBattleInfo> battleInfo
    {
      get { return _battleInfo; }
    }

    /// <summary>
    /// A battleState of 0 is omitted on write. The code attaches no meaning to the values; they are
    /// passed through as ints.
    /// </summary>
    private int _battleState = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battleState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battleState
    {
      get { return _battleState; }
      set { _battleState = value; }
    }

    /// <summary>
    /// A false bet flag is not written and is restored as false from the initializer.
    /// </summary>
    private bool _betState = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"betState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool betState
    {
      get { return _betState; }
      set { _betState = value; }
    }

    /// <summary>
    /// A long varint at tag 5. A value of 0 is omitted; no unit or epoch is applied here.
    /// </summary>
    private long _battleTime = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long battleTime
    {
      get { return _battleTime; }
      set { _battleTime = value; }
    }

    /// <summary>
    /// This field is separate from roundNum at tag 1 and nothing keeps the two equal. It uses the
    /// same ROUND32 default, which is skipped on write.
    /// </summary>
    private KuafuGlobalBattleRoundNum _currentRound = KuafuGlobalBattleRoundNum.ROUND32;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currentRound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(KuafuGlobalBattleRoundNum.ROUND32)]
    public KuafuGlobalBattleRoundNum currentRound
    {
      get { return _currentRound; }
      set { _currentRound = value; }
    }

    /// <summary>
    /// A long at tag 7, independent of battleTime. A value of 0 is omitted and reads back as 0.
    /// </summary>
    private long _enterTime = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"enterTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long enterTime
    {
      get { return _enterTime; }
      set { _enterTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
