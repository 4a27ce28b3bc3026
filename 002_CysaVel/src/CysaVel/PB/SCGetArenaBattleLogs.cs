/*
 * Defines a protobuf-net message named SCGetArenaBattleLogs whose only payload is a repeated
 * ArenaBattleLog field under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetArenaBattleLogs")]
    public class SCGetArenaBattleLogs : global::ProtoBuf.IExtensible
    {
        public SCGetArenaBattleLogs() { }
        
        /// <summary>
        /// Readonly and getter-only, so it is never null. Each log is written as a length-prefixed
        /// nested message, and decoding appends in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArenaBattleLog> _logs = new global::System.Collections.Generic.List<ArenaBattleLog>();
        [global::ProtoBuf.ProtoMember(1, Name = @"logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArenaBattleLog> logs
        {
            get { return _logs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Preserves unknown fields, creating the store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
