/*
 * A protobuf-net contract with an annunciate string on tag 1, int32 countryType and serverId on
 * tags 2 and 3, and a repeated list of Annunciate entries on tag 4. Defaults of empty and 0 are
 * not written, and unrecognised fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCWorldAnnunciate")]
    public partial class SCWorldAnnunciate : global::ProtoBuf.IExtensible
    {
        public SCWorldAnnunciate() {}
        
        private string _annunciate = string.Empty;
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so an empty text is skipped on write
        /// and a missing one reads back empty, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"annunciate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string annunciate
        {
            get { return _annunciate; }
            set { _annunciate = value; }
        }
        private int _countryType;
        /// <summary>
        /// An int32 varint; 0 is the default and is not sent, so a reader cannot tell country type
        /// 0 from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"countryType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int countryType
        {
            get { return _countryType; }
            set { _countryType = value; }
        }
        private int _serverId;
        /// <summary>
        /// Same rule as countryType: a serverId of 0 is never written and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private readonly List<Annunciate> _annunciateList = new List<Annunciate>();
        /// <summary>
        /// Get-only and never null; protobuf-net appends decoded Annunciate entries to it, and an
        /// empty list writes nothing, so the single string and the list can be sent together or
        /// separately.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"annunciateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Annunciate> annunciateList
        {
            get { return _annunciateList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
