/*
 * Protobuf-net message laid out like SceneInfo, with repeated players, CopyMonster monsters and
 * other players, plus sceneType, seed, serverTime and endTime. It reuses ScenePlayer and
 * SceneOtherPlayer, so changes to those messages affect both this type and SceneInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"TeamFubenInfo")]
    [global::System.Serializable]
    public class TeamFubenInfo : global::ProtoBuf.IExtensible
    {
        public TeamFubenInfo() { }

        /// <summary>
        /// Holds the same ScenePlayer type as SceneInfo.players, so pos and playerAndHeroInfo may
        /// be null here too.
        /// </summary>
        private readonly List<ScenePlayer> _players = new List<ScenePlayer>();

        [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ScenePlayer> players
        {
            get { return _players; }
        }

        /// <summary>
        /// Get-only list, created with the object, that the deserializer appends into.
        /// </summary>
        private readonly List<CopyMonster> _monsters = new List<CopyMonster>();

        [global::ProtoBuf.ProtoMember(2, Name = @"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CopyMonster> monsters
        {
            get { return _monsters; }
        }

        /// <summary>
        /// Numbering differs from SceneInfo: sceneType is 3 here but 4 there, so one message cannot
        /// be parsed as the other.
        /// </summary>
        private int _sceneType = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }

        private long _seed = default(long);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long seed
        {
            get { return _seed; }
            set { _seed = value; }
        }

        private long _serverTime = default(long);

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        /// <summary>
        /// Field 6 here is endTime, whereas SceneInfo uses 6 for serverTime. A SceneInfo payload
        /// read as this type would put its serverTime into endTime.
        /// </summary>
        private long _endTime = default(long);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private readonly List<SceneOtherPlayer> _otherPlayers = new List<SceneOtherPlayer>();

        /// <summary>
        /// Tag byte for field 7 as length-delimited is (7&lt;&lt;3)|2 = 58.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"otherPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneOtherPlayer> otherPlayers
        {
            get { return _otherPlayers; }
        }
        /// <summary>
        /// Unknown fields are stored here and survive a read and write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
