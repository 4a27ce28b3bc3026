/*
 * Protobuf-net message carrying two ints, purpose as field 1 and limitLevel as field 2. Unknown
 * fields are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamPurposeOrLevelChange")]
  public class CSTeamPurposeOrLevelChange : IExtensible
  {
    private int _purpose;
    /// <summary>
    /// purpose 0 is not serialized because it equals DefaultValue. A reader then sees 0 for both
    /// "sent 0" and "not sent".
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"purpose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int purpose
    {
      get { return _purpose; }
      set { _purpose = value; }
    }
    private int _limitLevel;
    /// <summary>
    /// limitLevel is tag 2, so for example 30 encodes as 10 1E. Negative values would take ten
    /// bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limitLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int limitLevel
    {
      get { return _limitLevel; }
      set { _limitLevel = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
