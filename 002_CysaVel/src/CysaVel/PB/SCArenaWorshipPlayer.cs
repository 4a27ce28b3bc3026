/*
 * Defines a protobuf-net message named SCArenaWorshipPlayer that carries a list of long ids (tag
 * 1) and two ints, playerWorshipNum (tag 2) and getCoin (tag 3).
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCArenaWorshipPlayer")]
    public class SCArenaWorshipPlayer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields for tags 2 and 3. Both default to 0 and are omitted from the output when
        /// they are 0.
        /// </summary>
        private int _playerWorshipNum;
        private int _getCoin;

        public SCArenaWorshipPlayer() { }
        
        /// <summary>
        /// Readonly and getter-only, so decoding appends into it. Each id is its own unpacked tag-1
        /// varint, and negative values take ten bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _worshipList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = @"worshipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> worshipList
        {
            get { return _worshipList; }
        }

        /// <summary>
        /// Because 0 is the declared default, a reader cannot distinguish an explicit 0 from a
        /// missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerWorshipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int playerWorshipNum
        {
            get { return _playerWorshipNum; }
            set { _playerWorshipNum = value; }
        }

        /// <summary>
        /// Encoded exactly like playerWorshipNum: a varint without zigzag, dropped when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"getCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int getCoin
        {
            get { return _getCoin; }
            set { _getCoin = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps unknown tags and creates the store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
