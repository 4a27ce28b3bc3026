/*
 * Protobuf-net message placing an InstPlayerHero at a post type, with an integer canChange value.
 * It uses the same post type enum and OnePost default as ChampionHeroInfo.
 */
namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsZhenRongHeroInfo")]
    public class ChampionsZhenRongHeroInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The initializer and DefaultValue both use OnePost. Keeping them equal makes an omitted
        /// tag 1 decode to the same value that was sent.
        /// </summary>
        private ChampionsZhenRongPostType _postTyp = ChampionsZhenRongPostType.OnePost;
        private InstPlayerHero _playerHero;
        private int _canChange;
        private global::ProtoBuf.IExtension extensionObject;



        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"postTyp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ChampionsZhenRongPostType.OnePost)]
        public ChampionsZhenRongPostType postTyp
        {
            get { return _postTyp; }
            set { _postTyp = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(InstPlayerHero))]
        public InstPlayerHero playerHero
        {
            get { return _playerHero; }
            set { _playerHero = value; }
        }

        /// <summary>
        /// canChange is an int, not a bool, and this class attaches no meaning to its values. 0 is
        /// the default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"canChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int canChange
        {
            get { return _canChange; }
            set { _canChange = value; }
        }
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }

}
