/*
 * Protobuf-net message holding one int, theDay, as field 1. Unknown fields ride along in
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSGetDaySignReward")]
  public class CSGetDaySignReward : IExtensible
  {
    private int _theDay;
    /// <summary>
    /// Field 1 is a plain varint. For example, theDay 3 is written as bytes 08 03, while 0 matches
    /// the default and is left out entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"theDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int theDay
    {
      get { return _theDay; }
      set { _theDay = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
