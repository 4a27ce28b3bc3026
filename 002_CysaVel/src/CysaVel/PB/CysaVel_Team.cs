/*
 * Describes scene lines and teams as protobuf-net messages. LineInfo reports one line of a scene
 * type with its line number, player count and load state, and LineInfosBySceneType wraps a
 * repeated list of them. TeamRoomInfo holds a team's member list plus two counters, each member
 * being a TeamMemberInfo with a nested PlayerSimpleInfo and status flags. TeamInvitation carries
 * the inviting leader's info, a fubenId, the team id and a member count. Values equal to their
 * DefaultValue are not written, and the field initializers restore them on read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System.Collections.Generic;
namespace CysaVel.PB {

  #region Messages

  [global::System.Serializable, pb::ProtoContract(Name = @"LineInfo")]
  public class LineInfo : pb::IExtensible {

    public LineInfo() {}

    /// <summary>
    /// Members start at 1, so default(LineState), which is 0, matches no name. The lineState field
    /// is initialized to FREE so a fresh or decoded instance never holds 0 unless it is set
    /// explicitly.
    /// </summary>
    [pb::ProtoContract(Name = @"LineState")]
    public enum LineState {
      
      [pb::ProtoEnum(Name = @"FREE", Value = 1)]
      FREE = 1,
      
      [pb::ProtoEnum(Name = @"BUSY", Value = 2)]
      BUSY = 2,
      
      [pb::ProtoEnum(Name = @"FULL", Value = 3)]
      FULL = 3,
      
      [pb::ProtoEnum(Name = @"OVERFLOW", Value = 4)]
      OVERFLOW = 4
    }
  
    /// <summary>
    /// A plain int with no enum, so any scene type value is accepted. 0 is omitted from the wire.
    /// </summary>
    private int _sceneType;
    [pb::ProtoMember(1, IsRequired = false, Name=@"sceneType", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneType {
      get { return _sceneType; }
      set { _sceneType = value; }
    }
    private int _lineNum;
    [pb::ProtoMember(2, IsRequired = false, Name=@"lineNum", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lineNum {
      get { return _lineNum; }
      set { _lineNum = value; }
    }
    /// <summary>
    /// Stored separately from lineState. Nothing here derives FULL or OVERFLOW from this count, so
    /// the two can disagree.
    /// </summary>
    private int _playerNum;
    [pb::ProtoMember(3, IsRequired = false, Name=@"playerNum", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerNum {
      get { return _playerNum; }
      set { _playerNum = value; }
    }
    /// <summary>
    /// FREE (1) equals DefaultValue and is omitted. When tag 4 is absent, the initializer supplies
    /// FREE rather than 0. If the initializer were removed, an absent field would decode to the
    /// unnamed value 0 while a sender's FREE is still skipped.
    /// </summary>
    private LineInfo.LineState _lineState = LineInfo.LineState.FREE;
    [pb::ProtoMember(4, IsRequired = false, Name=@"lineState", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(LineInfo.LineState.FREE)]
    public LineInfo.LineState lineState {
      get { return _lineState; }
      set { _lineState = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a list of lines in a message of its own, so the list can be sent or nested as a single
  /// message.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"LineInfosBySceneType")]
  public class LineInfosBySceneType : pb::IExtensible {

    public LineInfosBySceneType() {}
    
    /// <summary>
    /// The list is read-only: decoding adds entries to it, each as a separate tag-1 sub-message,
    /// and an empty list produces no bytes.
    /// </summary>
    private readonly List<LineInfo> _lineInfos = new List<LineInfo>();
    [pb::ProtoMember(1, Name=@"lineInfos", DataFormat = pb::DataFormat.Default)]
    public List<LineInfo> lineInfos {
      get { return _lineInfos; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, pb::ProtoContract(Name = @"TeamRoomInfo")]
  public class TeamRoomInfo : pb::IExtensible {

    public TeamRoomInfo() {}
    
    /// <summary>
    /// Order is kept as written. Each member carries its own leader flag, and nothing here makes
    /// sure exactly one member has it set.
    /// </summary>
    private readonly List<TeamMemberInfo> _member = new List<TeamMemberInfo>();
    [pb::ProtoMember(1, Name=@"member", DataFormat = pb::DataFormat.Default)]
    public List<TeamMemberInfo> member {
      get { return _member; }
    }
    
    private long _teamId;
    [global::System.ComponentModel.DefaultValue((long)0)]
    [pb::ProtoMember(2, IsRequired = false, Name=@"teamId", DataFormat = pb::DataFormat.TwosComplement)]
    public long teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// A plain counter with no lower bound. 0 is omitted and reads back as 0.
    /// </summary>
    private int _freeLoadingTimesLeft;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [pb::ProtoMember(3, IsRequired = false, Name=@"freeLoadingTimesLeft", DataFormat = pb::DataFormat.TwosComplement)]
    public int freeLoadingTimesLeft {
      get { return _freeLoadingTimesLeft; }
      set { _freeLoadingTimesLeft = value; }
    }
    private int _buyLoadingTimes;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [pb::ProtoMember(4, IsRequired = false, Name=@"buyLoadingTimes", DataFormat = pb::DataFormat.TwosComplement)]
    public int buyLoadingTimes {
      get { return _buyLoadingTimes; }
      set { _buyLoadingTimes = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, pb::ProtoContract(Name = @"TeamMemberInfo")]
  public class TeamMemberInfo : pb::IExtensible {

    public TeamMemberInfo() {}

    /// <summary>
    /// May be null after reading when tag 1 is absent, since a missing sub-message is not created.
    /// </summary>
    private PlayerSimpleInfo _baseInfo = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [pb::ProtoMember(1, IsRequired = false, Name=@"baseInfo", DataFormat = pb::DataFormat.Default)]
    public PlayerSimpleInfo baseInfo {
      get { return _baseInfo; }
      set { _baseInfo = value; }
    }
    /// <summary>
    /// Flags default to false and are written only when true. A member with leader, online and
    /// inFighting all false adds nothing for tags 2, 3 and 6.
    /// </summary>
    private bool _leader = default(bool);
    [pb::ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool leader {
      get { return _leader; }
      set { _leader = value; }
    }
    private bool _online = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [pb::ProtoMember(3, IsRequired = false, Name=@"online", DataFormat = pb::DataFormat.Default)]
    public bool online {
      get { return _online; }
      set { _online = value; }
    }
    /// <summary>
    /// Independent of the team-level counters in TeamRoomInfo. Each member carries its own
    /// leftRewardTimes and buyRewardTimes values.
    /// </summary>
    private int _leftRewardTimes;
    [pb::ProtoMember(4, IsRequired = false, Name=@"leftRewardTimes", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftRewardTimes {
      get { return _leftRewardTimes; }
      set { _leftRewardTimes = value; }
    }
    private int _buyRewardTimes;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [pb::ProtoMember(5, IsRequired = false, Name=@"buyRewardTimes", DataFormat = pb::DataFormat.TwosComplement)]
    public int buyRewardTimes {
      get { return _buyRewardTimes; }
      set { _buyRewardTimes = value; }
    }
    private bool _inFighting = default(bool);
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [pb::ProtoMember(6, IsRequired = false, Name=@"inFighting", DataFormat = pb::DataFormat.Default)]
    public bool inFighting {
      get { return _inFighting; }
      set { _inFighting = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, pb::ProtoContract(Name = @"TeamInvitation")]
  public class TeamInvitation : pb::IExtensible {

    public TeamInvitation() {}

    /// <summary>
    /// Null is allowed and not written. An invitation read without tag 1 has no leader info.
    /// </summary>
    private PlayerSimpleInfo _leaderInfo = null;
    [pb::ProtoMember(1, IsRequired = false, Name=@"leaderInfo", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSimpleInfo leaderInfo {
      get { return _leaderInfo; }
      set { _leaderInfo = value; }
    }
    private int _fubenId;
    [pb::ProtoMember(2, IsRequired = false, Name=@"fubenId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fubenId {
      get { return _fubenId; }
      set { _fubenId = value; }
    }
    private long _teamId;
    [pb::ProtoMember(3, IsRequired = false, Name=@"teamId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// The invitation carries no member list, so this count is the only team size it sends. Nothing
    /// ties it to a TeamRoomInfo.member count.
    /// </summary>
    private int _memberCount;
    [pb::ProtoMember(4, IsRequired = false, Name=@"memberCount", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int memberCount {
      get { return _memberCount; }
      set { _memberCount = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#endregion Designer generated code
