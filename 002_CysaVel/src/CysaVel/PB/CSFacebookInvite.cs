/*
 * A protobuf-net contract with no declared fields; a serialized instance carries only unknown
 * fields kept in the extension object, and is empty when there are none.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFacebookInvite")]
    public partial class CSFacebookInvite : global::ProtoBuf.IExtensible
    {
        public CSFacebookInvite() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
