/*
 * Carries one optional int at field number 1 through protobuf-net, with an extension store for
 * fields that are not declared here.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHuangEnHaoDang")]
    public class CSHuangEnHaoDang : global::ProtoBuf.IExtensible
    {
        public CSHuangEnHaoDang() { }
        private int _huangenBuffBeginTime;
        /// <summary>
        /// Encoded as a two's-complement varint, so a negative value costs ten bytes. Because the
        /// default is 0 and the field is optional, 0 is never written and reads back as 0 when the
        /// field is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"huangenBuffBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int huangenBuffBeginTime
        {
            get { return _huangenBuffBeginTime; }
            set { _huangenBuffBeginTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
