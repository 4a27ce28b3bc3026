/*
 * Carries one optional string at field number 1 through protobuf-net, in the same layout as
 * CSWriteGuanbang.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWriteGuanbang")]
    public class SCWriteGuanbang : global::ProtoBuf.IExtensible
    {
        public SCWriteGuanbang() { }
        /// <summary>
        /// The field is initialised to an empty string so the getter never yields null on a fresh
        /// instance. Empty text equals the "" default and is skipped, and a missing field decodes
        /// to "".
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
