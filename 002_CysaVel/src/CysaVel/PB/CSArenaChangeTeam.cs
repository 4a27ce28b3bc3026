/*
 * Defines a protobuf-net message, contract name CSArenaChangeTeam, whose only payload is a
 * repeated BattleHero field under tag 1.
 */
namespace CysaVel.PB
{
    using global::System;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSArenaChangeTeam")]
    public class CSArenaChangeTeam : global::ProtoBuf.IExtensible
    {
        public CSArenaChangeTeam() { }
        
        /// <summary>
        /// Readonly and getter-only, so it is never null and decoding appends into it. Each hero is
        /// a separate tag-1 entry because the field is not packed.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHero> _myTeam = new global::System.Collections.Generic.List<BattleHero>();
        [global::ProtoBuf.ProtoMember(1, Name = @"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHero> myTeam
        {
            get { return _myTeam; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds fields that match no tag above so they survive a read followed by a write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
