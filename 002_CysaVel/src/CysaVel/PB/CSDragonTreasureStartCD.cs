/*
 * Defines CSDragonTreasureStartCD as an empty protobuf-net message. Its type alone carries the
 * meaning, and it encodes to zero bytes without extension data.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureStartCD")]
    [Serializable]
    public class CSDragonTreasureStartCD : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
