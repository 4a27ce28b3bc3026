/*
 * Carries one hero's state as a protobuf-net message. It holds a nested instance record, a nested
 * HeroProp stat block and six repeated lists: equipment, skills, skill positions, scene skill
 * timings, Xue records and XinJue records. It also holds scalar fields for spare HP, power, MP and
 * anger, plus isBoss and roleType. Writing emits each member under its ProtoMember number and
 * skips empty lists and scalars equal to their DefaultValue. Reading fills the same members back,
 * and unknown fields go into the extension object so a round trip keeps them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"HeroInfo")]
    public class HeroInfo : IExtensible
    {
        public HeroInfo() {}
        
        private InstPlayerHero _instPlayerHeros;
        /// <summary>
        /// Repeated members are readonly lists allocated once and exposed without setters.
        /// protobuf-net adds decoded items to the list the getter returns, so deserializing into an
        /// instance that already holds items appends to them instead of replacing them.
        /// </summary>
        private readonly List<InstHeroEquip> _instHeroEquips = new List<InstHeroEquip>();
        private readonly List<InstHeroSkill> _instHeroSkills = new List<InstHeroSkill>();
        private float _spareHP;
        private float _sparePower;
        private int _isBoss;
        private int _roleType;
        private HeroProp _heroProps;
        private float _spareMP;
        private float _spareAnger;
        private readonly List<InstHeroSkillPos> _instHerosSkillPos = new List<InstHeroSkillPos>();
        private readonly List<ScenePlayerSkillInfo> _scenePlayerSkillInfoList = new List<ScenePlayerSkillInfo>();
        private readonly List<InstXueInfo> _instXueInfos = new List<InstXueInfo>();
        private readonly List<XinJueInfo> _xinJueInfos = new List<XinJueInfo>();
        /// <summary>
        /// Stores wire fields that match no ProtoMember here; it stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        ///<summary>
        ///实例Hero信息
        ///</summary>
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"instPlayerHeros", DataFormat = DataFormat.Default)]
        public InstPlayerHero instPlayerHeros
        {
            // Null means absent: nothing is written for it, and after reading a message without
            // field 1 it is still null, so check it before use.
            get { return _instPlayerHeros; }
            set { _instPlayerHeros = value; }
        }

        ///<summary>
        ///装备HeroEquip信息
        ///</summary>
        [ProtoMember(2, Name=@"instHeroEquips", DataFormat = DataFormat.Default)]
        public List<InstHeroEquip> instHeroEquips
        {
            get { return _instHeroEquips; }
        }

        ///<summary>
        ///英雄Skill信息
        ///</summary>
        [ProtoMember(3, Name=@"instHeroSkills", DataFormat = DataFormat.Default)]
        public List<InstHeroSkill> instHeroSkills
        {
            get { return _instHeroSkills; }
        }

        /// <summary>
        /// The float members use FixedSize, so a set value costs a tag byte plus four bytes. For
        /// example, spareHP = 12.5 goes out as tag 0x25, from (4 &lt;&lt; 3) | 5, followed by four
        /// bytes, while 0 equals the DefaultValue and is not written at all.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name=@"spareHP", DataFormat = DataFormat.FixedSize)]
        public float spareHP
        {
            get { return _spareHP; }
            set { _spareHP = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(5, IsRequired = false, Name=@"sparePower", DataFormat = DataFormat.FixedSize)]
        public float sparePower
        {
            get { return _sparePower; }
            set { _sparePower = value; }
        }
        /// <summary>
        /// isBoss is an int sent as a varint, not a bool; values 0 to 127 take one byte after the
        /// tag, and a negative value under TwosComplement takes ten.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name=@"isBoss", DataFormat = DataFormat.TwosComplement)]
        public int isBoss
        {
            get { return _isBoss; }
            set { _isBoss = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name=@"roleType", DataFormat = DataFormat.TwosComplement)]
        public int roleType
        {
            get { return _roleType; }
            set { _roleType = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"heroProps", DataFormat = DataFormat.Default)]
        public HeroProp heroProps
        {
            get { return _heroProps; }
            set { _heroProps = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(9, IsRequired = false, Name=@"spareMP", DataFormat = DataFormat.FixedSize)]
        public float spareMP
        {
            get { return _spareMP; }
            set { _spareMP = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(10, IsRequired = false, Name=@"spareAnger", DataFormat = DataFormat.FixedSize)]
        public float spareAnger
        {
            get { return _spareAnger; }
            set { _spareAnger = value; }
        }
        /// <summary>
        /// Members are matched on the wire by number, not by name, so renaming a property keeps old
        /// data readable while renumbering one breaks it.
        /// </summary>
        [ProtoMember(11, Name=@"instHerosSkillPos", DataFormat = DataFormat.Default)]
        public List<InstHeroSkillPos> instHerosSkillPos
        {
            get { return _instHerosSkillPos; }
        }

        ///<summary>
        ///角色技能信息
        ///</summary>
        [ProtoMember(12, Name=@"scenePlayerSkillInfoList", DataFormat = DataFormat.Default)]
        public List<ScenePlayerSkillInfo> scenePlayerSkillInfoList
        {
            get { return _scenePlayerSkillInfoList; }
        }

        ///<summary>
        ///实例Xue信息
        ///</summary>
        [ProtoMember(13, Name=@"instXueInfos", DataFormat = DataFormat.Default)]
        public List<InstXueInfo> instXueInfos
        {
            get { return _instXueInfos; }
        }

        ///<summary>
        ///心诀信息
        ///</summary>
        [ProtoMember(14, Name=@"xinJueInfos", DataFormat = DataFormat.Default)]
        public List<XinJueInfo> xinJueInfos
        {
            get { return _xinJueInfos; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
