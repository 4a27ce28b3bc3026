/*
 * Defines a protobuf-net message named SCResetArenaAttackCd that carries one int, resetCdCount,
 * under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCResetArenaAttackCd")]
    public class SCResetArenaAttackCd : global::ProtoBuf.IExtensible
    {
        private int _resetCdCount;

        public SCResetArenaAttackCd() { }

        /// <summary>
        /// A varint with no zigzag step. Because the default is 0, a zero count is not written and
        /// reads back as 0, exactly as if the field had been missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"resetCdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int resetCdCount
        {
            get { return _resetCdCount; }
            set { _resetCdCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Preserves any tags that match no member across re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
