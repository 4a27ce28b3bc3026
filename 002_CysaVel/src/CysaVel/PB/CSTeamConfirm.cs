/*
 * Protobuf-net message holding two ints, type in field 1 and id in field 2, both written as
 * varints. Unknown fields are retained in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamConfirm")]
  public class CSTeamConfirm : IExtensible
  {
    private int _type;
    /// <summary>
    /// With TwosComplement, a negative type such as -1 is sign-extended and takes ten varint bytes
    /// rather than being zigzag-encoded; zero is skipped.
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
    /// id is matched by tag 2, not by name or position, so changing that number breaks decoding
    /// against existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
