/*
 * Protobuf-net message linking a fight uid, two player ids and an index. Each is an optional
 * varint field that is dropped from the output when zero.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsBaQiangReplayerInfo")]
    public class ChampionsBaQiangReplayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// These 64-bit ids are TwosComplement varints. Small positive values encode short, but any
        /// negative value takes ten bytes.
        /// </summary>
        private long _oneFightUid;
        private long _player1;
        private long _player2;
        private int _index;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"oneFightUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oneFightUid
        {
            get { return _oneFightUid; }
            set { _oneFightUid = value; }
        }

        /// <summary>
        /// player1 and player2 share type and default, and the code enforces no order or
        /// distinctness between them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"player1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long player1
        {
            get { return _player1; }
            set { _player1 = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"player2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long player2
        {
            get { return _player2; }
            set { _player2 = value; }
        }

        /// <summary>
        /// Tag 4 is fixed by the contract. Renumbering any tag breaks decoding of data written with
        /// the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
    }

}
