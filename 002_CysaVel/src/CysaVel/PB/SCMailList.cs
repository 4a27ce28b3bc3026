/*
 * Serializes a repeated list of MailInfo submessages at field number 1 using protobuf-net, and
 * keeps unrecognized fields for re-serialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailList")]
    public class SCMailList : global::ProtoBuf.IExtensible
    {
        public SCMailList() {}
        /// <summary>
        /// Deserialization adds each decoded MailInfo to this list in input order. Because the
        /// field is readonly, callers populate it with Add. When no entries arrive it is empty, not
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MailInfo> _mailList = new global::System.Collections.Generic.List<MailInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MailInfo> mailList
        {
            get { return _mailList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
