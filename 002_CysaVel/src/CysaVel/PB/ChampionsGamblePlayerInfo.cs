/*
 * Protobuf-net message nesting a ChampionsGambleSimpleInfo and a PlayerSimpleInfo as optional
 * submessages. Either may be null after decoding if the sender left it out.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsGamblePlayerInfo")]
    public class ChampionsGamblePlayerInfo : global::ProtoBuf.IExtensible
    {
        private ChampionsGambleSimpleInfo _gamblesimpleinfo;

        /// <summary>
        /// Null is both the DefaultValue and the value the serializer skips, so sending null and
        /// omitting the field look the same to a receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gamblesimpleinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ChampionsGambleSimpleInfo))]
        public ChampionsGambleSimpleInfo gamblesimpleinfo
        {
            get { return _gamblesimpleinfo; }
            set { _gamblesimpleinfo = value; }
        }

        private PlayerSimpleInfo _playerinfo;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(PlayerSimpleInfo))]
        public PlayerSimpleInfo playerinfo
        {
            get { return _playerinfo; }
            set { _playerinfo = value; }
        }
        /// <summary>
        /// Keeps unrecognized tags so fields this type does not declare survive a decode and
        /// re-encode through it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
