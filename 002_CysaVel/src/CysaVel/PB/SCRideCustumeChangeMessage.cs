/*
 * A protobuf-net contract with an int32 rideCustumeId on tag 1 and a repeated list of
 * InstRideCustumeInfo entries on tag 2, plus an extension store for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRideCustumeChangeMessage")]
    public partial class SCRideCustumeChangeMessage : global::ProtoBuf.IExtensible
    {
        public SCRideCustumeChangeMessage() {}
        
        private int _rideCustumeId;
        /// <summary>
        /// Written as a varint; 0 equals DefaultValue and is not sent, so a reader cannot tell 0
        /// from an absent id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rideCustumeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rideCustumeId
        {
            get { return _rideCustumeId; }
            set { _rideCustumeId = value; }
        }
        private readonly List<InstRideCustumeInfo> _custumeInfos = new List<InstRideCustumeInfo>();
        /// <summary>
        /// Get-only and never null; decoded entries are appended to the existing list, and an empty
        /// list writes nothing for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"custumeInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<InstRideCustumeInfo> custumeInfos
        {
            get { return _custumeInfos; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
