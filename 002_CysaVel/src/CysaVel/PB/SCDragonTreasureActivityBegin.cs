/*
 * Defines SCDragonTreasureActivityBegin as a protobuf-net message with no fields. It encodes to
 * zero bytes unless extension data has been stored.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureActivityBegin")]
    [Serializable]
    public class SCDragonTreasureActivityBegin : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
