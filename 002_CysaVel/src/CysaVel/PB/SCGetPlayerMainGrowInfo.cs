/*
 * Protobuf-net message of six repeated lists and one integer, captainHeroId. The lists are
 * InstPlayerHero, InstHeroEquip, InstHeroSkill and InstHeroSkillPos sub-messages on fields 1 to 4,
 * and two BattleHero lists on fields 6 and 7. captainHeroId sits on field 5 between them, and wire
 * order follows these numbers. Every list is getter-only and filled in place during decoding.
 */
namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="SCGetPlayerMainGrowInfo")]
    public class SCGetPlayerMainGrowInfo : IExtensible
    {
        private int _captainHeroId;
        private IExtension extensionObject;
        private readonly List<InstPlayerHero> _hero = new List<InstPlayerHero>();
        private readonly List<InstHeroEquip> _heroExc = new List<InstHeroEquip>();
        private readonly List<InstHeroSkill> _heroSkill = new List<InstHeroSkill>();
        private readonly List<InstHeroSkillPos> _instHerosSkillPos = new List<InstHeroSkillPos>();
        /// <summary>
        /// pveTeam and arenaTeam share the BattleHero element type and are told apart only by field
        /// numbers 6 and 7. Swapping those numbers would load one team into the other.
        /// </summary>
        private readonly List<BattleHero> _pveTeam = new List<BattleHero>();
        private readonly List<BattleHero> _arenaTeam = new List<BattleHero>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="hero", DataFormat=DataFormat.Default)]
        public List<InstPlayerHero> hero
        {
            get
            {
                return this._hero;
            }
        }

        [ProtoMember(2, Name="heroExc", DataFormat=DataFormat.Default)]
        public List<InstHeroEquip> heroExc
        {
            get
            {
                return this._heroExc;
            }
        }

        [ProtoMember(3, Name="heroSkill", DataFormat=DataFormat.Default)]
        public List<InstHeroSkill> heroSkill
        {
            get
            {
                return this._heroSkill;
            }
        }

        [ProtoMember(4, Name="instHerosSkillPos", DataFormat=DataFormat.Default)]
        public List<InstHeroSkillPos> instHerosSkillPos
        {
            get
            {
                return this._instHerosSkillPos;
            }
        }

        /// <summary>
        /// The value is a varint that is omitted when it is 0, so a message without field 5 reads
        /// back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="captainHeroId", DataFormat=DataFormat.TwosComplement)]
        public int captainHeroId
        {
            get
            {
                return this._captainHeroId;
            }
            set
            {
                this._captainHeroId = value;
            }
        }

        [ProtoMember(6, Name="pveTeam", DataFormat=DataFormat.Default)]
        public List<BattleHero> pveTeam
        {
            get
            {
                return this._pveTeam;
            }
        }

        [ProtoMember(7, Name="arenaTeam", DataFormat=DataFormat.Default)]
        public List<BattleHero> arenaTeam
        {
            get
            {
                return this._arenaTeam;
            }
        }
    }
}
