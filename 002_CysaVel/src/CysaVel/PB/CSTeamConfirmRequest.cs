/*
 * Protobuf-net message with one bool, isAgree, as field 1. Unknown fields stay in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamConfirmRequest")]
  public class CSTeamConfirmRequest : IExtensible
  {
    private bool _isAgree;
    /// <summary>
    /// A false value equals the default and is omitted, so a reader cannot tell false from absent.
    /// true is written as bytes 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isAgree
    {
      get { return _isAgree; }
      set { _isAgree = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
