/*
 * Defines a protobuf-net message named CSGetArenaTopRankRewardsInfo that has no members, so an
 * instance serializes to an empty payload.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetArenaTopRankRewardsInfo")]
    public class CSGetArenaTopRankRewardsInfo : global::ProtoBuf.IExtensible
    {
        public CSGetArenaTopRankRewardsInfo() { }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps wire fields that match no member, and creates the store only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
