/*
 * Defines a protobuf-net message named CSResetArenaAttackCd that has no fields, so it serializes
 * to an empty payload.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSResetArenaAttackCd")]
    public class CSResetArenaAttackCd : global::ProtoBuf.IExtensible
    {
        public CSResetArenaAttackCd() { }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Any unrecognized tags are kept here and allocated only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
