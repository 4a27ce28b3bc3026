/*
 * Defines a protobuf-net message named SCReceiveArenaTopRankReward with the same shape as
 * SCReceiveArenaPointReward: a repeated int field under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReceiveArenaTopRankReward")]
    public class SCReceiveArenaTopRankReward : global::ProtoBuf.IExtensible
    {
        public SCReceiveArenaTopRankReward() { }
        
        /// <summary>
        /// Readonly and getter-only, so callers add with Add. Each id is a separate unpacked
        /// varint, and negative ids take ten bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedRewardList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"receivedRewardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedRewardList
        {
            get { return _receivedRewardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unmatched wire fields are held here, and the store is created only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
