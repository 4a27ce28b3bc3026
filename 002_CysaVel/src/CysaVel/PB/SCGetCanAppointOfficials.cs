/*
 * Serializes a repeated list of PlayerSimpleInfo submessages at field number 1 with protobuf-net,
 * and keeps unknown fields in an extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetCanAppointOfficials")]
    public class SCGetCanAppointOfficials : global::ProtoBuf.IExtensible
    {
        public SCGetCanAppointOfficials() {}
        /// <summary>
        /// The readonly list is created with the object and filled by Add during deserialization,
        /// so it is empty rather than null when no entries arrive. Entries keep wire order, and
        /// each is encoded as its own length-delimited submessage.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerSimpleInfo> _userList = new global::System.Collections.Generic.List<PlayerSimpleInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"userList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerSimpleInfo> userList
        {
            get { return _userList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
