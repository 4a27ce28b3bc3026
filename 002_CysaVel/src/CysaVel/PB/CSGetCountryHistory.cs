/*
 * Declares an empty protobuf-net message. The explicit IExtensible implementation is its only
 * behaviour, and it stores undeclared fields lazily.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetCountryHistory")]
    public class CSGetCountryHistory : global::ProtoBuf.IExtensible
    {
        public CSGetCountryHistory() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
