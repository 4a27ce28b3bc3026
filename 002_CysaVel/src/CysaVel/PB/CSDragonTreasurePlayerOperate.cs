/*
 * Defines CSDragonTreasurePlayerOperate as an empty protobuf-net message. It has no fields and
 * serializes to zero bytes unless extension data is present.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasurePlayerOperate")]
    [Serializable]
    public class CSDragonTreasurePlayerOperate : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
