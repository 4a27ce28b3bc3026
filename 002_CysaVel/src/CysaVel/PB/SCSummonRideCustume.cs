/*
 * Declares a protobuf-net contract with no fields. Here the extension field comes before the
 * constructor, which has no effect on serialization.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSummonRideCustume")]
    public class SCSummonRideCustume : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public SCSummonRideCustume() { }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
