/*
 * Protobuf-net enum of 22 hit-result flags, numbered 0 to 21 with no gaps. Each ProtoEnum Name
 * repeats its member name exactly, including spellings such as IGONORE, and each Value repeats the
 * C# constant.
 */
using ProtoBuf;
namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"InfSpecialType")]
    public enum InfSpecialType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"None", Value = 0)]
        None = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"Crit", Value = 1)]
        Crit = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Parry", Value = 2)]
        Parry = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Immune", Value = 3)]
        Immune = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"Miss", Value = 4)]
        Miss = 4,
        /// <summary>
        /// Suck and BE_SUCK form a pair, and BUFF_SUCK and BUFF_BE_SUCK at 14 and 15 form another.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Suck", Value = 5)]
        Suck = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"BE_SUCK", Value = 6)]
        BE_SUCK = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"Shield", Value = 7)]
        Shield = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"Counterstrike", Value = 8)]
        Counterstrike = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"INVINCIBLE", Value = 9)]
        INVINCIBLE = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"IGONORE", Value = 10)]
        IGONORE = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"IsPhysicsImmunity", Value = 11)]
        IsPhysicsImmunity = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"IsMagicImmunity", Value = 12)]
        IsMagicImmunity = 12,
        [global::ProtoBuf.ProtoEnum(Name = @"ShieldWeapon", Value = 13)]
        ShieldWeapon = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"BUFF_SUCK", Value = 14)]
        BUFF_SUCK = 14,
        [global::ProtoBuf.ProtoEnum(Name = @"BUFF_BE_SUCK", Value = 15)]
        BUFF_BE_SUCK = 15,
        /// <summary>
        /// SKILL and BUFF at 16 and 17 come before Kill and the recovery entries, so anything added
        /// must take 22 or higher to keep existing values stable.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SKILL", Value = 16)]
        SKILL = 16,
        [global::ProtoBuf.ProtoEnum(Name = @"BUFF", Value = 17)]
        BUFF = 17,
        [global::ProtoBuf.ProtoEnum(Name = @"Kill", Value = 18)]
        Kill = 18,
        [global::ProtoBuf.ProtoEnum(Name = @"HPRECOVER", Value = 19)]
        HPRECOVER = 19,
        [global::ProtoBuf.ProtoEnum(Name = @"MpRecover", Value = 20)]
        MpRecover = 20,
        [global::ProtoBuf.ProtoEnum(Name = @"SIMPLE_BEHARM", Value = 21)]
        SIMPLE_BEHARM = 21
    }
}
