/*
 * Field-less protobuf-net message with a compile-time PID constant copied from OpDefine, readable
 * without an instance. Unknown fields round-trip via extensionObject.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSGetMMOTeamDieInfo")]
  public class CSGetMMOTeamDieInfo : IExtensible
  {
    public const int PID = OpDefine.CSGetMMOTeamDieInfo;
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
