#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System.Collections.Generic;
namespace CysaVel.PB {

  #region Messages

  [global::System.Serializable, pb::ProtoContract(Name = @"TaskInfo")]
  public class TaskInfo : pb::IExtensible {

    public TaskInfo() {}
    
    /// <summary>
    /// The values skip 5, so a decoded 5 matches no named member. Renumbering an existing member
    /// changes what previously stored data decodes to, and new members should take unused numbers.
    /// </summary>
    [pb::ProtoContract(Name = @"TaskType")]
    public enum TaskType {
      
      [pb::ProtoEnum(Name = @"MAIN_LINE", Value = 0)]
      MAIN_LINE = 0,
      
      [pb::ProtoEnum(Name = @"SIDE_LINE", Value = 1)]
      SIDE_LINE = 1,
      
      [pb::ProtoEnum(Name = @"OUR_COUNTRY", Value = 2)]
      OUR_COUNTRY = 2,
      
      [pb::ProtoEnum(Name = @"ENEMYS_COUNTRY", Value = 3)]
      ENEMYS_COUNTRY = 3,
      
      [pb::ProtoEnum(Name = @"ACHIEVEMENT", Value = 4)]
      ACHIEVEMENT = 4,
      
      [pb::ProtoEnum(Name = @"DAILY", Value = 6)]
      DAILY = 6,
      
      [pb::ProtoEnum(Name = @"CHALLENGE", Value = 7)]
      CHALLENGE = 7,
      
      [pb::ProtoEnum(Name = @"CIRCULATION", Value = 8)]
      CIRCULATION = 8
    }
    /// <summary>
    /// Numbered 0 through 6 without gaps. ACCEPTABLE is 0, so it is both the C# default and the
    /// value left off the wire.
    /// </summary>
    [pb::ProtoContract(Name = @"TaskState")]
    public enum TaskState {
      
      [pb::ProtoEnum(Name = @"ACCEPTABLE", Value = 0)]
      ACCEPTABLE = 0,
      
      [pb::ProtoEnum(Name = @"DOING", Value = 1)]
      DOING = 1,
      
      [pb::ProtoEnum(Name = @"OK", Value = 2)]
      OK = 2,
      
      [pb::ProtoEnum(Name = @"FINISHED", Value = 3)]
      FINISHED = 3,
      
      [pb::ProtoEnum(Name = @"FAIL", Value = 4)]
      FAIL = 4,
      
      [pb::ProtoEnum(Name = @"GIVEUP", Value = 5)]
      GIVEUP = 5,
      
      [pb::ProtoEnum(Name = @"NOTOPEN", Value = 6)]
      NOTOPEN = 6
    }
  
    /// <summary>
    /// The initializer and DefaultValue agree, so MAIN_LINE (0) is never written and an absent tag
    /// 1 reads back as MAIN_LINE. For example, a DAILY task writes tag 1 with the varint 6.
    /// </summary>
    private TaskInfo.TaskType _type = TaskInfo.TaskType.MAIN_LINE;
    [pb::ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(TaskInfo.TaskType.MAIN_LINE)]
    public TaskInfo.TaskType type {
      get { return _type; }
      set { _type = value; }
    }
    private int _taskId;
    [pb::ProtoMember(2, IsRequired = false, Name=@"taskId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int taskId {
      get { return _taskId; }
      set { _taskId = value; }
    }
    /// <summary>
    /// The list has no setter, so the serializer adds decoded goals into this existing list. Each
    /// goal is written as its own tag-3 sub-message, and an empty list writes nothing. Merging data
    /// into an instance that already has goals appends to them rather than replacing them.
    /// </summary>
    private readonly List<TaskTarget> _goals = new List<TaskTarget>();
    [pb::ProtoMember(3, Name=@"goals", DataFormat = pb::DataFormat.Default)]
    public List<TaskTarget> goals {
      get { return _goals; }
    }
    
    private int _star;
    [pb::ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// Same omission rule as type: ACCEPTABLE is not written, and a missing tag 5 yields
    /// ACCEPTABLE.
    /// </summary>
    private TaskInfo.TaskState _state = TaskInfo.TaskState.ACCEPTABLE;
    [pb::ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(TaskInfo.TaskState.ACCEPTABLE)]
    public TaskInfo.TaskState state {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// An integer stored as-is with no range check. 0 is omitted and reads back as 0.
    /// </summary>
    private int _step;
    [pb::ProtoMember(6, IsRequired = false, Name=@"step", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int step {
      get { return _step; }
      set { _step = value; }
    }
    /// <summary>
    /// False matches DefaultValue and is left out, so only a true value adds bytes to the message.
    /// </summary>
    private bool _huangEnHaoDang = default(bool);
    [pb::ProtoMember(7, IsRequired = false, Name=@"huangEnHaoDang", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool huangEnHaoDang {
      get { return _huangEnHaoDang; }
      set { _huangEnHaoDang = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One goal inside TaskInfo.goals. It carries its own step field (tag 4), which nothing here
  /// links to TaskInfo.step.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"TaskTarget")]
  public class TaskTarget : pb::IExtensible {

    public TaskTarget() {}

    private int _targetId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int targetId {
      get { return _targetId; }
      set { _targetId = value; }
    }
    /// <summary>
    /// No bound ties progress to achieved. The two are set and sent independently, and a negative
    /// progress would cost ten bytes as a plain varint.
    /// </summary>
    private int _progress = default(int);
    [pb::ProtoMember(2, IsRequired = false, Name=@"progress", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int progress {
      get { return _progress; }
      set { _progress = value; }
    }
    /// <summary>
    /// Written only when true; a missing tag 3 reads back as false.
    /// </summary>
    private bool _achieved = default(bool);
    [pb::ProtoMember(3, IsRequired = false, Name=@"achieved", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool achieved {
      get { return _achieved; }
      set { _achieved = value; }
    }
    private int _step = default(int);
    [pb::ProtoMember(4, IsRequired = false, Name=@"step", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int step {
      get { return _step; }
      set { _step = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#endregion Designer generated code
