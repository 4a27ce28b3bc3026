/*
 * Defines a protobuf-net message named CSReceiveArenaPointReward that carries a repeated int field
 * of reward ids under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSReceiveArenaPointReward")]
    public class CSReceiveArenaPointReward : global::ProtoBuf.IExtensible
    {
        public CSReceiveArenaPointReward() { }
        
        /// <summary>
        /// Readonly and getter-only, so it is filled in place on decode. It is not packed, so each
        /// id is its own tag-1 varint, duplicates and order are kept as given, and a negative id
        /// takes ten bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _rewardIds = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"rewardIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> rewardIds
        {
            get { return _rewardIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unmatched tags are held here so they round-trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
