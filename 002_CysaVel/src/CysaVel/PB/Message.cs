/*
 * Defines protobuf-net message classes that carry requests and replies about country war, rebirth,
 * commands, zhen yan and zhen fa, image data, item use, trucks, NPCs and the world boss. Each
 * class only holds data: scalar fields start at 0, "" or null, and a field is left off the wire
 * while it holds that default. Repeated fields are getter-only lists that the deserializer appends
 * to. Every class implements IExtensible, so fields that this code does not know about are kept in
 * a per-instance store and written again on the next serialization. No state is shared between
 * instances, and the code requires no call order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

#pragma warning disable 642

namespace CysaVel.PB {
  /// <summary>
  /// The contract name matters only for schema output, because the wire format uses field numbers
  /// alone. With no members, this message serializes to zero bytes unless extension data was
  /// captured, and an empty buffer deserializes to a valid instance.
  /// </summary>
  [ProtoContract(Name="SCGetCountryWarDailyReward")]
  [Serializable]
  public class SCGetCountryWarDailyReward : IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net has unknown fields to store. Each instance owns its own store.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it can be reached only through an IExtensible
    /// reference. With createIfMissing true, Extensible.GetExtensionObject creates the store
    /// through the ref argument. Otherwise it returns the current value, which may be null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one optional int on field number 1.
  /// </summary>
  [ProtoContract(Name="CSLeaveCountryWar")]
  [Serializable]
  public class CSLeaveCountryWar : IExtensible
  {
    /// <summary>
    /// The initializer must stay equal to the DefaultValue attribute below. The writer skips a
    /// value equal to that default, and the reader leaves the initializer in place when the field
    /// is absent, so both sides then agree on 0.
    /// </summary>
    private int _leaveReason = default(int);
    /// <summary>
    /// TwosComplement means a plain varint. For example, leaveReason 3 is written as 0x08 0x03,
    /// where the tag is (1&lt;&lt;3)|0. A value of 0 writes nothing, and -1 is sign-extended to a
    /// 10-byte varint.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name="leaveReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int leaveReason
    {
      get { return _leaveReason; }
      set { _leaveReason = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply holding a result code on field 1 and a text message on field 2.
  /// </summary>
  [ProtoContract(Name="SCLeaveCountryWar")]
  [Serializable]
  public class SCLeaveCountryWar : IExtensible
  {
    /// <summary>
    /// A leaveResult of 0 is not sent, so the receiver cannot tell an explicit 0 from a missing
    /// field.
    /// </summary>
    private int _leaveResult = default(int);
    [ProtoMember(1, IsRequired = false, Name="leaveResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int leaveResult
    {
      get { return _leaveResult; }
      set { _leaveResult = value; }
    }
  
    /// <summary>
    /// Starting at "" means a reply without field 2 reads as an empty string rather than null. An
    /// empty errorMsg equals the declared default and is omitted on write.
    /// </summary>
    private string _errorMsg = "";
    /// <summary>
    /// Strings are length-delimited. The tag is (2&lt;&lt;3)|2 = 0x12, followed by the UTF-8 byte
    /// count and the bytes, so "ok" becomes 0x12 0x02 0x6F 0x6B.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name="errorMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string errorMsg
    {
      get { return _errorMsg; }
      set { _errorMsg = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Besides its one wire field, this class exposes two compile-time identifiers taken from
  /// OpDefine.
  /// </summary>
  [ProtoContract(Name="CSCountryWarPlayerReborn")]
  [Serializable]
  public class CSCountryWarPlayerReborn : IExtensible
  {
    /// <summary>
    /// A const is copied into the compiled code of every caller. If OpDefine changes, the code that
    /// reads PID must be rebuilt to see the new value.
    /// </summary>
    public const int PID = OpDefine.CSCountryWarPlayerReborn;
    /// <summary>
    /// Holds the value of OpDefine.SCCountryWarPlayerReborn. Neither const is a ProtoMember, so
    /// neither is serialized.
    /// </summary>
    public const int PID_BackTownReborn = OpDefine.SCCountryWarPlayerReborn;
    private int _rebornType = default(int);
    /// <summary>
    /// An int varint on field 1. A rebornType of 0 is omitted, like the other scalar fields.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name="rebornType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int rebornType
    {
      get { return _rebornType; }
      set { _rebornType = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply carrying one nested message on field 1.
  /// </summary>
  [ProtoContract(Name="SCCountryWarPlayerReborn")]
  [Serializable]
  public class SCCountryWarPlayerReborn : IExtensible
  {
    /// <summary>
    /// Defaults to null, and a null reference is not written. A reader that finds no field 1 leaves
    /// sceneInfo null, so consumers need to check before use.
    /// </summary>
    private CountryWarSceneInfo _sceneInfo = null;
    /// <summary>
    /// default(CountryWarSceneInfo) is null for a class type, which matches the field initializer.
    /// When present, the nested message is written as tag 0x0A, then its length, then its bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name="sceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(CountryWarSceneInfo))]
    public CountryWarSceneInfo sceneInfo
    {
      get { return _sceneInfo; }
      set { _sceneInfo = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Batches sixteen independent lists of in-scene events into one message, each list on its own
  /// field number from 1 to 16.
  /// </summary>
  [ProtoContract(Name="SCCountryWarPlayerOperate")]
  [Serializable]
  public class SCCountryWarPlayerOperate : IExtensible
  {
    /// <summary>
    /// Created once per instance and never replaced. With no setter, protobuf-net adds decoded
    /// items to this existing list. Deserializing into an instance that already holds items
    /// therefore appends rather than replaces. An empty list writes nothing and reads back empty,
    /// never null.
    /// </summary>
    private readonly List<MoveOperate> _move = new List<MoveOperate>();
    /// <summary>
    /// Repeated fields take no IsRequired or DefaultValue. Each element is written as its own
    /// field-1 record: 0x0A, its length, then its bytes.
    /// </summary>
    [ProtoMember(1, Name="move", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MoveOperate> move
    {
      get { return _move; }
    }
  
    private readonly List<PlayerAppear> _appearPlayers = new List<PlayerAppear>();
    [ProtoMember(2, Name="appearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerAppear> appearPlayers
    {
      get { return _appearPlayers; }
    }
  
    /// <summary>
    /// Order inside one list survives the round trip. Order across lists does not, because the
    /// fields are written grouped by number, so a receiver cannot rebuild how appear, move and
    /// disappear events were interleaved.
    /// </summary>
    private readonly List<WarWeaponAppear> _appearWeapons = new List<WarWeaponAppear>();
    [ProtoMember(3, Name="appearWeapons", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarWeaponAppear> appearWeapons
    {
      get { return _appearWeapons; }
    }
  
    private readonly List<WarFlagAppear> _appearFlags = new List<WarFlagAppear>();
    [ProtoMember(4, Name="appearFlags", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarFlagAppear> appearFlags
    {
      get { return _appearFlags; }
    }
  
    private readonly List<PlayerDisAppear> _disappear = new List<PlayerDisAppear>();
    [ProtoMember(5, Name="disappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerDisAppear> disappear
    {
      get { return _disappear; }
    }
  
    /// <summary>
    /// Each PlayerHeroStartSkillOperation is a separate length-delimited record under tag
    /// (6&lt;&lt;3)|2 = 0x32.
    /// </summary>
    private readonly List<PlayerHeroStartSkillOperation> _realAttackResult = new List<PlayerHeroStartSkillOperation>();
    [ProtoMember(6, Name="realAttackResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerHeroStartSkillOperation> realAttackResult
    {
      get { return _realAttackResult; }
    }
  
    private readonly List<RideHorseOperate> _ride = new List<RideHorseOperate>();
    [ProtoMember(7, Name="ride", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RideHorseOperate> ride
    {
      get { return _ride; }
    }
  
    private readonly List<WeaponReborn> _weaponReborn = new List<WeaponReborn>();
    [ProtoMember(8, Name="weaponReborn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WeaponReborn> weaponReborn
    {
      get { return _weaponReborn; }
    }
  
    private readonly List<PlayerReborn> _playerReborns = new List<PlayerReborn>();
    [ProtoMember(9, Name="playerReborns", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerReborn> playerReborns
    {
      get { return _playerReborns; }
    }
  
    /// <summary>
    /// Field 10 uses tag byte (10&lt;&lt;3)|2 = 0x52. Field numbers here cannot be changed without
    /// both ends agreeing.
    /// </summary>
    private readonly List<WarFlagChangeCountry> _flagChangeCountrys = new List<WarFlagChangeCountry>();
    [ProtoMember(10, Name="flagChangeCountrys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarFlagChangeCountry> flagChangeCountrys
    {
      get { return _flagChangeCountrys; }
    }
  
    private readonly List<WarCommand> _warCommands = new List<WarCommand>();
    [ProtoMember(11, Name="warCommands", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarCommand> warCommands
    {
      get { return _warCommands; }
    }
  
    private readonly List<WarWeaponUpdate> _warWeaponUpdates = new List<WarWeaponUpdate>();
    [ProtoMember(12, Name="warWeaponUpdates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarWeaponUpdate> warWeaponUpdates
    {
      get { return _warWeaponUpdates; }
    }
  
    private readonly List<SpecialOperate> _specialOperates = new List<SpecialOperate>();
    [ProtoMember(13, Name="specialOperates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SpecialOperate> specialOperates
    {
      get { return _specialOperates; }
    }
  
    private readonly List<KingSkillMovePlayer> _kingSkillMovePlayers = new List<KingSkillMovePlayer>();
    [ProtoMember(14, Name="kingSkillMovePlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<KingSkillMovePlayer> kingSkillMovePlayers
    {
      get { return _kingSkillMovePlayers; }
    }
  
    /// <summary>
    /// Field 15 is the last number whose tag fits in a single byte: (15&lt;&lt;3)|2 = 0x7A.
    /// </summary>
    private readonly List<SummonAppear> _appearSummons = new List<SummonAppear>();
    [ProtoMember(15, Name="appearSummons", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SummonAppear> appearSummons
    {
      get { return _appearSummons; }
    }
  
    /// <summary>
    /// Field 16 needs a two-byte tag: (16&lt;&lt;3)|2 = 130, which is written as the varint 0x82
    /// 0x01. So each element on this list costs one more byte than those on fields 1 to 15.
    /// </summary>
    private readonly List<SceneOtherPlayerAppear> _otherAppearPlayers = new List<SceneOtherPlayerAppear>();
    [ProtoMember(16, Name="otherAppearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SceneOtherPlayerAppear> otherAppearPlayers
    {
      get { return _otherAppearPlayers; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with no fields. The reply below carries the data.
  /// </summary>
  [ProtoContract(Name="CSGetCountryWarResultRank")]
  [Serializable]
  public class CSGetCountryWarResultRank : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCGetCountryWarResultRank")]
  [Serializable]
  public class SCGetCountryWarResultRank : IExtensible
  {
    /// <summary>
    /// Entries keep the order in which the sender wrote them. This class does not sort or
    /// deduplicate them.
    /// </summary>
    private readonly List<CountryWarResultRank> _countryWarRankdata = new List<CountryWarResultRank>();
    [ProtoMember(1, Name="countryWarRankdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CountryWarResultRank> countryWarRankdata
    {
      get { return _countryWarRankdata; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends one command identifier as an int varint on field 1. A value of 0 is indistinguishable
  /// from an absent field.
  /// </summary>
  [ProtoContract(Name="CSCountryWarKingCommand")]
  [Serializable]
  public class CSCountryWarKingCommand : IExtensible
  {
    private int _commandId = default(int);
    [ProtoMember(1, IsRequired = false, Name="commandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int commandId
    {
      get { return _commandId; }
      set { _commandId = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Echoes a commandId on field 1 and adds a name string on field 2. An empty kingName is not
  /// transmitted and reads back as "".
  /// </summary>
  [ProtoContract(Name="SCCountryWarKingCommand")]
  [Serializable]
  public class SCCountryWarKingCommand : IExtensible
  {
    private int _commandId = default(int);
    [ProtoMember(1, IsRequired = false, Name="commandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int commandId
    {
      get { return _commandId; }
      set { _commandId = value; }
    }
  
    private string _kingName = "";
    [ProtoMember(2, IsRequired = false, Name="kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string kingName
    {
      get { return _kingName; }
      set { _kingName = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the id of the zhen yan entry on field 1.
  /// </summary>
  [ProtoContract(Name="CSZhenYanUpLevel")]
  [Serializable]
  public class CSZhenYanUpLevel : IExtensible
  {
    private int _zhenYanId = default(int);
    [ProtoMember(1, IsRequired = false, Name="zhenYanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int zhenYanId
    {
      get { return _zhenYanId; }
      set { _zhenYanId = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCZhenYanUpLevel")]
  [Serializable]
  public class SCZhenYanUpLevel : IExtensible
  {
    /// <summary>
    /// Null unless the reply included field 1, so readers need to handle a null zhenYanItem.
    /// </summary>
    private ZhenYanItem _zhenYanItem = null;
    [ProtoMember(1, IsRequired = false, Name="zhenYanItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(ZhenYanItem))]
    public ZhenYanItem zhenYanItem
    {
      get { return _zhenYanItem; }
      set { _zhenYanItem = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty request. It serializes to zero bytes, as does its reply below.
  /// </summary>
  [ProtoContract(Name="CSZhenFaReset")]
  [Serializable]
  public class CSZhenFaReset : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCZhenFaReset")]
  [Serializable]
  public class SCZhenFaReset : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSRefreshImageData")]
  [Serializable]
  public class CSRefreshImageData : IExtensible
  {
    /// <summary>
    /// The field name is used as it stands. It is a nested message on field 1, left off the wire
    /// when null.
    /// </summary>
    private RefreshImageData _refreahImageData = null;
    [ProtoMember(1, IsRequired = false, Name="refreahImageData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(RefreshImageData))]
    public RefreshImageData refreahImageData
    {
      get { return _refreahImageData; }
      set { _refreahImageData = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCRefreshImageData")]
  [Serializable]
  public class SCRefreshImageData : IExtensible
  {
    /// <summary>
    /// A long varint on field 1. For example, 300 becomes 0x08 0xAC 0x02, while a negative id takes
    /// the full 10 bytes.
    /// </summary>
    private long _playerId = default(long);
    [ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(global::System.Int64))]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
  
    /// <summary>
    /// The same RefreshImageData type sits on field 2 here but on field 1 in CSRefreshImageData.
    /// The two messages are therefore not interchangeable on the wire, even though they share this
    /// member.
    /// </summary>
    private RefreshImageData _refreahImageData = null;
    [ProtoMember(2, IsRequired = false, Name="refreahImageData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(RefreshImageData))]
    public RefreshImageData refreahImageData
    {
      get { return _refreahImageData; }
      set { _refreahImageData = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSUseBloodBottleItem")]
  [Serializable]
  public class CSUseBloodBottleItem : IExtensible
  {
    /// <summary>
    /// A goodsId of 0 is not written, and the receiver sees 0 either way.
    /// </summary>
    private int _goodsId = default(int);
    [ProtoMember(1, IsRequired = false, Name="goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCUseBloodBottleItem")]
  [Serializable]
  public class SCUseBloodBottleItem : IExtensible
  {
    /// <summary>
    /// Nested state object on field 1. It stays null when the reply omits it.
    /// </summary>
    private InstPlayerBloodBottle _bloodBottleState = null;
    [ProtoMember(1, IsRequired = false, Name="bloodBottleState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(InstPlayerBloodBottle))]
    public InstPlayerBloodBottle bloodBottleState
    {
      get { return _bloodBottleState; }
      set { _bloodBottleState = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSUsePowerItem")]
  [Serializable]
  public class CSUsePowerItem : IExtensible
  {
    /// <summary>
    /// goodsId and num below are independent varints on fields 1 and 2. Nothing here checks that
    /// num is positive or that goodsId is nonzero.
    /// </summary>
    private int _goodsId = default(int);
    [ProtoMember(1, IsRequired = false, Name="goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
  
    private int _num = default(int);
    [ProtoMember(2, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty reply that acknowledges receipt, with no payload fields.
  /// </summary>
  [ProtoContract(Name="SCUsePowerItem")]
  [Serializable]
  public class SCUsePowerItem : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty request. The resulting object comes back in SCGenerateTruck.
  /// </summary>
  [ProtoContract(Name="CSGenerateTruck")]
  [Serializable]
  public class CSGenerateTruck : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCGenerateTruck")]
  [Serializable]
  public class SCGenerateTruck : IExtensible
  {
    /// <summary>
    /// Uses MonsterAppear, the same type that SCGenerateNPC carries. Both decode the same nested
    /// layout on field 1.
    /// </summary>
    private MonsterAppear _truckInfo = null;
    [ProtoMember(1, IsRequired = false, Name="truckInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(MonsterAppear))]
    public MonsterAppear truckInfo
    {
      get { return _truckInfo; }
      set { _truckInfo = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSConvoyTimesCdInfo")]
  [Serializable]
  public class CSConvoyTimesCdInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCConvoyTimesCdInfo")]
  [Serializable]
  public class SCConvoyTimesCdInfo : IExtensible
  {
    /// <summary>
    /// The three fields are independent varints. The code does not enforce dailyCanUseTimes ≤
    /// dailyMaxTimes, and any field equal to 0 is omitted.
    /// </summary>
    private int _dailyCanUseTimes = default(int);
    [ProtoMember(1, IsRequired = false, Name="dailyCanUseTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dailyCanUseTimes
    {
      get { return _dailyCanUseTimes; }
      set { _dailyCanUseTimes = value; }
    }
  
    private int _dailyMaxTimes = default(int);
    [ProtoMember(2, IsRequired = false, Name="dailyMaxTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int dailyMaxTimes
    {
      get { return _dailyMaxTimes; }
      set { _dailyMaxTimes = value; }
    }
  
    /// <summary>
    /// A long on field 3 with tag byte 0x18. When absent it reads back as 0, the same as an
    /// explicit 0.
    /// </summary>
    private long _cdEndTime = default(long);
    [ProtoMember(3, IsRequired = false, Name="cdEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(global::System.Int64))]
    public long cdEndTime
    {
      get { return _cdEndTime; }
      set { _cdEndTime = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCGenerateNPC")]
  [Serializable]
  public class SCGenerateNPC : IExtensible
  {
    /// <summary>
    /// Null when field 1 is absent. Otherwise it is decoded as a MonsterAppear.
    /// </summary>
    private MonsterAppear _npcInfo = null;
    [ProtoMember(1, IsRequired = false, Name="npcInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(MonsterAppear))]
    public MonsterAppear npcInfo
    {
      get { return _npcInfo; }
      set { _npcInfo = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSEnterWorldBoss")]
  [Serializable]
  public class CSEnterWorldBoss : IExtensible
  {
    /// <summary>
    /// countryType is an int varint on field 1. The value range is not checked here.
    /// </summary>
    private int _countryType = default(int);
    [ProtoMember(1, IsRequired = false, Name="countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int countryType
    {
      get { return _countryType; }
      set { _countryType = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="SCEnterWorldBossScene")]
  [Serializable]
  public class SCEnterWorldBossScene : IExtensible
  {
    /// <summary>
    /// Nested scene message on field 1. A reply without it leaves sceneInfo null.
    /// </summary>
    private WorldBossSceneInfo _sceneInfo = null;
    [ProtoMember(1, IsRequired = false, Name="sceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(WorldBossSceneInfo))]
    public WorldBossSceneInfo sceneInfo
    {
      get { return _sceneInfo; }
      set { _sceneInfo = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name="CSLeaveWorldBoss")]
  [Serializable]
  public class CSLeaveWorldBoss : IExtensible
  {
    /// <summary>
    /// Here countryType is field 1 and leaveReason is field 2, whereas CSLeaveCountryWar puts
    /// leaveReason on field 1. Messages must be decoded with their own class.
    /// </summary>
    private int _countryType = default(int);
    [ProtoMember(1, IsRequired = false, Name="countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int countryType
    {
      get { return _countryType; }
      set { _countryType = value; }
    }
  
    private int _leaveReason = default(int);
    [ProtoMember(2, IsRequired = false, Name="leaveReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int leaveReason
    {
      get { return _leaveReason; }
      set { _leaveReason = value; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty reply. It carries only extension data, if any was captured.
  /// </summary>
  [ProtoContract(Name="SCLeaveWorldBoss")]
  [Serializable]
  public class SCLeaveWorldBoss : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

#pragma warning restore 642
