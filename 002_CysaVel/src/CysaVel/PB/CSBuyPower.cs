/*
 * Declares a protobuf-net message with no fields of its own. An instance with no stored extension
 * data serializes to zero bytes.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSBuyPower")]
    public class CSBuyPower : global::ProtoBuf.IExtensible
    {
        public CSBuyPower() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
