/*
 * Protobuf-net message wrapping one nested PlayMethodCirculationTaskInfo object as field 1.
 * Unknown fields are held in extensionObject so they survive re-serialization.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCCirculationTaskInfo")]
  public class SCCirculationTaskInfo : IExtensible
  {
    private PlayMethodCirculationTaskInfo _circulationTaskInfo = null;
    /// <summary>
    /// The nested object defaults to null, and DefaultValue(null) keeps a null value off the wire.
    /// If field 1 is absent after decoding, the property stays null, so callers must check it
    /// before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"circulationTaskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayMethodCirculationTaskInfo circulationTaskInfo
    {
      get { return _circulationTaskInfo; }
      set { _circulationTaskInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
