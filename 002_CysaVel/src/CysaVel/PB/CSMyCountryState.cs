/*
 * A field-less protobuf-net contract. Its only state is the extension object, which protobuf-net
 * creates the first time unknown data needs storing.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMyCountryState")]
    public class CSMyCountryState : global::ProtoBuf.IExtensible
    {
        public CSMyCountryState() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
