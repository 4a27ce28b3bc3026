/*
 * Holds a hero's numeric stat block as a protobuf-net message: twenty-one float stats numbered 1
 * to 21, a nested MaxHp record at 22, and twelve double damage values in add/sub pairs numbered 23
 * to 34. HeroInfo and PlayerBattleHeroProp embed it as a nested message. Every member is optional
 * with a zero or null default, so a stat left at 0 is not sent, and a reader cannot tell a zero
 * stat from an absent one. The class only stores and transfers these values and computes nothing
 * from them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"HeroProp")]
    public class HeroProp : IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create the object before assigning
        /// fields read from the stream; with no initializers here, every float and double starts at
        /// 0 and maxHp at null.
        /// </summary>
        public HeroProp() {}
        
        /// <summary>
        /// These float fields hold 32-bit values, so a stat such as 0.1 is stored as about
        /// 0.100000001; the later damage fields are doubles and keep more precision.
        /// </summary>
        private float _hp;
        private float _phyAtk;
        private float _magAtk;
        private float _phyDef;
        private float _magDef;
        private float _crit;
        private float _withStood;
        private float _critDamage;
        private float _hpRestore;
        private float _energyRestore;
        private float _moveSpeed;
        private float _damageAddFactor;
        private float _damageSubFactor;
        private float _antiCritRate;
        private float _antiBlockRate;
        private float _accurate;
        private float _dodge;
        private float _anger;
        private float _blockMitigate;
        private float _mp;
        private float _mpRestore;
        /// <summary>
        /// The only nested message in this class; it is a reference and can be null.
        /// </summary>
        private MaxHp _maxHp;
        /// <summary>
        /// Six add/sub pairs of doubles, one pair per category named in the field; each value in a
        /// pair is a separate field with its own number.
        /// </summary>
        private double _addWomenDamage;
        private double _subWomenDamage;
        private double _addMenDamage;
        private double _subMenDamage;
        private double _addAttackerDamage;
        private double _subAttackerDamage;
        private double _addControlerDamage;
        private double _subControlerDamage;
        private double _addAssistDamage;
        private double _subAssistDamage;
        private double _addDefenseDamage;
        private double _subDefenseDamage;
        private IExtension extensionObject;

        /// <summary>
        /// On the wire hp = 250 is one tag byte 0x0D, from (1 &lt;&lt; 3) | 5, plus four
        /// little-endian float bytes; hp = 0 matches the DefaultValue and is skipped.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = DataFormat.FixedSize)]
        public float hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// Readers match values by field number, so the order of declarations in this class has no
        /// effect on the data.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(2, IsRequired = false, Name=@"phyAtk", DataFormat = DataFormat.FixedSize)]
        public float phyAtk
        {
            get { return _phyAtk; }
            set { _phyAtk = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(3, IsRequired = false, Name=@"magAtk", DataFormat = DataFormat.FixedSize)]
        public float magAtk
        {
            get { return _magAtk; }
            set { _magAtk = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name=@"phyDef", DataFormat = DataFormat.FixedSize)]
        public float phyDef
        {
            get { return _phyDef; }
            set { _phyDef = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(5, IsRequired = false, Name=@"magDef", DataFormat = DataFormat.FixedSize)]
        public float magDef
        {
            get { return _magDef; }
            set { _magDef = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(6, IsRequired = false, Name=@"crit", DataFormat = DataFormat.FixedSize)]
        public float crit
        {
            get { return _crit; }
            set { _crit = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(7, IsRequired = false, Name=@"withStood", DataFormat = DataFormat.FixedSize)]
        public float withStood
        {
            get { return _withStood; }
            set { _withStood = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(8, IsRequired = false, Name=@"critDamage", DataFormat = DataFormat.FixedSize)]
        public float critDamage
        {
            get { return _critDamage; }
            set { _critDamage = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(9, IsRequired = false, Name=@"hpRestore", DataFormat = DataFormat.FixedSize)]
        public float hpRestore
        {
            get { return _hpRestore; }
            set { _hpRestore = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(10, IsRequired = false, Name=@"energyRestore", DataFormat = DataFormat.FixedSize)]
        public float energyRestore
        {
            get { return _energyRestore; }
            set { _energyRestore = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(11, IsRequired = false, Name=@"moveSpeed", DataFormat = DataFormat.FixedSize)]
        public float moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }
        /// <summary>
        /// damageAddFactor and damageSubFactor are plain stored values; nothing in this class
        /// clamps them or relates one to the other.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(12, IsRequired = false, Name=@"damageAddFactor", DataFormat = DataFormat.FixedSize)]
        public float damageAddFactor
        {
            get { return _damageAddFactor; }
            set { _damageAddFactor = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(13, IsRequired = false, Name=@"damageSubFactor", DataFormat = DataFormat.FixedSize)]
        public float damageSubFactor
        {
            get { return _damageSubFactor; }
            set { _damageSubFactor = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(14, IsRequired = false, Name=@"antiCritRate", DataFormat = DataFormat.FixedSize)]
        public float antiCritRate
        {
            get { return _antiCritRate; }
            set { _antiCritRate = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(15, IsRequired = false, Name=@"antiBlockRate", DataFormat = DataFormat.FixedSize)]
        public float antiBlockRate
        {
            get { return _antiBlockRate; }
            set { _antiBlockRate = value; }
        }
        /// <summary>
        /// From field 16 on, the tag no longer fits in one byte: (16 &lt;&lt; 3) | 5 = 133 is at
        /// least 128, so accurate and every later member cost two tag bytes, 0x85 0x01, before the
        /// value.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(16, IsRequired = false, Name=@"accurate", DataFormat = DataFormat.FixedSize)]
        public float accurate
        {
            get { return _accurate; }
            set { _accurate = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(17, IsRequired = false, Name=@"dodge", DataFormat = DataFormat.FixedSize)]
        public float dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }
        /// <summary>
        /// HeroInfo and SimpleHeroProp carry anger values in fields of their own, and this class
        /// does not link to them.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(18, IsRequired = false, Name=@"anger", DataFormat = DataFormat.FixedSize)]
        public float anger
        {
            get { return _anger; }
            set { _anger = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(19, IsRequired = false, Name=@"blockMitigate", DataFormat = DataFormat.FixedSize)]
        public float blockMitigate
        {
            get { return _blockMitigate; }
            set { _blockMitigate = value; }
        }
        /// <summary>
        /// mp and mpRestore sit at numbers 20 and 21, past the two-byte tag boundary, so each
        /// nonzero one costs six bytes: two tag bytes and four value bytes.
        /// </summary>
        [DefaultValue(default(float))]
        [ProtoMember(20, IsRequired = false, Name=@"mp", DataFormat = DataFormat.FixedSize)]
        public float mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        [DefaultValue(default(float))]
        [ProtoMember(21, IsRequired = false, Name=@"mpRestore", DataFormat = DataFormat.FixedSize)]
        public float mpRestore
        {
            get { return _mpRestore; }
            set { _mpRestore = value; }
        }
        /// <summary>
        /// A null maxHp is not written, and a message without field 22 leaves it null after
        /// reading, so code that reads maxHp.baseHp must check for null first.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(22, IsRequired = false, Name=@"maxHp", DataFormat = DataFormat.Default)]
        public MaxHp maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        /// <summary>
        /// Field numbers 23 to 34 are taken by the damage pairs. A new member needs a number
        /// outside 1 to 34 so that older readers keep it as an unknown field instead of misreading
        /// it.
        /// </summary>
        [DefaultValue(default(double))]
        [ProtoMember(23, IsRequired = false, Name=@"addWomenDamage", DataFormat = DataFormat.TwosComplement)]
        public double addWomenDamage
        {
            // Setting any of these doubles to 0 removes that field from the next serialized
            // output, because 0 equals its DefaultValue.
            get { return _addWomenDamage; }
            set { _addWomenDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(24, IsRequired = false, Name=@"subWomenDamage", DataFormat = DataFormat.TwosComplement)]
        public double subWomenDamage
        {
            get { return _subWomenDamage; }
            set { _subWomenDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(25, IsRequired = false, Name=@"addMenDamage", DataFormat = DataFormat.TwosComplement)]
        public double addMenDamage
        {
            get { return _addMenDamage; }
            set { _addMenDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(26, IsRequired = false, Name=@"subMenDamage", DataFormat = DataFormat.TwosComplement)]
        public double subMenDamage
        {
            get { return _subMenDamage; }
            set { _subMenDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(27, IsRequired = false, Name=@"addAttackerDamage", DataFormat = DataFormat.TwosComplement)]
        public double addAttackerDamage
        {
            get { return _addAttackerDamage; }
            set { _addAttackerDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(28, IsRequired = false, Name=@"subAttackerDamage", DataFormat = DataFormat.TwosComplement)]
        public double subAttackerDamage
        {
            get { return _subAttackerDamage; }
            set { _subAttackerDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(29, IsRequired = false, Name=@"addControlerDamage", DataFormat = DataFormat.TwosComplement)]
        public double addControlerDamage
        {
            get { return _addControlerDamage; }
            set { _addControlerDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(30, IsRequired = false, Name=@"subControlerDamage", DataFormat = DataFormat.TwosComplement)]
        public double subControlerDamage
        {
            get { return _subControlerDamage; }
            set { _subControlerDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(31, IsRequired = false, Name=@"addAssistDamage", DataFormat = DataFormat.TwosComplement)]
        public double addAssistDamage
        {
            get { return _addAssistDamage; }
            set { _addAssistDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(32, IsRequired = false, Name=@"subAssistDamage", DataFormat = DataFormat.TwosComplement)]
        public double subAssistDamage
        {
            get { return _subAssistDamage; }
            set { _subAssistDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(33, IsRequired = false, Name=@"addDefenseDamage", DataFormat = DataFormat.TwosComplement)]
        public double addDefenseDamage
        {
            get { return _addDefenseDamage; }
            set { _addDefenseDamage = value; }
        }
        [DefaultValue(default(double))]
        [ProtoMember(34, IsRequired = false, Name=@"subDefenseDamage", DataFormat = DataFormat.TwosComplement)]
        public double subDefenseDamage
        {
            get { return _subDefenseDamage; }
            set { _subDefenseDamage = value; }
        }

        /// <summary>
        /// protobuf-net calls this to reach the holder of unknown fields. The helper creates the
        /// holder through the ref argument only when createIfMissing is true; otherwise it returns
        /// the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
