/*
 * Wraps one optional string at field number 1 for protobuf-net. SCWriteHuangbang has the same
 * layout.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWriteHuangbang")]
    public class CSWriteHuangbang : global::ProtoBuf.IExtensible
    {
        public CSWriteHuangbang() { }
        /// <summary>
        /// The field is initialised to string.Empty so a fresh instance never returns null. Since
        /// "" is the declared default, empty text is not written, and a missing field reads as "".
        /// </summary>
        private string _huangbang = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"huangbang", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string huangbang
        {
            get { return _huangbang; }
            set { _huangbang = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
