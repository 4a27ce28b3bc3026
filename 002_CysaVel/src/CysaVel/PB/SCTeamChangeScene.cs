/*
 * Protobuf-net message with four ints: sceneId, lineId, optionType and optionId in fields 1 to 4.
 * Unknown fields are retained in extensionObject. Each int is omitted when it is zero.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamChangeScene")]
  public class SCTeamChangeScene : IExtensible
  {
    private int _sceneId;
    /// <summary>
    /// sceneId 1001 is written as tag 08 followed by varint E9 07, because 1001 has more than seven
    /// bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sceneId
    {
      get { return _sceneId; }
      set { _sceneId = value; }
    }
    private int _lineId;
    /// <summary>
    /// lineId uses tag 2, so its tag byte is 10. A lineId of 0 is not written and decodes as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lineId
    {
      get { return _lineId; }
      set { _lineId = value; }
    }
    private int _optionType;
    /// <summary>
    /// optionType is tag 3, with tag byte 18. A negative value would be sign-extended into a
    /// ten-byte varint under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"optionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int optionType
    {
      get { return _optionType; }
      set { _optionType = value; }
    }
    private int _optionId;
    /// <summary>
    /// optionId is tag 4, with tag byte 20. Like the other fields, it defaults to 0 when absent, so
    /// all four read 0 for an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"optionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int optionId
    {
      get { return _optionId; }
      set { _optionId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
