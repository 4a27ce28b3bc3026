/*
 * Defines a protobuf-net message that batches fourteen repeated sub-message fields. They cover
 * moves, appearances and disappearances, attack results, rebirths, summons, boxes, buff buildings,
 * monsters, drops, key state, picked buildings and collect state. Each field is a readonly list
 * behind a getter, so one message can carry any mix of these entries, and a kind with no entries
 * costs nothing on the wire. Field numbers run from 1 to 14 in declaration order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasurePlayerOperate")]
    [Serializable]
    public class SCDragonTreasurePlayerOperate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All fourteen lists are created with the instance and never replaced. Callers add to them
        /// before serializing. When a message is read into an existing instance, decoded items are
        /// added after any already present.
        /// </summary>
        private readonly List<MoveOperate> _move = new List<MoveOperate>();
        private readonly List<PlayerAppear> _appearPlayers = new List<PlayerAppear>();
        private readonly List<PlayerDisAppear> _disappear = new List<PlayerDisAppear>();
        private readonly List<PlayerHeroStartSkillOperation> _realAttackResult = new List<PlayerHeroStartSkillOperation>();
        private readonly List<PlayerReborn> _playerReborns = new List<PlayerReborn>();
        private readonly List<SummonAppear> _appearSummons = new List<SummonAppear>();
        private readonly List<SceneOtherPlayerAppear> _otherAppearPlayers = new List<SceneOtherPlayerAppear>();
        private readonly List<TreasureBoxAppear> _treasureBoxAppear = new List<TreasureBoxAppear>();
        private readonly List<TreasureBuffBuildingAppear> _treasureBuffBuildingAppear = new List<TreasureBuffBuildingAppear>();
        private readonly List<MonsterAppear> _monsterAppear = new List<MonsterAppear>();
        private readonly List<DropGoodsAppear> _dropGoodsAppear = new List<DropGoodsAppear>();
        private readonly List<TreasureKeyStateChange> _treasureKeyStateChange = new List<TreasureKeyStateChange>();
        private readonly List<TreasureBuffBuildingBeenPicked> _buffBuildingBeenPicked = new List<TreasureBuffBuildingBeenPicked>();
        private readonly List<PlayerCollectStateChange> _playerCollectStateChange = new List<PlayerCollectStateChange>();

        /// <summary>
        /// With DataFormat.Default, each MoveOperate element is written as its own length-delimited
        /// entry tagged 1, and list order is kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MoveOperate> move
        {
            get { return _move; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"appearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerAppear> appearPlayers
        {
            get { return _appearPlayers; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"disappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerDisAppear> disappear
        {
            get { return _disappear; }
        }

        /// <summary>
        /// The elements are PlayerHeroStartSkillOperation messages, stored as field 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"realAttackResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerHeroStartSkillOperation> realAttackResult
        {
            get { return _realAttackResult; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"playerReborns", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerReborn> playerReborns
        {
            get { return _playerReborns; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"appearSummons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SummonAppear> appearSummons
        {
            get { return _appearSummons; }
        }

        /// <summary>
        /// Field 7 uses SceneOtherPlayerAppear, a different element type from the PlayerAppear list
        /// in field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"otherAppearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneOtherPlayerAppear> otherAppearPlayers
        {
            get { return _otherAppearPlayers; }
        }

        [global::ProtoBuf.ProtoMember(8, Name = @"treasureBoxAppear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TreasureBoxAppear> treasureBoxAppear
        {
            get { return _treasureBoxAppear; }
        }

        [global::ProtoBuf.ProtoMember(9, Name = @"treasureBuffBuildingAppear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TreasureBuffBuildingAppear> treasureBuffBuildingAppear
        {
            get { return _treasureBuffBuildingAppear; }
        }
        /// <summary>
        /// Tags continue from 1 with no gaps. Renumbering any field breaks compatibility with peers
        /// that already encode with these numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, Name = @"monsterAppear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MonsterAppear> monsterAppear
        {
            get { return _monsterAppear; }
        }

        [global::ProtoBuf.ProtoMember(11, Name = @"dropGoodsAppear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DropGoodsAppear> dropGoodsAppear
        {
            get { return _dropGoodsAppear; }
        }

        [global::ProtoBuf.ProtoMember(12, Name = @"treasureKeyStateChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TreasureKeyStateChange> treasureKeyStateChange
        {
            get { return _treasureKeyStateChange; }
        }

        [global::ProtoBuf.ProtoMember(13, Name = @"buffBuildingBeenPicked", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TreasureBuffBuildingBeenPicked> buffBuildingBeenPicked
        {
            get { return _buffBuildingBeenPicked; }
        }

        /// <summary>
        /// Field 14 is the highest tag in this message, so a new field needs a number not yet used
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name = @"playerCollectStateChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerCollectStateChange> playerCollectStateChange
        {
            get { return _playerCollectStateChange; }
        }

        /// <summary>
        /// Lazily holds fields this contract does not declare, so they survive a read and a
        /// rewrite. GetExtensionObject creates the slot only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
