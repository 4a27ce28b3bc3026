/*
 * A protobuf-net contract with no declared fields; its serialized form is empty unless the
 * extension object holds unknown fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCHttpNoticeSocketMessage")]
    public partial class SCHttpNoticeSocketMessage : global::ProtoBuf.IExtensible
    {
        public SCHttpNoticeSocketMessage() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
