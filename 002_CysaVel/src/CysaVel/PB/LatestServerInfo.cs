/*
 * Defines a protobuf-net message holding a server's global id and a login time, both optional
 * 64-bit varints.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"LatestServerInfo")]
  public class LatestServerInfo : IExtensible
  {
    /// <summary>
    /// Uses the same type and tag 1 as ServerInfo.globalId.
    /// </summary>
    private long _globalId;
    private long _lastestLoginTime;
    private IExtension extensionObject;
		
    [ProtoMember(1, IsRequired = false, Name=@"globalId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long globalId
    {
      get { return _globalId; }
      set { _globalId = value; }
    }
    /// <summary>
    /// lastestLoginTime is a bare long with no unit or epoch applied here, so readers must agree on
    /// its meaning outside this type.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(2, IsRequired = false, Name=@"lastestLoginTime", DataFormat = DataFormat.TwosComplement)]
    public long lastestLoginTime
    {
      get { return _lastestLoginTime; }
      set { _lastestLoginTime = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
