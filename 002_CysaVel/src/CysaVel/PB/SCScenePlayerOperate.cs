/*
 * A protobuf-net contract bundling thirteen repeated lists on tags 1 through 13, each holding a
 * different kind of entry, from MoveOperate and PlayerAppear to RefreshPlayerData and
 * SceneOtherPlayerAppear. Every list is created with the object and exposed without a setter, so a
 * sender fills them with Add and a reader always gets a list, possibly empty. A list with no
 * entries writes nothing, so one message can carry any mix of them. Unrecognised tags read in are
 * held in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCScenePlayerOperate")]
    public partial class SCScenePlayerOperate : global::ProtoBuf.IExtensible
    {
        public SCScenePlayerOperate() {}
        
        private readonly List<MoveOperate> _move = new List<MoveOperate>();
        /// <summary>
        /// Tag 1 holds MoveOperate items, the type CSSceneMoveOperate carries one of; here any
        /// number may arrive in one message, in the order they were written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MoveOperate> move
        {
            get { return _move; }
        }
  
        private readonly List<PlayerAppear> _appearPlayers = new List<PlayerAppear>();
        /// <summary>
        /// The tag comes from the attribute, not from declaration order; renumbering or reusing a
        /// tag breaks reading by the other side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"appearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerAppear> appearPlayers
        {
            get { return _appearPlayers; }
        }
  
        private readonly List<MonsterAppear> _appearMonsters = new List<MonsterAppear>();
        [global::ProtoBuf.ProtoMember(3, Name=@"appearMonsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MonsterAppear> appearMonsters
        {
            get { return _appearMonsters; }
        }
  
        private readonly List<NpcAppear> _appearNpcs = new List<NpcAppear>();
        [global::ProtoBuf.ProtoMember(4, Name=@"appearNpcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NpcAppear> appearNpcs
        {
            get { return _appearNpcs; }
        }
  
        private readonly List<PlayerDisAppear> _disappear = new List<PlayerDisAppear>();
        /// <summary>
        /// Nothing in this class relates disappear entries to the appear lists of the same message;
        /// any order between them is up to the code that reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"disappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerDisAppear> disappear
        {
            get { return _disappear; }
        }
  
        private readonly List<PlayerHeroStartSkillOperation> _realAttackResult = new List<PlayerHeroStartSkillOperation>();
        [global::ProtoBuf.ProtoMember(6, Name=@"realAttackResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerHeroStartSkillOperation> realAttackResult
        {
            get { return _realAttackResult; }
        }
  
        private readonly List<RideHorseOperate> _ride = new List<RideHorseOperate>();
        [global::ProtoBuf.ProtoMember(7, Name=@"ride", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RideHorseOperate> ride
        {
            get { return _ride; }
        }
  
        private readonly List<MonsterReborn> _monsterReborn = new List<MonsterReborn>();
        [global::ProtoBuf.ProtoMember(8, Name=@"monsterReborn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MonsterReborn> monsterReborn
        {
            get { return _monsterReborn; }
        }
  
        private readonly List<PlayerReborn> _playerReborns = new List<PlayerReborn>();
        /// <summary>
        /// Like every list here, decoded entries are appended, so reading into an instance that
        /// already holds data mixes old and new entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"playerReborns", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PlayerReborn> playerReborns
        {
            get { return _playerReborns; }
        }
  
        private readonly List<MonsterBubbleOperate> _monsterBubbleOperate = new List<MonsterBubbleOperate>();
        [global::ProtoBuf.ProtoMember(10, Name=@"monsterBubbleOperate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MonsterBubbleOperate> monsterBubbleOperate
        {
            get { return _monsterBubbleOperate; }
        }
  
        private readonly List<RefreshPlayerData> _refreshPlayerDatas = new List<RefreshPlayerData>();
        [global::ProtoBuf.ProtoMember(11, Name=@"refreshPlayerDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<RefreshPlayerData> refreshPlayerDatas
        {
            get { return _refreshPlayerDatas; }
        }
  
        private readonly List<SummonAppear> _appearSummons = new List<SummonAppear>();
        [global::ProtoBuf.ProtoMember(12, Name=@"appearSummons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SummonAppear> appearSummons
        {
            get { return _appearSummons; }
        }
  
        private readonly List<SceneOtherPlayerAppear> _otherAppearPlayers = new List<SceneOtherPlayerAppear>();
        /// <summary>
        /// Tag 13 is the highest in use; a new list needs a tag not yet taken here, such as 14.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name=@"otherAppearPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<SceneOtherPlayerAppear> otherAppearPlayers
        {
            get { return _otherAppearPlayers; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
