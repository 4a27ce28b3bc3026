/*
 * Wraps a single optional string at field number 1 for protobuf-net, matching the layout of
 * CSWriteHuangbang.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWriteHuangbang")]
    public class SCWriteHuangbang : global::ProtoBuf.IExtensible
    {
        public SCWriteHuangbang() { }
        /// <summary>
        /// The empty-string start value matches DefaultValue(""), so nothing is written until
        /// non-empty text is assigned. That text is sent as length-prefixed UTF-8 under tag 1.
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
