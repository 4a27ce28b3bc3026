/*
 * Protobuf-net message with a scene's contents: repeated lists of players, monsters, npcs, summons
 * and other players, plus sceneType, seed, serverTime, lineId and deadTime. The lists are get-only
 * and filled in place by the deserializer. Scalar fields default to 0 and are skipped when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SceneInfo")]
    [global::System.Serializable]
    public class SceneInfo : global::ProtoBuf.IExtensible
    {
        public SceneInfo() { }

        /// <summary>
        /// Every list here is created with the object and is never null, so callers can iterate it
        /// directly after a read.
        /// </summary>
        private readonly List<ScenePlayer> _players = new List<ScenePlayer>();

        /// <summary>
        /// ScenePlayer entries may carry a null pos or playerAndHeroInfo, so consumers must check
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ScenePlayer> players
        {
            get { return _players; }
        }

        private readonly List<SceneMonster> _monsters = new List<SceneMonster>();

        [global::ProtoBuf.ProtoMember(2, Name = @"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneMonster> monsters
        {
            get { return _monsters; }
        }

        private readonly List<SceneNpc> _npcs = new List<SceneNpc>();

        [global::ProtoBuf.ProtoMember(3, Name = @"npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneNpc> npcs
        {
            get { return _npcs; }
        }

        /// <summary>
        /// Numbers interleave lists and scalars: lists use 1, 2, 3, 7 and 10, and scalars use 4, 5,
        /// 6, 8 and 9. The number binds each value, not its position in the class.
        /// </summary>
        private int _sceneType = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sceneType
        {
            get { return _sceneType; }
            set { _sceneType = value; }
        }

        /// <summary>
        /// seed and serverTime are 64-bit varints carrying 7 bits per byte, so a value near 2^40
        /// takes 6 bytes.
        /// </summary>
        private long _seed = default(long);

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long seed
        {
            get { return _seed; }
            set { _seed = value; }
        }

        private long _serverTime = default(long);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        private readonly List<SceneSummon> _summons = new List<SceneSummon>();

        [global::ProtoBuf.ProtoMember(7, Name = @"summons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneSummon> summons
        {
            get { return _summons; }
        }

        /// <summary>
        /// A lineId of 0 is not written and reads back as 0.
        /// </summary>
        private int _lineId = default(int);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lineId
        {
            get { return _lineId; }
            set { _lineId = value; }
        }

        private long _deadTime = default(long);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"deadTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long deadTime
        {
            get { return _deadTime; }
            set { _deadTime = value; }
        }

        private readonly List<SceneOtherPlayer> _otherPlayers = new List<SceneOtherPlayer>();

        /// <summary>
        /// Field 10 as a length-delimited entry has tag (10&lt;&lt;3)|2 = 82, which is still a
        /// single byte because it is under 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"otherPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneOtherPlayer> otherPlayers
        {
            get { return _otherPlayers; }
        }
        /// <summary>
        /// Stores fields this class does not declare so they round-trip intact.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
