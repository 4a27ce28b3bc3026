/*
 * Defines a protobuf-net message named SCArenaWorshipOneKey that carries an int rankNum (tag 1), a
 * list of ArenaPlayerInfo (tag 2), a list of long ids (tag 3) and an int getCoin (tag 4). rankNum
 * is declared last in the source, but its tag, not its position, fixes its wire number.
 * protobuf-net writes members in ascending tag order, so rankNum still comes out first.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCArenaWorshipOneKey")]
    public class SCArenaWorshipOneKey : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields for rankNum and getCoin, whose properties sit further down. Both default
        /// to 0 and are skipped on write when they are 0.
        /// </summary>
        private int _rankNum;
        private int _getCoin;
        public SCArenaWorshipOneKey() { }
        
        /// <summary>
        /// Each ArenaPlayerInfo is written as a length-prefixed nested message under tag 2. Decoded
        /// entries are appended to this never-null list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArenaPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<ArenaPlayerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArenaPlayerInfo> playerInfos
        {
            get { return _playerInfos; }
        }

        /// <summary>
        /// Unpacked repeated varints: every id is a separate tag-3 entry, and decoding adds to this
        /// same instance rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _worshipList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name = @"worshipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> worshipList
        {
            get { return _worshipList; }
        }

        /// <summary>
        /// A plain varint, so a getCoin of 0 is not written and reads back as 0 whether it was sent
        /// or not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"getCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int getCoin
        {
            get { return _getCoin; }
            set { _getCoin = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1 even though it is declared after tags 2 to 4. Changing the number would break wire
        /// compatibility with any peer that uses this contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rankNum { get { return _rankNum; } set { _rankNum = value; } }
    }
}
