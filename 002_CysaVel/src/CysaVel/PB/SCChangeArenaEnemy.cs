/*
 * Defines a protobuf-net message named SCChangeArenaEnemy that carries a list of ArenaPlayerInfo
 * under tag 1 and an int changeEnemyCount under tag 2.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChangeArenaEnemy")]
    public class SCChangeArenaEnemy : global::ProtoBuf.IExtensible
    {
        public SCChangeArenaEnemy() { }
        
        /// <summary>
        /// Never null, and filled by appending on decode. Each player is written as a
        /// length-prefixed nested message, and an empty list emits nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArenaPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<ArenaPlayerInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArenaPlayerInfo> playerInfos
        {
            get { return _playerInfos; }
        }

        private int _changeEnemyCount;
        /// <summary>
        /// A plain varint that is omitted when it is 0; a negative value would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"changeEnemyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int changeEnemyCount
        {
            get { return _changeEnemyCount; }
            set { _changeEnemyCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds tags that match no member and creates the holder on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
