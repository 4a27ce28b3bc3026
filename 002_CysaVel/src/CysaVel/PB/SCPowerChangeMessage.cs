/*
 * A protobuf-net contract wrapping one optional InstPlayerPower object on tag 1, plus an extension
 * store for undeclared fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCPowerChangeMessage")]
    public partial class SCPowerChangeMessage : global::ProtoBuf.IExtensible
    {
        public SCPowerChangeMessage() {}
        
        private InstPlayerPower _powerChange;
        /// <summary>
        /// The nested InstPlayerPower is written as a length-prefixed sub-message; a null
        /// powerChange is skipped, and a receiver then holds null and must check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"powerChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public InstPlayerPower powerChange
        {
            get { return _powerChange; }
            set { _powerChange = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
