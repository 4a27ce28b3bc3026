/*
 * Protobuf-net message for one player in a scene. It holds an optional nested position and
 * fighting info, guid, camp, seed, a repeated heroBuffs list, and flags for dead, whole-team dead,
 * transfer and key state. The nested messages default to null and stay null when absent from the
 * input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"ScenePlayer")]
    [global::System.Serializable]
    public class ScenePlayer : global::ProtoBuf.IExtensible
    {
        public ScenePlayer() { }

        /// <summary>
        /// pos is null unless the sender included field 1, so readers must check it before reading
        /// posX or posZ.
        /// </summary>
        private ScenePosition _pos;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ScenePosition pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// guid is a 64-bit varint; a negative value always costs 10 bytes.
        /// </summary>
        private long _guid = default(long);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private int _camp = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        private long _seed = default(long);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long seed
        {
            get { return _seed; }
            set { _seed = value; }
        }

        /// <summary>
        /// Like pos, this stays null when field 5 is missing.
        /// </summary>
        private PlayerFightingObj _playerAndHeroInfo;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"playerAndHeroInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerFightingObj playerAndHeroInfo
        {
            get { return _playerAndHeroInfo; }
            set { _playerAndHeroInfo = value; }
        }


        /// <summary>
        /// DataFormat.Default writes a bool as a one-byte varint 0 or 1. False equals the default
        /// and is left out, so only true flags appear on the wire.
        /// </summary>
        private bool _isDead = default(bool);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"isDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isDead
        {
            get { return _isDead; }
            set { _isDead = value; }
        }

        /// <summary>
        /// heroBuffs is get-only. Deserializing into an existing instance appends to the entries
        /// already there rather than replacing them.
        /// </summary>
        private readonly List<HeroBuff> _heroBuffs = new List<HeroBuff>();

        [global::ProtoBuf.ProtoMember(7, Name = @"heroBuffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HeroBuff> heroBuffs
        {
            get { return _heroBuffs; }
        }

        private bool _isAllTeamDead = default(bool);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isAllTeamDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isAllTeamDead
        {
            get { return _isAllTeamDead; }
            set { _isAllTeamDead = value; }
        }
        private bool _showTransfer = default(bool);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"showTransfer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool showTransfer
        {
            get { return _showTransfer; }
            set { _showTransfer = value; }
        }
        /// <summary>
        /// Absent on the wire means false, the same as an explicit false.
        /// </summary>
        private bool _isHaveKey = default(bool);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"isHaveKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isHaveKey
        {
            get { return _isHaveKey; }
            set { _isHaveKey = value; }
        }
        /// <summary>
        /// Unknown fields received for this message are kept here and written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
