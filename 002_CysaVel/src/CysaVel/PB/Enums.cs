/*
 * Protobuf-net enums whose ProtoContract and ProtoEnum attributes give each type and member its
 * contract name and numeric value, matching the C# constants.
 */
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"ClickNpcResultType")]
    public enum ClickNpcResultType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 0)]
        SUCCESS = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"INTERRUPT", Value = 1)]
        INTERRUPT = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"GRABED", Value = 2)]
        GRABED = 2
    }

    [global::ProtoBuf.ProtoContract(Name = @"DragTreasureCDType")]
    public enum DragTreasureCDType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"REFRESH_BOX", Value = 0)]
        REFRESH_BOX = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"LAYER_END", Value = 1)]
        LAYER_END = 1
    }

    /// <summary>
    /// Unlike the two enums above, this one has no protobuf attributes.
    /// </summary>
    public enum ENTER_SCENE_TYPE
    {
        CHANGE_SCENE = 0,
        CHANGE_LINE = 1
    }
}
