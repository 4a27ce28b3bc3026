/*
 * Defines the protobuf-net message contracts for the friend features: friend applications, friend,
 * feud and blacklist relations, and replies to applications. Each class is a plain mutable holder
 * whose properties map to numbered wire fields. ProtoBuf.Serializer reads and writes these fields
 * by tag number, not by property name. Player details travel as a nested PlayerSimpleInfo
 * sub-message. Every class also keeps an extension object, so fields with tags it does not know
 * survive a read-then-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace CysaVel.PB {
  #region Messages

  /// <summary>
  /// Stored record of one friend application: an application id, the applying player, the time and
  /// the text sent. All four members are optional, so an empty instance serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"LogFriendApply")]
  public class LogFriendApply : pb::IExtensible {

    public LogFriendApply() {}

    /// <summary>
    /// Written as a plain varint (TwosComplement, not zigzag), so a negative id costs ten bytes.
    /// Because it equals DefaultValue, 0 is never written, and an absent field reads back as 0.
    /// </summary>
    private long _friendApplyId;
    [global::System.ComponentModel.DefaultValue((long)0)]
    [pb::ProtoMember(1, IsRequired = false, Name=@"friendApplyId", DataFormat = pb::DataFormat.TwosComplement)]
    public long friendApplyId {
      get { return _friendApplyId; }
      set { _friendApplyId = value; }
    }
    /// <summary>
    /// A null sub-message is not written at all, and a message without tag 2 leaves this null after
    /// reading, so readers must check it before use.
    /// </summary>
    private PlayerSimpleInfo _player = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = pb::DataFormat.Default)]
    public PlayerSimpleInfo player {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// Same rule as the id: 0 is omitted on write and restored on read by the field's zero default.
    /// The shown code gives this value no unit.
    /// </summary>
    private long _applyTime;
    [pb::ProtoMember(3, IsRequired = false, Name=@"applyTime", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long applyTime {
      get { return _applyTime; }
      set { _applyTime = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") must stay equal. An empty text is then skipped on write
    /// and reads back as "" rather than null. If the initializer were changed to "x", a sent ""
    /// would be skipped and come back as "x".
    /// </summary>
    private string _applyContent = string.Empty;
    [pb::ProtoMember(4, IsRequired = false, Name=@"applyContent", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string applyContent {
      get { return _applyContent; }
      set { _applyContent = value; }
    }
    /// <summary>
    /// Store for fields whose tags this class does not declare. Extensible.GetExtensionObject
    /// creates it only when createIfMissing is true, so it stays null for messages that carried no
    /// unknown data.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry in a friend list. It holds the friend's id and nested player info, the time the
  /// friend was added, two integer power states and the last power send time.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"FriendRelationInfo")]
  public class FriendRelationInfo : pb::IExtensible {

    public FriendRelationInfo() {}

    private long _friendId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"friendId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long friendId {
      get { return _friendId; }
      set { _friendId = value; }
    }
    private PlayerSimpleInfo _playerInfo = null;
    [pb::ProtoMember(2, IsRequired = false, Name=@"playerInfo", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSimpleInfo playerInfo {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private long _addTime;
    [global::System.ComponentModel.DefaultValue((long)0)]
    [pb::ProtoMember(3, IsRequired = false, Name=@"addTime", DataFormat = pb::DataFormat.TwosComplement)]
    public long addTime {
      get { return _addTime; }
      set { _addTime = value; }
    }
    /// <summary>
    /// The integer has no enum here, so any value decodes without checking. 0 matches DefaultValue
    /// and is left off the wire.
    /// </summary>
    private int _powerToMeState;
    [pb::ProtoMember(4, IsRequired = false, Name=@"powerToMeState", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int powerToMeState {
      get { return _powerToMeState; }
      set { _powerToMeState = value; }
    }
    /// <summary>
    /// Independent of powerToMeState. Each of the two states is stored and encoded on its own, with
    /// the same zero-skipping.
    /// </summary>
    private int _powerFromMeState;
    [pb::ProtoMember(5, IsRequired = false, Name=@"powerFromMeState", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int powerFromMeState {
      get { return _powerFromMeState; }
      set { _powerFromMeState = value; }
    }
    /// <summary>
    /// A long sent as a plain varint. A value of 0 is omitted and reads back as 0, so "never sent"
    /// and "sent at time 0" look the same on the wire.
    /// </summary>
    private long _lastSendPowerTime;
    [pb::ProtoMember(6, IsRequired = false, Name=@"lastSendPowerTime", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long lastSendPowerTime {
      get { return _lastSendPowerTime; }
      set { _lastSendPowerTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Outgoing friend request. Unlike LogFriendApply it names the target only by playerId and
  /// carries no nested player info or time.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"FriendApplyInfo")]
  public class FriendApplyInfo : pb::IExtensible {

    public FriendApplyInfo() {}

    private long _playerId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long playerId {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// Empty text is not written, and it reads back as string.Empty because of the initializer.
    /// </summary>
    private string _sendContent = string.Empty;
    [pb::ProtoMember(2, IsRequired = false, Name=@"sendContent", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sendContent {
      get { return _sendContent; }
      set { _sendContent = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Answer to one application, pairing an application id with an integer state. No enum restricts
  /// state, so any int passes through, and 0 is omitted from the wire.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"FriendApprovalInfo")]
  public class FriendApprovalInfo : pb::IExtensible {

    public FriendApprovalInfo() {}

    private long _friendApplyId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"friendApplyId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long friendApplyId {
      get { return _friendApplyId; }
      set { _friendApplyId = value; }
    }
    private int _state;
    [pb::ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Feud list entry using the same three tags as the first three of FriendRelationInfo. The
  /// classes share no base type, so a change to one leaves the other unchanged.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"FeudRelationInfo")]
  public class FeudRelationInfo : pb::IExtensible {

    public FeudRelationInfo() {}

    private long _feudId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"feudId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long feudId {
      get { return _feudId; }
      set { _feudId = value; }
    }
    /// <summary>
    /// Null is allowed and is simply not written. Readers get null when tag 2 is missing.
    /// </summary>
    private PlayerSimpleInfo _playerInfo = null;
    [pb::ProtoMember(2, IsRequired = false, Name=@"playerInfo", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSimpleInfo playerInfo {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private long _addTime;
    [global::System.ComponentModel.DefaultValue((long)0)]
    [pb::ProtoMember(3, IsRequired = false, Name=@"addTime", DataFormat = pb::DataFormat.TwosComplement)]
    public long addTime {
      get { return _addTime; }
      set { _addTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Blacklist entry with the same id, player info and add-time layout as FeudRelationInfo. Its tag
  /// 1 is named blackListId, but only the number 1 reaches the wire.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"BlackListInfo")]
  public class BlackListInfo : pb::IExtensible {

    public BlackListInfo() {}

    private long _blackListId;
    [global::System.ComponentModel.DefaultValue((long)0)]
    [pb::ProtoMember(1, IsRequired = false, Name=@"blackListId", DataFormat = pb::DataFormat.TwosComplement)]
    public long blackListId {
      get { return _blackListId; }
      set { _blackListId = value; }
    }
    /// <summary>
    /// As in the other relation messages, this may be null after reading, since an absent
    /// sub-message is not created.
    /// </summary>
    private PlayerSimpleInfo _playerInfo = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(2, IsRequired = false, Name=@"playerInfo", DataFormat = pb::DataFormat.Default)]
    public PlayerSimpleInfo playerInfo {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private long _addTime;
    [pb::ProtoMember(3, IsRequired = false, Name=@"addTime", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long addTime {
      get { return _addTime; }
      set { _addTime = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#endregion Designer generated code
