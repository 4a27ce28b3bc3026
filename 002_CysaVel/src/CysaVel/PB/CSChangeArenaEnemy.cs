/*
 * Defines a protobuf-net message named CSChangeArenaEnemy that has no fields of its own, so it
 * encodes to zero bytes.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChangeArenaEnemy")]
    public class CSChangeArenaEnemy : global::ProtoBuf.IExtensible
    {
        public CSChangeArenaEnemy() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags read into this message are kept here and created lazily on request.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
