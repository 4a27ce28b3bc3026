/*
 * Defines SCDragonTreasureCancleSign as an empty protobuf-net message. Only extension data, if
 * any, is written for it.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"SCDragonTreasureCancleSign")]
    [Serializable]
    public class SCDragonTreasureCancleSign : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
