/*
 * A protobuf-net contract with no declared fields. Only extension data, if any, reaches the wire.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCDeleteMail")]
    public class SCDeleteMail : global::ProtoBuf.IExtensible
    {
        public SCDeleteMail() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
