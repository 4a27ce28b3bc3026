/*
 * Protobuf-net message carrying a repeated list of DaySignInfo as field 1 and an int, loginDays,
 * as field 2. Unknown fields are retained in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCGetDaySign")]
  public class SCGetDaySign : IExtensible
  {
    private readonly List<DaySignInfo> _info = new List<DaySignInfo>();
    /// <summary>
    /// The list is get-only and readonly, so it is never null. protobuf-net appends decoded items
    /// into it, and an empty list writes no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DaySignInfo> info
    {
      get { return _info; }
    }
  
    private int _loginDays;
    /// <summary>
    /// loginDays 7 encodes as 10 07. A zero count equals DefaultValue and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int loginDays
    {
      get { return _loginDays; }
      set { _loginDays = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
