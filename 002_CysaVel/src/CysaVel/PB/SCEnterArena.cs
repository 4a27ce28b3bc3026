/*
 * Defines a protobuf-net message named SCEnterArena, the widest contract here, with tags 1 to 13.
 * It combines an int rankNum, two nested lists (ArenaPlayerInfo and BattleHero), a list of long
 * ids, several int counters, a long cdEndTime, a slogan string and two bool flags. Scalars with
 * IsRequired false are written only when they differ from their DefaultValue. Lists are
 * getter-only and filled by appending during decode. rankNum is declared at the bottom but still
 * carries tag 1, so protobuf-net writes it first.
 */
namespace CysaVel.PB
{
    using global::System;
    using System.ComponentModel;
    using global::System.Collections.Generic;
    using global::ProtoBuf;
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEnterArena")]
    public class SCEnterArena : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for rankNum; its property is declared at the end of the class.
        /// </summary>
        private int _rankNum;

        public SCEnterArena() { }
        
        /// <summary>
        /// Each entry is written as a length-prefixed nested message under tag 2. Because the list
        /// is readonly, decoding adds to it rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ArenaPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<ArenaPlayerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ArenaPlayerInfo> playerInfos
        {
            get { return _playerInfos; }
        }

        /// <summary>
        /// Unpacked: every long is its own tag-3 varint, and duplicates are kept in order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _worshipList = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name = @"worshipList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> worshipList
        {
            get { return _worshipList; }
        }

        private int _totalAttackNum;
        /// <summary>
        /// Omitted when it is 0, as are leftAttackNum and buyAttackNumCount below, so a reader sees
        /// 0 for both an explicit 0 and an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"totalAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int totalAttackNum
        {
            get { return _totalAttackNum; }
            set { _totalAttackNum = value; }
        }
        private int _leftAttackNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"leftAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int leftAttackNum
        {
            get { return _leftAttackNum; }
            set { _leftAttackNum = value; }
        }
        private int _buyAttackNumCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"buyAttackNumCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buyAttackNumCount
        {
            get { return _buyAttackNumCount; }
            set { _buyAttackNumCount = value; }
        }
        private long _cdEndTime;
        /// <summary>
        /// A long, so values beyond the int range fit. With TwosComplement a negative value costs
        /// ten bytes, and 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"cdEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long cdEndTime
        {
            get { return _cdEndTime; }
            set { _cdEndTime = value; }
        }
        private int _resetCdCount;
        /// <summary>
        /// Like the other counters, it is encoded as a varint and left out when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"resetCdCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int resetCdCount
        {
            get { return _resetCdCount; }
            set { _resetCdCount = value; }
        }
        private int _changeEnemyCount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"changeEnemyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int changeEnemyCount
        {
            get { return _changeEnemyCount; }
            set { _changeEnemyCount = value; }
        }
        /// <summary>
        /// Starts empty to match the DefaultValue of "", so an empty slogan is not serialized and
        /// decodes as empty.
        /// </summary>
        private string _slogan = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"slogan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string slogan
        {
            get { return _slogan; }
            set { _slogan = value; }
        }
        /// <summary>
        /// Tag 11 carries BattleHero entries as unpacked, length-prefixed nested messages, which
        /// are appended to this never-null list on decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleHero> _team = new global::System.Collections.Generic.List<BattleHero>();
        [global::ProtoBuf.ProtoMember(11, Name = @"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleHero> team
        {
            get { return _team; }
        }

        private bool _isCanGetDayPointReward;
        /// <summary>
        /// Encoded as a varint of 0 or 1. False is the default and is not written, so an explicit
        /// false is indistinguishable from absence.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"isCanGetDayPointReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isCanGetDayPointReward
        {
            get { return _isCanGetDayPointReward; }
            set { _isCanGetDayPointReward = value; }
        }
        private bool _isCanGetTopReward;
        /// <summary>
        /// Follows the same rule as tag 12: only a true value reaches the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"isCanGetTopReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isCanGetTopReward
        {
            get { return _isCanGetTopReward; }
            set { _isCanGetTopReward = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps any tags above 13 or otherwise unmatched so they round-trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1 despite being last in the source; the tag number, not declaration order,
        /// determines the wire field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rankNum { get { return _rankNum; } set { _rankNum = value; } }
    }
}
