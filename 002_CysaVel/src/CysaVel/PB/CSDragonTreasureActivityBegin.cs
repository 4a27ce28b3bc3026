/*
 * Defines CSDragonTreasureActivityBegin as an empty protobuf-net message. It has no fields, so the
 * message type alone carries its meaning, and it serializes to no bytes unless extension data is
 * stored.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureActivityBegin")]
    [Serializable]
    public class CSDragonTreasureActivityBegin : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
