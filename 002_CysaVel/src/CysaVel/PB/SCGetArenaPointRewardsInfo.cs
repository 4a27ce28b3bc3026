/*
 * Defines a protobuf-net message named SCGetArenaPointRewardsInfo that carries an int curPoint
 * (tag 1) and a list of int reward ids (tag 2). curPoint is declared after the list, but tag 1
 * still places it first on the wire.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetArenaPointRewardsInfo")]
    public class SCGetArenaPointRewardsInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for curPoint. It defaults to 0 and is omitted when 0, so a receiver cannot
        /// tell 0 from absent.
        /// </summary>
        private int _curPoint;
        public SCGetArenaPointRewardsInfo() { }
        
        /// <summary>
        /// Unpacked: each id is a separate tag-2 varint, appended to this existing list on decode,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedRewardList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"receivedRewardList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedRewardList
        {
            get { return _receivedRewardList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds unmatched tags so they survive re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"curPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int curPoint { get { return _curPoint; } set { _curPoint = value; } }
    }
}
