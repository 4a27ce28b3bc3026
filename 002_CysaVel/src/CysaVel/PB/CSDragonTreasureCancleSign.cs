/*
 * Defines CSDragonTreasureCancleSign as a protobuf-net message with no fields. An instance writes
 * nothing to the wire except any extension data kept by the extension slot.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSDragonTreasureCancleSign")]
    [Serializable]
    public class CSDragonTreasureCancleSign : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
