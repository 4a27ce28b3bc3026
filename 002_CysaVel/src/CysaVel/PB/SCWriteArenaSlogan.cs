/*
 * Defines a protobuf-net message named SCWriteArenaSlogan that carries a single string, slogan,
 * under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWriteArenaSlogan")]
    public class SCWriteArenaSlogan : global::ProtoBuf.IExtensible
    {
        public SCWriteArenaSlogan() { }
        
        /// <summary>
        /// Initialised to empty to match the DefaultValue of "". An empty slogan is omitted from
        /// the output, and any other text is written as length-prefixed UTF-8.
        /// </summary>
        private string _slogan = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"slogan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string slogan
        {
            get { return _slogan; }
            set { _slogan = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds unknown wire fields and creates the holder only on request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
