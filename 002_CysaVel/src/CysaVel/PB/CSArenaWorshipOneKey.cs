/*
 * Defines a protobuf-net message named CSArenaWorshipOneKey that has no fields, so an instance
 * serializes to an empty payload.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSArenaWorshipOneKey")]
    public class CSArenaWorshipOneKey : global::ProtoBuf.IExtensible
    {

        public CSArenaWorshipOneKey() { }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Any tags received on the wire are kept here, and the store is created on demand when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
