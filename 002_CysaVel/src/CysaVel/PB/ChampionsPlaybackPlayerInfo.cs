/*
 * Protobuf-net message bundling one player's playback data: a list of ChampionsPlaybackHeroInfo,
 * an InstPlayer, a list of ZhenYanItem and an InstRideInfo. The two lists always exist but may be
 * empty. The two single submessages are null unless set or decoded.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsPlaybackPlayerInfo")]
    public class ChampionsPlaybackPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list, so decoded tag 1 elements are added to it. Reusing an instance for
        /// another decode appends heroes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChampionsPlaybackHeroInfo> _heroInfos = new global::System.Collections.Generic.List<ChampionsPlaybackHeroInfo>();

        [global::ProtoBuf.ProtoMember(1, Name = @"heroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChampionsPlaybackHeroInfo> heroInfos
        {
            get { return _heroInfos; }
        }

        /// <summary>
        /// Despite the plural name, this holds a single InstPlayer, not a collection, and it is
        /// skipped on write when null.
        /// </summary>
        private InstPlayer _instPlayers;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"instPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(InstPlayer))]
        public InstPlayer instPlayers
        {
            get { return _instPlayers; }
            set { _instPlayers = value; }
        }

        private readonly global::System.Collections.Generic.List<ZhenYanItem> _zhenYanItems = new global::System.Collections.Generic.List<ZhenYanItem>();

        [global::ProtoBuf.ProtoMember(3, Name = @"zhenYanItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ZhenYanItem> zhenYanItems
        {
            get { return _zhenYanItems; }
        }

        /// <summary>
        /// Tag 4 is null by default and stays null if the input lacks it.
        /// </summary>
        private InstRideInfo _instRideInfo;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"instRideInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(InstRideInfo))]
        public InstRideInfo instRideInfo
        {
            get { return _instRideInfo; }
            set { _instRideInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
