/*
 * Gathers the recorded events of a playback as six repeated fields: moves, disappearances,
 * skill-start operations, summon appearances, cast data and skill interrupts. Each list is created
 * with the object and exposed only as a reference, so callers fill it through Add and protobuf-net
 * appends decoded items into it. The lists are independent, and nothing here links an entry in one
 * to an entry in another or sorts them.
 */
using System;

namespace  CysaVel.PB
{
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChampionsPlaybackInfo")]
    public class ChampionsPlaybackInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and initialized, so the property is never null. An empty list writes nothing
        /// for tag 1 and decodes back as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChampionsMoveOperate> _move = new global::System.Collections.Generic.List<ChampionsMoveOperate>();

        /// <summary>
        /// There is no setter, so protobuf-net reads tag 1 elements into this existing list.
        /// Merging into a reused instance appends to the old entries instead of replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"move", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChampionsMoveOperate> move
        {
            get { return _move; }
        }

        /// <summary>
        /// Repeated submessages are written one per element in list order, and decoding keeps that
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerDisAppear> _disappear = new global::System.Collections.Generic.List<PlayerDisAppear>();

        [global::ProtoBuf.ProtoMember(2, Name = @"disappear", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerDisAppear> disappear
        {
            get { return _disappear; }
        }

        private readonly global::System.Collections.Generic.List<PlayerHeroStartSkillOperation> _realAttackResult = new global::System.Collections.Generic.List<PlayerHeroStartSkillOperation>();

        [global::ProtoBuf.ProtoMember(3, Name = @"realAttackResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerHeroStartSkillOperation> realAttackResult
        {
            get { return _realAttackResult; }
        }

        private readonly global::System.Collections.Generic.List<SummonAppear> _appearSummons = new global::System.Collections.Generic.List<SummonAppear>();

        [global::ProtoBuf.ProtoMember(4, Name = @"appearSummons", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SummonAppear> appearSummons
        {
            get { return _appearSummons; }
        }

        /// <summary>
        /// Tag numbers 1 to 6 follow declaration order here, but the wire uses only the numbers.
        /// Reordering the properties is harmless; renumbering them is not.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleOneCastData> _battleOneCastDatas = new global::System.Collections.Generic.List<BattleOneCastData>();

        [global::ProtoBuf.ProtoMember(5, Name = @"battleOneCastDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleOneCastData> battleOneCastDatas
        {
            get { return _battleOneCastDatas; }
        }

        private readonly global::System.Collections.Generic.List<SkillInterrupt> _skillInterrupt = new global::System.Collections.Generic.List<SkillInterrupt>();

        [global::ProtoBuf.ProtoMember(6, Name = @"skillInterrupt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInterrupt> skillInterrupt
        {
            get { return _skillInterrupt; }
        }
        /// <summary>
        /// Unrecognized tags from the input are stored here and re-emitted when this playback is
        /// serialized again.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);


    }


}
