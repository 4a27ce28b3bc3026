/*
 * Defines a protobuf-net message named CSGetArenaPointRewardsInfo that declares no fields and
 * therefore encodes to zero bytes.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetArenaPointRewardsInfo")]
    public class CSGetArenaPointRewardsInfo : global::ProtoBuf.IExtensible
    {
        public CSGetArenaPointRewardsInfo() { }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags are preserved here so they survive re-serialization; the store is allocated
        /// on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
