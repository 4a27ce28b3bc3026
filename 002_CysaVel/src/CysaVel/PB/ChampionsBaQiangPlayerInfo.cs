/*
 * Protobuf-net message holding a PlayerSimpleInfo with two integers, state and index. All three
 * fields are optional and are omitted when they equal their defaults.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsBaQiangPlayerInfo")]
    public class ChampionsBaQiangPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until set or decoded. A message without tag 1 leaves it null, so readers must check
        /// before use.
        /// </summary>
        private PlayerSimpleInfo _playerImfo;
        private int _state;
        private int _index;
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerImfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
        public PlayerSimpleInfo playerImfo
        {
            get { return _playerImfo; }
            set { _playerImfo = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative state costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Zero is the default and is not serialized, so index 0 and an unset index look the same
        /// to a receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
    }

}
