/*
 * Contract with no fields; protobuf-net writes nothing for it beyond any extension data it
 * captured while reading.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGuideUnitDone")]
    public class SCGuideUnitDone : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
