/*
 * Declares a protobuf-net message with no fields. Serializing a new instance yields an empty
 * payload.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCBuyPower")]
    public class SCBuyPower : global::ProtoBuf.IExtensible
    {
        public SCBuyPower() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
