/*
 * Serializes a repeated list of 64-bit integers at field number 1 with protobuf-net.
 * CSMailGetAttachment has the same wire layout.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSDeleteMail")]
    public class CSDeleteMail : global::ProtoBuf.IExtensible
    {
        public CSDeleteMail() {}
        /// <summary>
        /// The list is readonly and getter-only, so protobuf-net appends decoded values to this
        /// instance. Callers fill it with Add instead of assigning a new list. It is not packed, so
        /// each element gets its own tag, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _mailId = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mailId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> mailId
        {
            get { return _mailId; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
