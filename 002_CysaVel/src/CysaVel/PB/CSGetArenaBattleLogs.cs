/*
 * Defines a protobuf-net message named CSGetArenaBattleLogs that has no fields, so every instance
 * serializes to an empty payload.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetArenaBattleLogs")]
    public class CSGetArenaBattleLogs : global::ProtoBuf.IExtensible
    {
        public CSGetArenaBattleLogs() { }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds any wire fields that match no member; the holder is created only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
