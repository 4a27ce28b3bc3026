/*
 * Defines a protobuf-net message named CSReceiveArenaTopRankReward that carries a single int under
 * tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSReceiveArenaTopRankReward")]
    public class CSReceiveArenaTopRankReward : global::ProtoBuf.IExtensible
    {
        private int _rewardId;
        public CSReceiveArenaTopRankReward() { }

        /// <summary>
        /// The value is omitted when it is 0, so a receiver cannot tell a rewardId of 0 from one
        /// that was never set. A negative value is written as a ten-byte varint because no zigzag
        /// is used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores unknown wire fields and creates the store on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
