/*
 * Carries one optional string at field number 1 through protobuf-net. SCWriteGuanbang shares
 * exactly this layout.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWriteGuanbang")]
    public class CSWriteGuanbang : global::ProtoBuf.IExtensible
    {
        public CSWriteGuanbang() { }
        /// <summary>
        /// The field starts as string.Empty rather than null, matching the "" default. An unset or
        /// empty value is therefore omitted and decodes back to an empty string. Non-empty text is
        /// written as length-prefixed UTF-8.
        /// </summary>
        private string _guanbang = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guanbang", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string guanbang
        {
            get { return _guanbang; }
            set { _guanbang = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
