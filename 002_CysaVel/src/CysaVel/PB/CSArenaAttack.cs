/*
 * Defines a protobuf-net message, contract name CSArenaAttack, that carries a list of BattleHero
 * entries, a long id, a version string and two int ranks under tags 1 to 5. The class holds no
 * logic: the ProtoMember tags alone decide the wire layout. Fields read from the wire that match
 * no tag are kept in the extension object, so they are written back out when the same instance is
 * serialized again.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSArenaAttack")]
    public class CSArenaAttack : global::ProtoBuf.IExtensible
    {
        public CSArenaAttack() { }
        
        /// <summary>
        /// The list is readonly and exposed through a getter only, so it is never null.
        /// protobuf-net appends decoded elements to this same instance, and callers add heroes with
        /// Add rather than assigning a list. The field is not packed, so each hero is written as
        /// its own length-prefixed tag-1 entry, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHero> _myTeam = new global::System.Collections.Generic.List<BattleHero>();
        [global::ProtoBuf.ProtoMember(1, Name = @"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHero> myTeam
        {
            get { return _myTeam; }
        }

        private long _otherPlayerId;
        /// <summary>
        /// TwosComplement writes a plain varint with no zigzag step, so a negative id costs ten
        /// bytes. IsRequired is false and the default is 0, so a zero id is left out of the output
        /// and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"otherPlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long otherPlayerId
        {
            get { return _otherPlayerId; }
            set { _otherPlayerId = value; }
        }
        /// <summary>
        /// Starts empty to match the DefaultValue of "", so an unset version is not written and
        /// decodes back as an empty string.
        /// </summary>
        private string _version = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private int _myRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }
        private int _enmRank;
        /// <summary>
        /// Encoded the same way as myRank: a varint that is omitted when it is 0, so a reader sees
        /// 0 both for an explicit 0 and for an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"enmRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int enmRank
        {
            get { return _enmRank; }
            set { _enmRank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store lazily, only when createIfMissing is true; otherwise the
        /// result stays null until unknown fields have been read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
