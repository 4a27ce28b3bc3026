/*
 * Protobuf-net message pairing a ChampionsZhenRongPostType with a hero id. Both fields are
 * optional and have a declared default, so a value equal to its default is left off the wire and a
 * decoder keeps the field initializer instead.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionHeroInfo")]
    public class ChampionHeroInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The initializer matches the DefaultValue below. If they differed, a sent OnePost would
        /// be omitted and read back as whatever the initializer held.
        /// </summary>
        private ChampionsZhenRongPostType _postTyp = ChampionsZhenRongPostType.OnePost;
        private int _heroId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"postTyp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ChampionsZhenRongPostType.OnePost)]
        public ChampionsZhenRongPostType postTyp
        {
            get { return _postTyp; }
            set { _postTyp = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        /// <summary>
        /// Holds fields read under unknown tags so they are written back out on re-serialization.
        /// The store is created only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
