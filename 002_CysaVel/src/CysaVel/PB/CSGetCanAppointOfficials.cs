/*
 * A protobuf-net contract with no members of its own. Unknown fields it receives are kept in the
 * extension object so they can be written back out.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetCanAppointOfficials")]
    public class CSGetCanAppointOfficials : global::ProtoBuf.IExtensible
    {
        public CSGetCanAppointOfficials() { }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
