/*
 * Defines CSGetDragonTreasureInfo as an empty protobuf-net message. Its type carries the meaning,
 * and it writes no bytes without extension data.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::ProtoBuf.ProtoContract(Name = @"CSGetDragonTreasureInfo")]
    [Serializable]
    public class CSGetDragonTreasureInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
