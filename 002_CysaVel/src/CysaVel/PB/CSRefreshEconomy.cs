/*
 * A protobuf-net contract with no declared fields, so the message body holds only whatever unknown
 * fields the extension object has kept.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSRefreshEconomy")]
    public partial class CSRefreshEconomy : global::ProtoBuf.IExtensible
    {
        public CSRefreshEconomy() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
