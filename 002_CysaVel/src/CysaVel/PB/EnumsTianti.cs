/*
 * Protobuf-net enums for cross-server ladder and champion contests. Each ProtoEnum Value equals
 * its C# constant, so the number on the wire is the enum value itself. When editing, keep the Name
 * and Value in each attribute in step with the member.
 */
using ProtoBuf;
namespace CysaVel.PB
{
    /// <summary>
    /// This contract name is a regular string, not a verbatim one; both forms produce the same
    /// text.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "Kuafutype")]
    public enum Kuafutype
    {			
        [global::ProtoBuf.ProtoEnum(Name = @"DEFAULT", Value = 0)]
        DEFAULT = 0,			
        [global::ProtoBuf.ProtoEnum(Name = @"KuafuTianti", Value = 1)]	
        KuafuTianti = 1,			
        [global::ProtoBuf.ProtoEnum(Name = @"AllArenaTianti", Value = 2)]			
        AllArenaTianti = 2
    }

    /// <summary>
    /// Stage values follow the declared order: SERVER_SELECT is 0, LADDER is 1 and FINAL is 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"KuafuStageType")]	
    public enum KuafuStageType			
    {				
        [global::ProtoBuf.ProtoEnum(Name = @"SERVER_SELECT", Value = 0)]				
        SERVER_SELECT = 0,				
        [global::ProtoBuf.ProtoEnum(Name = @"LADDER", Value = 1)]				
        LADDER = 1,				
        [global::ProtoBuf.ProtoEnum(Name = @"FINAL", Value = 2)]				
        FINAL = 2			
    }

    [global::ProtoBuf.ProtoContract(Name = @"KuafuBattleType")]
    public enum KuafuBattleType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"REGION", Value = 0)]
        REGION = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"GLOBAL", Value = 1)]
        GLOBAL = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"SPECIAL", Value = 2)]
        SPECIAL = 2
    }
    /// <summary>
    /// Values are positions, not round sizes. For example, ROUND8 is sent as 2 and ROUND2 as 4, so
    /// the bracket size cannot be read from the number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"KuafuGlobalBattleRoundNum")]		
    public enum KuafuGlobalBattleRoundNum			
    {				
        [global::ProtoBuf.ProtoEnum(Name = @"ROUND32", Value = 0)]				
        ROUND32 = 0,				
        [global::ProtoBuf.ProtoEnum(Name = @"ROUND16", Value = 1)]				
        ROUND16 = 1,				
        [global::ProtoBuf.ProtoEnum(Name = @"ROUND8", Value = 2)]				
        ROUND8 = 2,				
        [global::ProtoBuf.ProtoEnum(Name = @"ROUND4", Value = 3)]				
        ROUND4 = 3,				
        [global::ProtoBuf.ProtoEnum(Name = @"ROUND2", Value = 4)]				
        ROUND2 = 4			
    }

    /// <summary>
    /// Values start at 1, and no member is 0, so an unset default(ChampionsZhenRongPostType)
    /// matches no named post.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChampionsZhenRongPostType")]
    public enum ChampionsZhenRongPostType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"OnePost", Value = 1)]
        OnePost = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"TwoPost", Value = 2)]
        TwoPost = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ThreePost", Value = 3)]
        ThreePost = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"FourPost", Value = 4)]
        FourPost = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"FivePost", Value = 5)]
        FivePost = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"SixPost", Value = 6)]
        SixPost = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"SevenPost", Value = 7)]
        SevenPost = 7
    }

    /// <summary>
    /// Phases are numbered 0 through 12 in order: the JiFenSai rounds One to Seven take 1 to 7,
    /// BaQiangSai, SiQiangSai and JueSai take 8 to 10, then End is 11 and ShowTime is 12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChampionsFightType")]
    public enum ChampionsFightType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"NoStart", Value = 0)]
        NoStart = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiOne", Value = 1)]
        JiFenSaiOne = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiTwo", Value = 2)]
        JiFenSaiTwo = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiThree", Value = 3)]
        JiFenSaiThree = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiFour", Value = 4)]
        JiFenSaiFour = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiFive", Value = 5)]
        JiFenSaiFive = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiSix", Value = 6)]
        JiFenSaiSix = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"JiFenSaiSeven", Value = 7)]
        JiFenSaiSeven = 7,
        [global::ProtoBuf.ProtoEnum(Name = @"BaQiangSai", Value = 8)]
        BaQiangSai = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"SiQiangSai", Value = 9)]
        SiQiangSai = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"JueSai", Value = 10)]
        JueSai = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"End", Value = 11)]
        End = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"ShowTime", Value = 12)]
        ShowTime = 12
    }

    /// <summary>
    /// Apply state runs from 0 for CanApply to 2 for AlreadyApply.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ChampionsApplyType")]
    public enum ChampionsApplyType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CanApply", Value = 0)]
        CanApply = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"NoCanApply", Value = 1)]
        NoCanApply = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"AlreadyApply", Value = 2)]
        AlreadyApply = 2
    }
}
