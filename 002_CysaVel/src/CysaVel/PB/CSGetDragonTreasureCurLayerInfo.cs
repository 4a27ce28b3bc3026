/*
 * Defines CSGetDragonTreasureCurLayerInfo as a protobuf-net message with no fields. It serializes
 * to nothing beyond any extension data.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSGetDragonTreasureCurLayerInfo")]
    [Serializable]
    public class CSGetDragonTreasureCurLayerInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
