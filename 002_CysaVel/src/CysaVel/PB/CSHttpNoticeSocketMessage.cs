/*
 * A protobuf-net contract with no declared fields; its only state is the extension object, so an
 * instance with nothing stored there serializes to zero bytes.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHttpNoticeSocketMessage")]
    public partial class CSHttpNoticeSocketMessage : global::ProtoBuf.IExtensible
    {
        public CSHttpNoticeSocketMessage() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
