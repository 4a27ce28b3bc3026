/*
 * Protobuf-net message with ints type and id in fields 1 and 2 and a long confirmTime in field 3.
 * Unknown fields are kept in extensionObject. Zero values are omitted.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamConfirmRequst")]
  public class SCTeamConfirmRequst : IExtensible
  {
    private int _type;
    /// <summary>
    /// type 0 equals DefaultValue and is skipped, so a decoded message shows 0 for both "sent 0"
    /// and "not sent".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _id;
    /// <summary>
    /// id is matched by tag 2, so renumbering it breaks decoding against peers built with the
    /// current number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _confirmTime;
    /// <summary>
    /// As a long varint, confirmTime 300 encodes as 18 AC 02. Values beyond the int range still
    /// fit, taking up to ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"confirmTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long confirmTime
    {
      get { return _confirmTime; }
      set { _confirmTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
