/*
 * Protobuf-net message with a repeated TeamConfirmStatu list in field 1, a long confirmTime in
 * field 2 and ints type and id in fields 3 and 4. Unknown fields are preserved in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamConfirmStatus")]
  public class SCTeamConfirmStatus : IExtensible
  {
    private readonly List<TeamConfirmStatu> _teamConfirmStatus = new List<TeamConfirmStatu>();
    /// <summary>
    /// The readonly list is created up front and exposed without a setter, so it is never null.
    /// Decoding appends entries to it, and an empty list adds no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"teamConfirmStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TeamConfirmStatu> teamConfirmStatus
    {
      get { return _teamConfirmStatus; }
    }
  
    private long _confirmTime;
    /// <summary>
    /// Here confirmTime is tag 2, unlike field 3 in SCTeamConfirmRequst. For example, 300 encodes
    /// as 10 AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"confirmTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long confirmTime
    {
      get { return _confirmTime; }
      set { _confirmTime = value; }
    }
    private int _type;
    /// <summary>
    /// type sits at tag 3, with tag byte 18. When it is zero it is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _id;
    /// <summary>
    /// id is tag 4, with tag byte 20. It is skipped at 0 like the other scalar fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
