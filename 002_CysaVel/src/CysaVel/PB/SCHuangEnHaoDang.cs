/*
 * Carries one optional nested HuangEnHaoDangInfo message at field number 1 through protobuf-net,
 * with storage for unknown fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHuangEnHaoDang")]
    public class SCHuangEnHaoDang : global::ProtoBuf.IExtensible
    {
        public SCHuangEnHaoDang() {}
        /// <summary>
        /// The default is null, which writes nothing. If the decoded input has no field 1, this
        /// stays null and callers must handle that. Otherwise protobuf-net reads a length-delimited
        /// submessage into a new instance.
        /// </summary>
        private HuangEnHaoDangInfo _huangEnHaoDangInfo = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"huangEnHaoDangInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public HuangEnHaoDangInfo huangEnHaoDangInfo
        {
            get { return _huangEnHaoDangInfo; }
            set { _huangEnHaoDangInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
