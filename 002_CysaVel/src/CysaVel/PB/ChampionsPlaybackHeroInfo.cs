/*
 * Protobuf-net message pairing a HeroInfo and a ScenePosition with a guid.
 * ChampionsPlaybackPlayerInfo holds a list of these in heroInfos.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsPlaybackHeroInfo")]
    public class ChampionsPlaybackHeroInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both submessage fields start null and stay null when absent from the input; nothing here
        /// builds a default instance.
        /// </summary>
        private HeroInfo _heroInfo;
        private ScenePosition _pos;
        private long _guid;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(HeroInfo))]
        public HeroInfo heroInfo
        {
            get { return _heroInfo; }
            set { _heroInfo = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(ScenePosition))]
        public ScenePosition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Tag 3 is a varint, and a guid of 0 matches the default, so it is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        /// <summary>
        /// Unknown tags read into this message are kept in extensionObject and written back on
        /// serialization.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


    }

}
