/*
 * Defines a protobuf-net message named SCGetArenaTopRankRewardsInfo that carries an int myTopRank
 * (tag 1) and a list of int reward ids (tag 2). myTopRank is declared at the bottom, yet tag 1
 * decides its wire position.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetArenaTopRankRewardsInfo")]
    public class SCGetArenaTopRankRewardsInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for myTopRank. A value of 0 is the default and is not written, and
        /// negative values take ten bytes as a plain varint.
        /// </summary>
        private int _myTopRank;
        public SCGetArenaTopRankRewardsInfo() { }
        
        /// <summary>
        /// Getter-only and readonly, filled in place on decode. Each id is its own tag-2 entry,
        /// with duplicates kept as sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedRewardList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"receivedRewardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedRewardList
        {
            get { return _receivedRewardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores fields that match no member and creates the store lazily.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"myTopRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int myTopRank { get { return _myTopRank; } set { _myTopRank = value; } }
    }
}
