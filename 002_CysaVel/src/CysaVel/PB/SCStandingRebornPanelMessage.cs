/*
 * A protobuf-net contract with one optional int32, curTimesCost, on tag 1, plus PID, a constant
 * taken from OpDefine.SCStandingRebornPanelMessage, and the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCStandingRebornPanelMessage")]
    public partial class SCStandingRebornPanelMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A const, so it is read without an instance and is never serialized.
        /// </summary>
        public const int PID = OpDefine.SCStandingRebornPanelMessage;
        public SCStandingRebornPanelMessage() {}
        
        private int _curTimesCost;
        /// <summary>
        /// Written as a varint; a cost of 0 equals DefaultValue and is not sent, so a reader sees 0
        /// whether it was sent or not, and a negative cost would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curTimesCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curTimesCost
        {
            get { return _curTimesCost; }
            set { _curTimesCost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
