/*
 * Defines a protobuf-net message named CSWriteArenaSlogan that carries one string under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSWriteArenaSlogan")]
    public class CSWriteArenaSlogan : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialised to empty to match the DefaultValue of "". An unset or empty slogan is
        /// therefore left out of the output and decodes as empty; any other text is written
        /// length-prefixed as UTF-8.
        /// </summary>
        private string _slogan = string.Empty;
        public CSWriteArenaSlogan() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"slogan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string slogan
        {
            get { return _slogan; }
            set { _slogan = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps wire fields that match no member so they are re-emitted on write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
