/*
 * Holds one protobuf-net message, RetGatewayInfo, which carries a gateway address as an ip string
 * and an int port.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace CysaVel.PB {
  #region Messages

  [global::System.Serializable, pb::ProtoContract(Name = @"RetGatewayInfo")]
  public class RetGatewayInfo : pb::IExtensible {

    public RetGatewayInfo() {}

    /// <summary>
    /// The text is not parsed or validated. Empty matches DefaultValue and is omitted, reading back
    /// as string.Empty.
    /// </summary>
    private string _ip = string.Empty;
    [pb::ProtoMember(1, IsRequired = false, Name=@"ip", DataFormat = pb::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ip {
      get { return _ip; }
      set { _ip = value; }
    }
    /// <summary>
    /// An int with no range check, so values outside 0–65535 decode unchanged. 0 is omitted.
    /// </summary>
    private int _port;
    [pb::ProtoMember(2, IsRequired = false, Name=@"port", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int port {
      get { return _port; }
      set { _port = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion

}

#endregion Designer generated code
