/*
 * Defines a protobuf-net message with no declared fields. When serialized it produces only
 * whatever extension data it holds, which is none for a fresh instance.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetBuyPowerInfo")]
    public class CSGetBuyPowerInfo : global::ProtoBuf.IExtensible
    {
        public CSGetBuyPowerInfo() { }
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
