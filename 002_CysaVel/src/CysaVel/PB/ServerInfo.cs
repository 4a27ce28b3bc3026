/*
 * Defines a protobuf-net message for one server entry: a 64-bit global id, a server id, name, ip
 * and domain strings, a ServerState value and a display id. The strings and ints start at the same
 * value as their DefaultValue, so an unset one is omitted when written.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"ServerInfo")]
  public class ServerInfo : IExtensible
  {
    private long _globalId;
    private int _serverId;
    private string _serverName = string.Empty;
    /// <summary>
    /// serverIp and serverDomain are plain strings. Nothing here parses or validates them, or
    /// chooses between them.
    /// </summary>
    private string _serverIp = string.Empty;
    private string _serverDomain = string.Empty;
    /// <summary>
    /// Starts at the enum's zero value. protobuf-net omits serverState on write only when it equals
    /// SERVER_STATE_NORMAL, and otherwise writes the enum's underlying number as a varint.
    /// </summary>
    private ServerState _serverState;
    private int _displayServerId = default(int);
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(1, IsRequired = false, Name=@"globalId", DataFormat = DataFormat.TwosComplement)]
    public long globalId
    {
      get { return _globalId; }
      set { _globalId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"serverId", DataFormat = DataFormat.TwosComplement)]
    public int serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"serverName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string serverName
    {
      get { return _serverName; }
      set { _serverName = value; }
    }
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"serverIp", DataFormat = DataFormat.Default)]
    public string serverIp
    {
      get { return _serverIp; }
      set { _serverIp = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"serverDomain", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string serverDomain
    {
      get { return _serverDomain; }
      set { _serverDomain = value; }
    }
    [System.ComponentModel.DefaultValue(ServerState.SERVER_STATE_NORMAL)]
    [ProtoMember(6, IsRequired = false, Name=@"serverState", DataFormat = DataFormat.TwosComplement)]
    public ServerState serverState
    {
      get { return _serverState; }
      set { _serverState = value; }
    }
    /// <summary>
    /// displayServerId is separate from serverId at tag 2. Both travel as varints and default to 0,
    /// and the class keeps no link between them.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"displayServerId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int displayServerId
    {
      get { return _displayServerId; }
      set { _displayServerId = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
