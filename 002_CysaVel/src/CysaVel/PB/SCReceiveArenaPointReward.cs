/*
 * Defines a protobuf-net message named SCReceiveArenaPointReward whose only payload is a repeated
 * int field under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReceiveArenaPointReward")]
    public class SCReceiveArenaPointReward : global::ProtoBuf.IExtensible
    {
        public SCReceiveArenaPointReward() { }
        
        /// <summary>
        /// Never null, and decoding appends to it. Not packed, so for example ids 2 and 5 are
        /// written as two separate tag-1 varint entries, one per id.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedRewardList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"receivedRewardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedRewardList
        {
            get { return _receivedRewardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps unknown tags so a read followed by a write loses nothing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
